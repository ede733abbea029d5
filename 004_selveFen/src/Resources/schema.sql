-- selveFen: the schema of a fresh book (the template database that "新建数据库" writes out is made from this file).
-- Declared types matter: DbLikeSQLite reads REAL as double, INTEGER as long, BLOB as the values held and everything else as string,
-- so numeric columns hold numbers only (never '').

-- ===================== receivables ledger (task, invoices, collections, edit log) =====================
CREATE TABLE tblYs(ID TEXT PRIMARY KEY, SupSta TEXT, DoSta TEXT, ProvideUnit TEXT, ClientUnit TEXT,
 AppID INTEGER, TaskDate TEXT, ReceiveDate TEXT, DocDate TEXT, Deposit REAL, TranTaxRate REAL NOT NULL,
 TranAmount REAL NOT NULL, TaxRate REAL, SsAmount REAL NOT NULL, TranAmites REAL NOT NULL, TranTaxes REAL NOT NULL,
 InvoiceIn REAL, DoAmount REAL, DoTax REAL, DoCode TEXT, DoDate TEXT, InvoiceOut REAL, InvoiceOutTax REAL,
 InvoiceTotal REAL, InvoiceDate TEXT, FinSolId TEXT, TaskMate TEXT, TaskRemind TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

CREATE TABLE tblYsInvoice(ID INTEGER PRIMARY KEY AUTOINCREMENT, SupSta TEXT, FID TEXT, InvoiceSN TEXT,
 InvoicCode TEXT, InvoiceTime TEXT, InvoiomTranAmount REAL NOT NULL, InvoiomTranTax REAL, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

CREATE TABLE tblYsdoM(ID INTEGER PRIMARY KEY AUTOINCREMENT, SupSta TEXT, FID TEXT, DoDate TEXT, DoCode TEXT,
 DoAmount REAL NOT NULL, DoTaxRate REAL, DoTax REAL NOT NULL DEFAULT 0, YsDocDate TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

CREATE TABLE tblYsEditLog(ID TEXT PRIMARY KEY, BatchID TEXT, YsID TEXT, FieldName TEXT, FieldLabel TEXT,
 OldValue TEXT, NewValue TEXT, Remark TEXT, CANCEL_NOTE TEXT, CreateUserID TEXT, CreaterID TEXT, CreateTime TEXT);

-- Data logs: EditEndTime, then every column of the base table in the same order, no key
-- (written by "insert into X select '<stamp>' EditEndTime,* from <base>").
CREATE TABLE tblYsDatalog(EditEndTime TEXT, ID TEXT, SupSta TEXT, DoSta TEXT, ProvideUnit TEXT, ClientUnit TEXT,
 AppID INTEGER, TaskDate TEXT, ReceiveDate TEXT, DocDate TEXT, Deposit REAL, TranTaxRate REAL,
 TranAmount REAL, TaxRate REAL, SsAmount REAL, TranAmites REAL, TranTaxes REAL,
 InvoiceIn REAL, DoAmount REAL, DoTax REAL, DoCode TEXT, DoDate TEXT, InvoiceOut REAL, InvoiceOutTax REAL,
 InvoiceTotal REAL, InvoiceDate TEXT, FinSolId TEXT, TaskMate TEXT, TaskRemind TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

CREATE TABLE tblYsInvoiceDatalog(EditEndTime TEXT, ID INTEGER, SupSta TEXT, FID TEXT, InvoiceSN TEXT,
 InvoicCode TEXT, InvoiceTime TEXT, InvoiomTranAmount REAL, InvoiomTranTax REAL, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

CREATE TABLE tblYsdoMDatalog(EditEndTime TEXT, ID INTEGER, SupSta TEXT, FID TEXT, DoDate TEXT, DoCode TEXT,
 DoAmount REAL, DoTaxRate REAL, DoTax REAL, YsDocDate TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);

-- ===================== accounts (loginForm2, settings page) =====================
-- st: '1' enabled, '0' disabled.  Rights '全部' = administrator (may use upgrade mode).
-- EmpCode is handed to AppContext as UserId.  001-003 are the settings page's three sub-accounts (disabled, no password).
CREATE TABLE tblYsUser(userid TEXT PRIMARY KEY, pwd TEXT NOT NULL DEFAULT '', st TEXT NOT NULL DEFAULT '0',
 Rights TEXT NOT NULL DEFAULT '', EmpCode TEXT NOT NULL DEFAULT '', Tel TEXT NOT NULL DEFAULT '',
 Remarks TEXT NOT NULL DEFAULT '', Fax TEXT NOT NULL DEFAULT '', UpdateUserID TEXT, UpdateTime TEXT);

-- One row per account: the day and machine of its last login in upgrade mode.
CREATE TABLE tblYsUserLogin(userid TEXT PRIMARY KEY, LoginMachine TEXT, SignInDate TEXT, UpdateTime TEXT);

-- ===================== main window =====================
-- Automatic backup: NoAutoBak '1' = off; BakPath = target folder; BakPeriod = days between backups; BakLastDt = last backup.
CREATE TABLE Sys_Backup(Name TEXT PRIMARY KEY, Val TEXT);

-- Written on close: UPDATE IWTV_version SET Value=... WHERE Category='TEST' and Entry='NETPATH' and Value=<machine code>.
CREATE TABLE IWTV_version(Category TEXT NOT NULL, Entry TEXT NOT NULL, Value TEXT, PRIMARY KEY(Category, Entry));

-- Home dashboard (FmHome).  Dates are 'yyyy-MM-dd'.
CREATE TABLE Customers(CustomerId TEXT PRIMARY KEY, CompanyName TEXT, ContactName TEXT);
CREATE TABLE Invoices(InvoiceNo TEXT PRIMARY KEY, CustomerId TEXT, OrderDate TEXT NOT NULL, DueDate TEXT NOT NULL,
 Amount REAL NOT NULL DEFAULT 0, PaymentReceived REAL NOT NULL DEFAULT 0, Balance REAL NOT NULL DEFAULT 0);

-- ===================== settings page (FmSysSet) =====================
CREATE TABLE t_parameter(COD TEXT PRIMARY KEY, VALUE TEXT);
CREATE TABLE Sys_Config(configName TEXT PRIMARY KEY, cValue TEXT);
-- Module list: Px = order, flid / Mrsz = the list's two marks, F3cmname = display name. The settings page's option
-- combos set flid by ModuleName: printName sets textName, printPic sets picName, printLabel sets the print* rows.
CREATE TABLE Mskjsh1(ModuleName TEXT PRIMARY KEY, F3cmname TEXT, Px INTEGER NOT NULL DEFAULT 0, flid TEXT, Mrsz TEXT);

-- ===================== report panel (ColumnLayoutPanel) =====================
-- Grid column layout, read by ApplyColumnConfiguration:
-- c4s2aXLE = grid column name, csTgefhi = display order, ccDUXDIE = frozen (1), cJcUwyB9 = shown (1).
CREATE TABLE ColumnLayout(c4s2aXLE TEXT PRIMARY KEY, csTgefhi INTEGER NOT NULL DEFAULT 0,
 ccDUXDIE INTEGER NOT NULL DEFAULT 0, cJcUwyB9 INTEGER NOT NULL DEFAULT 1);

-- The panel fills its customer list from Header's 'Penjualan' rows and its supplier list from the 'Pembelian' rows:
-- Header is the ledger's customers (ClientUnit) and suppliers (ProvideUnit).
CREATE VIEW Header AS SELECT 'Penjualan' AS Tipe, ClientUnit AS NoPenjualan, NULL AS NoPembelian FROM tblYs WHERE ifnull(ClientUnit, '') <> ''
 UNION ALL SELECT 'Pembelian', NULL, ProvideUnit FROM tblYs WHERE ifnull(ProvideUnit, '') <> '';

-- The panel counts "Item where Static = 'Non' and (VColumnText06 is null or VColumnText06 = '')" and adds the
-- ledger's filters: Item is the ledger itself, with the panel's two extra columns and three date aliases.
CREATE VIEW Item AS SELECT *, 'Non' AS Static, NULL AS VColumnText06,
 ReceiveDate AS RecDate, TaskDate AS DueDate, InvoiceDate AS BillDate FROM tblYs;

CREATE TABLE TBtask2000(任务编号 TEXT PRIMARY KEY, 任务名称 TEXT, 上级计划号 TEXT, 生产类型 TEXT, 工单号 TEXT,
 产品型号 TEXT, 班次 TEXT, 报工结束时间 TEXT, 订单类型 TEXT, 客户类型 TEXT, 计划类型 TEXT);
CREATE TABLE tbDataPool300(任务名称 TEXT, 开始设定日期 TEXT, 开始设定时间 TEXT, bom物料描述 TEXT, bom物料号 TEXT);
CREATE TABLE tb_ProcResult900(任务名称 TEXT, 工序号 TEXT, 状态 TEXT, 机台号 TEXT, SAP送检任务号 TEXT, 载具信息 TEXT,
 数量 REAL, 备注 TEXT, 模具id TEXT, 工序模具文件夹 TEXT, 产品数量 REAL, 建立时间 TEXT, 工艺描述 TEXT, 成品料号 TEXT);

-- ===================== seed rows of a fresh book =====================
INSERT INTO tblYsUser(userid, pwd, st, Rights, EmpCode, Tel, Remarks, Fax, UpdateUserID, UpdateTime) VALUES
 ('admin', 'admin', '1', '全部', 'admin', '', '', '', 'admin', '2025-01-01 00:00:00'),
 ('001', '', '0', '查询', '', '', '', '', 'admin', '2025-01-01 00:00:00'),
 ('002', '', '0', '查询', '', '', '', '', 'admin', '2025-01-01 00:00:00'),
 ('003', '', '0', '查询', '', '', '', '', 'admin', '2025-01-01 00:00:00');

INSERT INTO Sys_Backup(Name, Val) VALUES
 ('NoAutoBak', '1'),
 ('BakPath', ''),
 ('BakPeriod', '30'),
 ('BakLastDt', '');

INSERT INTO IWTV_version(Category, Entry, Value) VALUES ('TEST', 'NETPATH', '');

INSERT INTO t_parameter(COD, VALUE) VALUES
 ('F5showcoms', '0'),
 ('printName', '0'),
 ('printPic', '0'),
 ('printLabel', '0'),
 ('stockparty', ''),
 ('bQlistPath', '');

INSERT INTO Sys_Config(configName, cValue) VALUES
 ('F5showcoms', '0'),
 ('stockparty', ''),
 ('bQlistPath', '');

INSERT INTO Mskjsh1(ModuleName, F3cmname, Px, flid, Mrsz) VALUES
 ('textName', '文字', 0, '1', '0'),
 ('picName', '不良', 1, '1', '0'),
 ('printName', '名称', 2, '1', '0'),
 ('printKuNum', '数量', 3, '1', '0'),
 ('printZhongKuNum', '中库数量', 4, '1', '0'),
 ('printWaiKuNum', '外库数量', 5, '1', '0'),
 ('printUser', '用户', 6, '1', '0');

-- Ledger grid: one row per grid column (named as the tblYs column it shows); unlisted columns are hidden.
INSERT INTO ColumnLayout(c4s2aXLE, csTgefhi, ccDUXDIE, cJcUwyB9) VALUES
 ('ID', 0, 1, 1),
 ('SupSta', 1, 0, 1),
 ('DoSta', 2, 0, 1),
 ('ProvideUnit', 3, 0, 1),
 ('ClientUnit', 4, 0, 1),
 ('AppID', 5, 0, 1),
 ('ReceiveDate', 6, 0, 1),
 ('TaskDate', 7, 0, 1),
 ('DocDate', 8, 0, 1),
 ('Deposit', 9, 0, 1),
 ('TranTaxRate', 10, 0, 1),
 ('TranAmount', 11, 0, 1),
 ('TaxRate', 12, 0, 1),
 ('SsAmount', 13, 0, 1),
 ('TranAmites', 14, 0, 1),
 ('TranTaxes', 15, 0, 1),
 ('InvoiceIn', 16, 0, 1),
 ('InvoiceTotal', 17, 0, 1),
 ('InvoiceDate', 18, 0, 1),
 ('FinSolId', 19, 0, 1),
 ('DoAmount', 20, 0, 1),
 ('DoTax', 21, 0, 1),
 ('DoCode', 22, 0, 1),
 ('DoDate', 23, 0, 1),
 ('InvoiceOut', 24, 0, 1),
 ('InvoiceOutTax', 25, 0, 1),
 ('TaskMate', 26, 0, 1),
 ('TaskRemind', 27, 0, 1),
 ('CANCEL_NOTE', 28, 0, 1),
 ('CreaterID', 29, 0, 0),
 ('CreateUserID', 30, 0, 0),
 ('CreateTime', 31, 0, 0),
 ('UpdaterID', 32, 0, 0),
 ('UpdateUserID', 33, 0, 0),
 ('UpdateTime', 34, 0, 0),
 ('OpType', 35, 0, 0),
 ('EditSource', 36, 0, 0);
CREATE VIEW v_YsBillPayTask AS SELECT ID IDKEY, OpType Type, ID Code, ClientUnit ClientDwName, DocDate BillDate,
 ProvideUnit HouseID, InvoiceDate, TaskRemind Remark, InvoiceIn BcodeAmt FROM tblYs;
