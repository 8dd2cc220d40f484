-- Schema of a fresh Jalbeno database on the local PostgreSQL (which stands in for SQL Server here);
-- the queries of the data layer on these tables are plain SQL that both servers run.
-- Global and per-user settings (ts_DataSetting); UserName NULL holds the global value.
CREATE TABLE Setting (
    ID SERIAL PRIMARY KEY,
    Section VARCHAR(100) NOT NULL,
    KeyName VARCHAR(100) NOT NULL,
    UserName VARCHAR(128) NULL,
    SettingValue TEXT NULL
);

-- Seats of the users per product (ts_DataUserLicense): Product is a JalbenoProduct, LicenseType 1 view, 2 full.
CREATE TABLE UserLicense (
    ID SERIAL PRIMARY KEY,
    UserName VARCHAR(128) NOT NULL,
    Product INT NOT NULL,
    LicenseType INT NOT NULL
);

-- The last login of each user (TsDBA.LogLastLogin).
CREATE TABLE LastLogin (
    UserName VARCHAR(128) PRIMARY KEY,
    LoginTime TIMESTAMP NOT NULL,
    MachineName VARCHAR(128) NULL,
    ClientVersion VARCHAR(50) NULL,
    AutoUpdate BOOLEAN NOT NULL,
    UpdateUrl VARCHAR(500) NULL
);
