-- The database of the data layer (dbo.ProductAudit, dbo.ProductAuditTx, dbo.EventLog) in SQLite's
-- dialect, for SQL Server's stand-in (stubs/SqlServerCe):  sqlite3 MerchantMagic.sdf < MerchantMagic.sql
CREATE TABLE ProductAudit (
    ID BIGINT NOT NULL PRIMARY KEY,
    Barcode NCHAR(50) NOT NULL,
    TransactionType INT,
    Price MONEY,
    Cost MONEY,
    ProductId BIGINT,
    AdjustNew INT,
    AdjustUsed INT,
    EmployeeID INT,
    UpdateDate DATETIME,
    ReceiptID BIGINT,
    ReceivingID BIGINT,
    OnHandNew INT,
    OnHandUsed INT
);

CREATE TABLE ProductAuditTx (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProductAudit_ID BIGINT,
    TxNumber BIGINT,
    TxType INT,
    TxDateTime DATETIME,
    TxStatus INT,
    TxResponce NVARCHAR(50)
);

CREATE TABLE EventLog (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Loglevel INT,
    Category NVARCHAR(50),
    Description NVARCHAR,
    EventTime DATETIME
);
