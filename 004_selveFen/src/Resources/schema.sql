-- selveFen book schema (placeholder until the full schema lands)
CREATE TABLE tblYs(ID TEXT PRIMARY KEY, SupSta TEXT, DoSta TEXT, ProvideUnit TEXT, ClientUnit TEXT,
 AppID INTEGER, TaskDate TEXT, ReceiveDate TEXT, DocDate TEXT, Deposit REAL, TranTaxRate REAL NOT NULL,
 TranAmount REAL NOT NULL, TaxRate REAL, SsAmount REAL NOT NULL, TranAmites REAL NOT NULL, TranTaxes REAL NOT NULL,
 InvoiceIn REAL, DoAmount REAL, DoTax REAL, DoCode TEXT, DoDate TEXT, InvoiceOut REAL, InvoiceOutTax REAL,
 InvoiceTotal REAL, InvoiceDate TEXT, FinSolId TEXT, TaskMate TEXT, TaskRemind TEXT, CANCEL_NOTE TEXT,
 CreaterID TEXT, CreateUserID TEXT, CreateTime TEXT, UpdaterID TEXT, UpdateUserID TEXT, UpdateTime TEXT,
 OpType TEXT, EditSource TEXT);
