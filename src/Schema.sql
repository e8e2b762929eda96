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

-- The company database: what the Get calls read.
CREATE TABLE Agreement (
    cAgreementCode nvarchar(50) NOT NULL,
    cAgreementName nvarchar(200),
    dModifyDate datetime,
    WorkPoint nvarchar(50) NOT NULL,
    PRIMARY KEY (cAgreementCode, WorkPoint)
);

CREATE TABLE DeliveryNotice (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    DNCode nvarchar(50),
    DNLine int,
    VenCode nvarchar(50),
    DNType int,
    InvCode nvarchar(50),
    Quantity decimal(18,4),
    Amount decimal(18,4),
    Status nvarchar(10),
    CreatePerson nvarchar(50),
    CreateDate datetime,
    PO nvarchar(50),
    POLine int,
    ASNCode nvarchar(50),
    ASNLine int,
    Extension1 nvarchar(200),
    Extension2 nvarchar(200),
    Extension3 nvarchar(200),
    Extension4 nvarchar(200),
    Extension5 nvarchar(200),
    dModifyDate datetime,
    WorkPoint nvarchar(50)
);

CREATE TABLE Inspection (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    ASNCode nvarchar(50),
    ASNLine int,
    DNCode nvarchar(50),
    DNLine int,
    PO nvarchar(50),
    POLine int,
    LotNo nvarchar(50),
    InvCode nvarchar(50),
    Quantity decimal(18,4),
    QualifiedQuantity decimal(18,4),
    UnqualifiedQuantity decimal(18,4),
    WaiveQuantity decimal(18,4),
    ECSCode nvarchar(50),
    Type nvarchar(50),
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    dModifyDate datetime,
    WorkPoint nvarchar(50)
);

CREATE TABLE Inventory (
    cInvCode nvarchar(50) NOT NULL,
    cInvAddCode nvarchar(50),
    cInvName nvarchar(200),
    cInvStd nvarchar(200),
    cComUnitCode nvarchar(50),
    cAssComUnitCode nvarchar(50),
    cInvMnemCode nvarchar(50),
    iTaxRate real,
    dSDate datetime,
    dEDate datetime,
    cCurrencyName nvarchar(50),
    cInvCName nvarchar(200),
    cEnglishName nvarchar(200),
    cPurPersonCode nvarchar(50),
    bSale bit,
    bPurchase bit,
    bSelf bit,
    dModifyDate datetime,
    cInvPersonCode nvarchar(50),
    fMinSupply real,
    fSupplyMulti real,
    iInvAdvance real,
    WorkPoint nvarchar(50) NOT NULL,
    PRIMARY KEY (cInvCode, WorkPoint)
);

CREATE TABLE PurchaseOrder (
    POCode nvarchar(50) NOT NULL,
    Sequence int NOT NULL,
    VenCode nvarchar(50),
    DepCode nvarchar(50),
    PersonCode nvarchar(50),
    POType int,
    InvCode nvarchar(50),
    Quantity real,
    Amount real,
    UnitPrice real,
    iMoney real,
    iTaxPrice real,
    iPerTaxRate real,
    iTax real,
    iSum real,
    Currency nvarchar(50),
    nFlat real,
    Status int,
    dArriveDate datetime,
    cMemo nvarchar(200),
    cbMemo nvarchar(200),
    CreatePerson nvarchar(50),
    CreateDateTime datetime,
    dEndDate datetime,
    cModifyPerson nvarchar(50),
    dModifyDate datetime,
    iReceivedQTY real,
    ShipAddress nvarchar(200),
    AcceptAddress nvarchar(200),
    InvVersion nvarchar(50),
    WorkPoint nvarchar(50) NOT NULL,
    PRIMARY KEY (POCode, Sequence, WorkPoint)
);

CREATE TABLE PurchaseReturn (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    ReturnCode nvarchar(50),
    ReturnLine int,
    VendorCode nvarchar(50),
    InvCode nvarchar(50),
    Quantity decimal(18,4),
    PO nvarchar(50),
    POLine int,
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    dModifyDate datetime,
    WorkPoint nvarchar(50)
);

CREATE TABLE PurchaseStockIn (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    LotNo nvarchar(50),
    ASNCode nvarchar(50),
    ASNLine int,
    DNCode nvarchar(50),
    DNLine int,
    PO nvarchar(50),
    POLine int,
    InvCode nvarchar(50),
    Quantity decimal(18,4),
    ToWarehouseCode nvarchar(50),
    ToLocationCode nvarchar(50),
    RcvDoc nvarchar(50),
    RcvDocLine int,
    TransType nvarchar(50),
    BusinessCode nvarchar(50),
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    dModifyDate datetime,
    WorkPoint nvarchar(50)
);

-- The company database: what the Create, Update and Delete calls write.
CREATE TABLE Vendor (
    cVenCode nvarchar(50) NOT NULL,
    cVenName nvarchar(200),
    cVenAbbName nvarchar(100),
    cVCCode nvarchar(50),
    cVenRegCode nvarchar(50),
    cVenHeadCode nvarchar(50),
    fRegistFund real,
    cVenExch_name nvarchar(50),
    bVenTax bit,
    iVenTaxRate real,
    cVenPUOMProtocol nvarchar(50),
    cVenIType nvarchar(50),
    cDCCode nvarchar(50),
    dVenDevDate datetime,
    dStopDate datetime,
    cCreatePerson nvarchar(50),
    dVenCreateDatetime datetime,
    cModifyPerson nvarchar(50),
    dModifyDate datetime,
    WorkPoint nvarchar(50) NOT NULL,
    PRIMARY KEY (cVenCode, WorkPoint)
);

CREATE TABLE VendorBank (
    cVenCode nvarchar(50) NOT NULL,
    cBranch nvarchar(200),
    cBank nvarchar(200),
    cAccountNum nvarchar(50),
    cAccountName nvarchar(200),
    bDefault bit,
    WorkPoint nvarchar(50) NOT NULL
);

CREATE TABLE VendorInventoryPrice (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    cVenCode nvarchar(50),
    cInvCode nvarchar(50),
    cComUnitCode nvarchar(50),
    bTaxCost int,
    iSupplyType int,
    cExch_Name nvarchar(50),
    dEnableDate datetime,
    dDisableDate datetime,
    WorkPoint nvarchar(50)
);

CREATE TABLE VendorInventoryPriceDetail (
    ID nvarchar(50) NOT NULL,
    iLowerLimit real,
    iUpperLimit real,
    iUnitPrice real,
    iTaxRate real,
    iTaxUnitPrice real,
    WorkPoint nvarchar(50)
);

CREATE TABLE POArrivalReply (
    POCode nvarchar(50) NOT NULL,
    Sequence int NOT NULL,
    SubSequence int NOT NULL,
    Quantity real,
    dReplyArriveDate datetime,
    WorkPoint nvarchar(50) NOT NULL,
    PRIMARY KEY (POCode, Sequence, SubSequence, WorkPoint)
);

CREATE TABLE ASN (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    ASNCode nvarchar(50),
    VenCode nvarchar(50),
    Status nvarchar(10),
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    WorkPoint nvarchar(50),
    MTIME datetime,
    EATTRIBUTE1 nvarchar(200)
);

CREATE TABLE ASNDetail (
    ID nvarchar(50) NOT NULL,
    ASNCode nvarchar(50),
    Sequence nvarchar(50),
    LotNo nvarchar(50),
    Quantity decimal(18,4),
    Amount decimal(18,4),
    DNQuantity decimal(18,4),
    DNAmount decimal(18,4),
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    WorkPoint nvarchar(50),
    MTIME datetime
);

CREATE TABLE InventoryLot (
    LotNo nvarchar(50) NOT NULL,
    InvCode nvarchar(50),
    TransNo nvarchar(50),
    TransLine int,
    ProductDate datetime,
    BatchNo nvarchar(50),
    Quantity decimal(18,4),
    AmountRate decimal(18,4),
    Extension1 nvarchar(200),
    Extension2 nvarchar(200),
    Extension3 nvarchar(200),
    Extension4 nvarchar(200),
    Extension5 nvarchar(200),
    Type nvarchar(50),
    PrintTimes int,
    LastPrintUser nvarchar(50),
    LastPrintTime datetime,
    dDisableDate datetime,
    MUSER nvarchar(50),
    MUSERName nvarchar(50),
    MTIME datetime,
    WorkPoint nvarchar(50) NOT NULL,
    SRMLotGroup nvarchar(50),
    PRIMARY KEY (LotNo, WorkPoint)
);
