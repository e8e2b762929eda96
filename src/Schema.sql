-- The tables the calls use (T-SQL for SQL Server; the stand-in in stubs/SqlServer runs it unchanged).

-- The master database's login row (the file ConString names that database).
CREATE TABLE K_ERPData (
    CompanyCode nvarchar(20) NOT NULL PRIMARY KEY,
    ConnectionString nvarchar(500),
    AppKey nvarchar(100),
    AppSecret nvarchar(100),
    [Source] nvarchar(100),
    KEY_CODE nvarchar(100),
    [User ID] nvarchar(100),
    PWD nvarchar(100)
);
