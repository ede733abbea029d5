-- selveFen book schema (placeholder until the full schema lands)
CREATE TABLE tblYs(ID TEXT PRIMARY KEY, SupSta TEXT, DoSta TEXT, ProvideUnit TEXT, ClientUnit TEXT,
 AppID INTEGER, TaskDate TEXT, ReceiveDate TEXT, DocDate TEXT, Deposit REAL, TranTaxRate REAL NOT NULL,
 TranAmount REAL NOT NULL, TaxRate REAL, SsAmount REAL NOT NULL, TranAmites REAL NOT NULL, TranTaxes REAL NOT NULL,
 InvoiceIn REAL, DoAmount REAL, DoTax REAL, DoCode TEXT, DoDate TEXT, InvoiceOut REAL, InvoiceOutTax REAL,
 InvoiceTotal REAL, InvoiceDate TEXT, FinSolId TEXT, TaskMate TEXT, TaskRemind TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);
-- settings page: options (key, value) and the module list (order, 是/否 flag, 绑定 mark)
CREATE TABLE t_parameter(COD TEXT PRIMARY KEY, VALUE TEXT);
INSERT INTO t_parameter(COD, VALUE) VALUES('F5showcoms', '0'), ('printName', '0'), ('printPic', '0'), ('printLabel', '0'), ('bQlistPath', ''), ('stockparty', '');
CREATE TABLE Mskjsh1(ModuleName TEXT PRIMARY KEY, F3cmname TEXT, flid TEXT, Mrsz TEXT, Px INTEGER);
