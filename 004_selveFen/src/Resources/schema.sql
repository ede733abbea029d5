-- selveFen book schema (placeholder until the full schema lands)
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
-- Datalog tables: the edit stamp, then every column of the base table in the same order (insert into X select '<stamp>' EditEndTime,* from base)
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
-- The receipt form (FmYsrp_EditZx) reads a task through this view
CREATE VIEW v_YsBillPayTask AS SELECT ID IDKEY, OpType Type, ID Code, ProvideUnit ClientDwName, DocDate BillDate,
 ClientUnit HouseID, InvoiceDate, TaskRemind Remark, InvoiceIn BcodeAmt FROM tblYs;
