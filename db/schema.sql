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

-- Export data (issue 6): the tables of the ts_Data* classes the exports (parts 014, 015, 016) read.
-- Every table ends with LastModified and UserModified (the login that changed the row last). Flags the given SQL
-- of the exports compares with 0 (Auff.Gesperrt, Auff.KeinDruck, AbPersP.InWeb) are INT 0/1, the others BOOLEAN.

-- Season, genre, branch and activity type tables (basic data). AuffTyp.BaseCategory holds the flags of
-- ts_DataAuffTyp_C.ts_BaseCategorys (1 Vorstellung, 2 Probe, ...); the activity filters select by it.
CREATE TABLE Spielzeit (
    SpzNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Start TIMESTAMP NOT NULL,
    Ende TIMESTAMP NOT NULL,
    IsRehearsalSeason BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Sparte (
    SparteID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Typ (
    TypID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    SparteID INT NOT NULL DEFAULT 0,
    IsSpezialEvent BOOLEAN NOT NULL DEFAULT FALSE,
    WorkTyp INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AuffTyp (
    AuffTNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    PrintName VARCHAR(255) NULL,
    CategoryID INT NOT NULL DEFAULT 0,
    BaseCategory BIGINT NOT NULL DEFAULT 1,
    IsPublic BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CastStatus (
    CastStatusID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE RolleLeitung (
    RollenLtgID INT PRIMARY KEY,
    Rolle VARCHAR(255) NULL,
    Leitungsgruppe INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Preise (
    PreisNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    ShortName VARCHAR(255) NULL,
    GueltigAb TIMESTAMP NULL,
    GueltigBis TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Abo (
    ZuAbo INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LongName VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AboSpz (
    AboNr INT PRIMARY KEY,
    ZuAbo INT NOT NULL DEFAULT 0,
    SpzNr INT NOT NULL DEFAULT 0,
    Bez VARCHAR(255) NULL,
    LongName VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CostUnit (
    CostUnitId INT PRIMARY KEY,
    Number VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    ProductionId INT NULL,
    BookableFrom TIMESTAMP NULL,
    BookableTo TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE VKStatus (
    VkStatusNr INT PRIMARY KEY,
    VKStatusBez VARCHAR(255) NULL,
    VKStatusBez_en VARCHAR(255) NULL,
    VKStatusKurz VARCHAR(255) NULL,
    Aktiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ModuleGroup (
    GruppeID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Modul INT NOT NULL DEFAULT 0,
    Publish BOOLEAN NOT NULL DEFAULT FALSE,
    Aktiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Productions, their seasons, parts, running order, scenes and roles.
CREATE TABLE Stueck (
    SNr INT PRIMARY KEY,
    Originaltitel VARCHAR(255) NULL,
    Komponist VARCHAR(255) NULL,
    Description TEXT NULL,
    Language VARCHAR(255) NULL,
    LanguageCode VARCHAR(10) NULL,
    Dauer TIMESTAMP NULL,
    TypID INT NOT NULL DEFAULT 0,
    Type INT NOT NULL DEFAULT 0,
    WebPublish BOOLEAN NOT NULL DEFAULT FALSE,
    PublishCast BOOLEAN NOT NULL DEFAULT FALSE,
    Aktiv BOOLEAN NOT NULL DEFAULT TRUE,
    CostUnit VARCHAR(255) NULL,
    K10 TEXT NULL,
    K20 TEXT NULL,
    K30 TEXT NULL,
    K40 TEXT NULL,
    K50 TEXT NULL,
    L10 TEXT NULL,
    L20 TEXT NULL,
    L30 TEXT NULL,
    L40 TEXT NULL,
    L50 TEXT NULL,
    L60 TEXT NULL,
    L70 TEXT NULL,
    L80 TEXT NULL,
    L90 TEXT NULL,
    L100 TEXT NULL,
    L110 TEXT NULL,
    L120 TEXT NULL,
    L130 TEXT NULL,
    L140 TEXT NULL,
    L150 TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE StueckeDetails (
    SNr INT PRIMARY KEY,
    PublicStartTime BOOLEAN NOT NULL DEFAULT FALSE,
    PublicEndTime BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE StueckeSpielzeit (
    StueckeSPZID INT PRIMARY KEY,
    ProductionId INT NOT NULL,
    SeasonId INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE StueckeTeil (
    ProductionPartId INT PRIMARY KEY,
    ParentProductionId INT NOT NULL,
    ChildProductionId INT NOT NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ProductionTimeFlow (
    ProductionTimeFlowId INT PRIMARY KEY,
    ProductionId INT NOT NULL,
    Position INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    Duration INT NOT NULL DEFAULT 0,
    IsPause BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Scene (
    SceneId INT PRIMARY KEY,
    ProductionId INT NOT NULL,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BesetzungStd (
    Rolleid INT PRIMARY KEY,
    Snr INT NOT NULL,
    RoleExport VARCHAR(255) NULL,
    Pos INT NOT NULL DEFAULT 0,
    Leporello INT NOT NULL DEFAULT 0,
    Plakat INT NOT NULL DEFAULT 0,
    IsStarRole BOOLEAN NOT NULL DEFAULT FALSE,
    RolleLtgID INT NOT NULL DEFAULT 0,
    StdVst INT NOT NULL DEFAULT 0,
    Publish BOOLEAN NOT NULL DEFAULT FALSE,
    GruppeID INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BesetzungStdSoli (
    BesetzungStdSoliID INT PRIMARY KEY,
    RolleID INT NOT NULL,
    Snr INT NOT NULL,
    SpzNr INT NOT NULL DEFAULT 0,
    BesSort INT NOT NULL DEFAULT 0,
    PersNr1 INT NOT NULL DEFAULT 0,
    PersNr2 INT NOT NULL DEFAULT 0,
    PersNr3 INT NOT NULL DEFAULT 0,
    PersNr4 INT NOT NULL DEFAULT 0,
    IsPerson1Locked BOOLEAN NOT NULL DEFAULT FALSE,
    IsPerson2Locked BOOLEAN NOT NULL DEFAULT FALSE,
    IsPerson3Locked BOOLEAN NOT NULL DEFAULT FALSE,
    IsPerson4Locked BOOLEAN NOT NULL DEFAULT FALSE,
    Gesperrt BOOLEAN NOT NULL DEFAULT FALSE,
    UnderstudyPosition INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Stages, activities with their details, press texts, subscriptions and casts.
CREATE TABLE Buehne (
    Nr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    ExId INT NULL,
    Plaeze INT NOT NULL DEFAULT 0,
    Sort INT NOT NULL DEFAULT 0,
    IsTourPerformanceStage BOOLEAN NOT NULL DEFAULT FALSE,
    PersNr INT NOT NULL DEFAULT 0,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Auff (
    AuffNr INT PRIMARY KEY,
    Datum TIMESTAMP NOT NULL,
    VonZeit TIMESTAMP NULL,
    BisZeit TIMESTAMP NULL,
    AuffTNr INT NOT NULL DEFAULT 0,
    katNr INT NOT NULL DEFAULT 0,
    Snr INT NOT NULL DEFAULT 0,
    ZrNr INT NOT NULL DEFAULT 0,
    Status INT NOT NULL DEFAULT 0,
    Gesperrt INT NOT NULL DEFAULT 0,
    KeinDruck INT NOT NULL DEFAULT 0,
    Bemerkung TEXT NULL,
    AlternativeTitle VARCHAR(255) NULL,
    VonZeitDrucken BOOLEAN NOT NULL DEFAULT FALSE,
    BisZeitDrucken BOOLEAN NOT NULL DEFAULT FALSE,
    PreisNr INT NULL,
    CostUnitId INT NULL,
    ParentAuffNr INT NULL,
    GruppeID INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AuffDetails (
    AuffNr INT PRIMARY KEY,
    IsBookable BOOLEAN NOT NULL DEFAULT FALSE,
    IsPublished BOOLEAN NOT NULL DEFAULT FALSE,
    PublicChangeNote TEXT NULL,
    ExterneSpielplanID INT NULL,
    PublishVK BOOLEAN NOT NULL DEFAULT FALSE,
    PublishWeb BOOLEAN NOT NULL DEFAULT FALSE,
    StartVK TIMESTAMP NULL,
    StartWeb TIMESTAMP NULL,
    VKStatusID INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Pressetext (
    AuffNr INT PRIMARY KEY,
    NotInPress BOOLEAN NOT NULL DEFAULT FALSE,
    Originaltitel VARCHAR(255) NULL,
    Komponist VARCHAR(255) NULL,
    L10 TEXT NULL,
    L20 TEXT NULL,
    L30 TEXT NULL,
    L40 TEXT NULL,
    L50 TEXT NULL,
    L60 TEXT NULL,
    L70 TEXT NULL,
    PublicStartTime BOOLEAN NOT NULL DEFAULT FALSE,
    PublicEndTime BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Abo_Auff (
    AboAuffID INT PRIMARY KEY,
    AboNr INT NOT NULL,
    AuffNr INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ActivityScene (
    ActivitySceneId INT PRIMARY KEY,
    AuffNr INT NOT NULL,
    SceneId INT NULL,
    ProductionId INT NULL,
    ScheduledBasicCast INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Besetzung (
    CastId INT PRIMARY KEY,
    AuffNr INT NOT NULL,
    RolleId INT NOT NULL,
    PersNr INT NOT NULL DEFAULT 0,
    Pos INT NOT NULL DEFAULT 0,
    CastOrderIndex INT NOT NULL DEFAULT 0,
    Gesperrt BOOLEAN NOT NULL DEFAULT FALSE,
    Publish BOOLEAN NOT NULL DEFAULT FALSE,
    IsCover BOOLEAN NOT NULL DEFAULT FALSE,
    CastStatusID INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Stage yearbook (Buehnenjahrbuch) departments, forms, subdivisions and functions.
CREATE TABLE BuehnenJahrbuchDepartment (
    DepartmentId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BuehnenJahrbuchForm (
    FormId INT PRIMARY KEY,
    DepartmentId INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    DisplayName VARCHAR(255) NULL,
    OrderIndex INT NOT NULL DEFAULT 0,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BuehnenJahrbuchSubdivision (
    SubdivisionId INT PRIMARY KEY,
    FormId INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    DisplayNumber VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BuehnenJahrbuchFunction (
    FunctionId INT PRIMARY KEY,
    SubdivisionId INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    SortByGender BOOLEAN NOT NULL DEFAULT FALSE,
    Archiv BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Ticketing: seating plans, seat groups, ticket prices.
CREATE TABLE SeatingPlan (
    SeatingPlanId INT PRIMARY KEY,
    StageId INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    OrderNo INT NOT NULL DEFAULT 0,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SeatGroup (
    SeatingGroupId INT PRIMARY KEY,
    SeatingPlanId INT NOT NULL DEFAULT 0,
    Name VARCHAR(255) NULL,
    OrderNo INT NOT NULL DEFAULT 0,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE TicketPrice (
    TicketPriceId INT PRIMARY KEY,
    SeatGroupId INT NOT NULL DEFAULT 0,
    SeasonId INT NOT NULL DEFAULT 0,
    PriceValue DECIMAL(12,2) NOT NULL DEFAULT 0,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SeatingPlan_PriceCategory (
    SeatingPlanPriceCategoryId INT PRIMARY KEY,
    SeatingPlanId INT NOT NULL DEFAULT 0,
    PriceCategoryId INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Persons (contacts), their addresses, communication, contracts, press settings (AbPersP) and additional data.
CREATE TABLE Anrede (
    AnredeID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContactCategory (
    ContactCategoryID INT PRIMARY KEY,
    ContactCategoryName VARCHAR(255) NULL,
    IsMain BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Personal (
    PersNr INT PRIMARY KEY,
    Vorname VARCHAR(255) NULL,
    Nachname VARCHAR(255) NULL,
    Suchname VARCHAR(255) NULL,
    Titel VARCHAR(255) NULL,
    VornKurz VARCHAR(255) NULL,
    GeschlechtMW VARCHAR(1) NULL,
    Biography TEXT NULL,
    BiographyEnglish TEXT NULL,
    ContactCategoryId INT NULL,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    IsCompany BOOLEAN NOT NULL DEFAULT FALSE,
    AnredeID INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Address (
    AddressID INT PRIMARY KEY,
    PersNr INT NOT NULL,
    Str VARCHAR(255) NULL,
    Plz VARCHAR(20) NULL,
    Ort VARCHAR(255) NULL,
    Land VARCHAR(255) NULL,
    Co VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE KomTyp (
    KomTypID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    KTyp INT NOT NULL DEFAULT 0,
    IsCommercial BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Kom (
    KomID INT PRIMARY KEY,
    PersNr INT NOT NULL,
    KomTypID INT NOT NULL DEFAULT 0,
    Eintrag VARCHAR(255) NULL,
    IsSecret BOOLEAN NOT NULL DEFAULT FALSE,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContract (
    ContractID INT PRIMARY KEY,
    PersNr INT NOT NULL,
    VertragVon TIMESTAMP NULL,
    VertragBis TIMESTAMP NULL,
    BJBAufgabeNr INT NULL,
    BJBGenPos VARCHAR(255) NULL,
    BJBSort INT NULL,
    BJBPersonNr INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AbPersP (
    PNr INT PRIMARY KEY,
    InWeb INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersZusatzTyp (
    PersZDTypID INT PRIMARY KEY,
    Bez VARCHAR(255) NULL,
    Typ INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersZusatz (
    PersZusatzID INT PRIMARY KEY,
    PersNr INT NOT NULL,
    PersZDTypID INT NOT NULL,
    ValueString TEXT NULL,
    ValueInt INT NULL,
    ValueDateTime TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Export profiles (PlanExport) with their tables (Plan), columns (PlanSpalte) and column layouts; distribution lists (Verteiler) holding filter fields.
CREATE TABLE Verteiler (
    VerteilerID SERIAL PRIMARY KEY,
    Verteilername VARCHAR(255) NULL,
    SQLText VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE VerteilerFeld (
    VerteilerFeldID SERIAL PRIMARY KEY,
    VerteilerID INT NOT NULL,
    FeldName VARCHAR(255) NULL,
    ControlContainerName VARCHAR(255) NULL,
    ObjectName VARCHAR(255) NULL,
    TextBoxValue TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PlanExport (
    PlanExportID SERIAL PRIMARY KEY,
    Bezeichnung VARCHAR(255) NULL,
    Bereich VARCHAR(255) NULL,
    ExportClass VARCHAR(255) NULL,
    ExportFormat INT NOT NULL DEFAULT 0,
    ExportPfad VARCHAR(500) NULL,
    ExportVon TIMESTAMP NULL,
    ExportBis TIMESTAMP NULL,
    ExportCastData BOOLEAN NOT NULL DEFAULT FALSE,
    CastVon TIMESTAMP NULL,
    CastBis TIMESTAMP NULL,
    VerteilerID INT NULL,
    ZipFiles BOOLEAN NOT NULL DEFAULT FALSE,
    ZipName VARCHAR(255) NULL,
    FtpUpload BOOLEAN NOT NULL DEFAULT FALSE,
    FtpServer VARCHAR(255) NULL,
    FtpDirectory VARCHAR(255) NULL,
    FtpUser VARCHAR(255) NULL,
    FtpPassword VARCHAR(255) NULL,
    UseProxy INT NOT NULL DEFAULT 0,
    ProxyServer VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Plan (
    PlanID SERIAL PRIMARY KEY,
    PlanExportID INT NOT NULL,
    Bezeichnung VARCHAR(255) NULL,
    Bemerkung VARCHAR(255) NULL,
    Von TIMESTAMP NULL,
    Bis TIMESTAMP NULL,
    OwnerId INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PlanSpalte (
    SpalteID SERIAL PRIMARY KEY,
    PlanID INT NOT NULL,
    Ueberschrift VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PlanLayout (
    LayoutID SERIAL PRIMARY KEY,
    ColumnID INT NOT NULL,
    Inhalt TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Issue 13 (parts 027/028, orders): the rights of users in groups; cost centres with their owner
-- groups, cost types, budget periods, budget items and budgets; taxes, currencies and order approval
-- statuses; orders with their positions, travellers, attachments and history; cash funds with their
-- positions; order export plans (a Plan row with its columns and layouts, and its settings).
CREATE TABLE Benutzer (
    UserName VARCHAR(128) PRIMARY KEY,
    PersNr INT NULL,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    IsGroup BOOLEAN NOT NULL DEFAULT FALSE
);
CREATE TABLE UserGruppe (
    UserGruppeID SERIAL PRIMARY KEY,
    UserName VARCHAR(128) NOT NULL,
    GruppeID INT NOT NULL,
    Berechtigungsbereich INT NOT NULL,
    Schreiben INT NOT NULL DEFAULT 0
);
ALTER TABLE Personal ADD COLUMN DefaultCostCenterId INT NULL;
ALTER TABLE PlanLayout ADD COLUMN ContentFormat VARCHAR(255) NOT NULL DEFAULT '[value]';
ALTER TABLE PlanLayout ADD COLUMN CharsNotContentAddicted BOOLEAN NOT NULL DEFAULT FALSE;
CREATE TABLE CostCenter (
    CostCenterId INT PRIMARY KEY,
    Number VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    ParentId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CostCenterOwnerGroup (
    CostCenterId INT NOT NULL,
    GruppeID INT NOT NULL,
    PRIMARY KEY (CostCenterId, GruppeID)
);
CREATE TABLE CostType (
    CostTypeId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    CostTypeCategory INT NOT NULL DEFAULT 0,
    IsCostUnitRequired BOOLEAN NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BudgetPeriod (
    BudgetPeriodId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    StartDate TIMESTAMP NULL,
    EndDate TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BudgetItem (
    BudgetItemId INT PRIMARY KEY,
    Number VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    CostTypeId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Budget (
    BudgetId INT PRIMARY KEY,
    BudgetPeriodId INT NOT NULL,
    Compta VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    CostCenterId INT NULL,
    CostTypeId INT NULL,
    CostUnitId INT NULL,
    BudgetItemId INT NULL,
    BudgetType INT NOT NULL DEFAULT 0,
    Amount NUMERIC(18, 2) NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Taxes (
    TaxId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    SalesTaxValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    ValidFrom TIMESTAMP NULL,
    ValidTo TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Currency (
    CurrencyId INT PRIMARY KEY,
    CurrencyName VARCHAR(255) NULL,
    Unit INT NOT NULL DEFAULT 0,
    DefaultCurrencyRate DOUBLE PRECISION NOT NULL DEFAULT 1,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderApprovalStatus (
    OrderApprovalStatusId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    IsOrderEditable BOOLEAN NOT NULL DEFAULT TRUE,
    IsPrintable BOOLEAN NOT NULL DEFAULT TRUE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Orders (
    OrderId SERIAL PRIMARY KEY,
    OrderType INT NOT NULL DEFAULT 0,
    OrderNumber VARCHAR(50) NULL,
    OrderDate TIMESTAMP NULL,
    DelivaryUntilDate TIMESTAMP NULL,
    DeliveryAddress TEXT NULL,
    Note TEXT NULL,
    InternalNote TEXT NULL,
    PublicNote TEXT NULL,
    CallOfTender VARCHAR(255) NULL,
    QuoteNo VARCHAR(255) NULL,
    QuoteDate TIMESTAMP NULL,
    DeliveryStatus INT NOT NULL DEFAULT 0,
    PaymentStatus INT NOT NULL DEFAULT 0,
    OrderApprovalStatusId INT NULL,
    CurrencyId INT NULL,
    CurrencyRate DOUBLE PRECISION NOT NULL DEFAULT 1,
    ConditionsOfPayment TEXT NULL,
    SupplierId INT NULL,
    DiscountPercent DOUBLE PRECISION NOT NULL DEFAULT 0,
    CashDiscountPercent DOUBLE PRECISION NOT NULL DEFAULT 0,
    AccountancyPrintCount INT NOT NULL DEFAULT 0,
    InvoiceFollows BOOLEAN NOT NULL DEFAULT FALSE,
    IsCanceled BOOLEAN NOT NULL DEFAULT FALSE,
    BudgetId INT NULL,
    BudgetItemId INT NULL,
    CostCenterId INT NULL,
    CostUnitId INT NULL,
    CostTypeId INT NULL,
    CashFundId INT NULL,
    CreateAt TIMESTAMP NULL,
    UserCreate VARCHAR(128) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderPos (
    OrderPosId SERIAL PRIMARY KEY,
    OrderId INT NOT NULL,
    Sort INT NOT NULL DEFAULT 0,
    PositionType INT NOT NULL DEFAULT 0,
    Description TEXT NULL,
    ReferenceNo VARCHAR(255) NULL,
    Quantity DOUBLE PRECISION NOT NULL DEFAULT 0,
    NetPrice DOUBLE PRECISION NOT NULL DEFAULT 0,
    DiscountPercent DOUBLE PRECISION NOT NULL DEFAULT 0,
    TaxId INT NULL,
    XmlSettings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderTraveler (
    OrderTravelerId SERIAL PRIMARY KEY,
    OrderId INT NOT NULL,
    PersNr INT NULL,
    Note TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderAttachment (
    OrderAttachmentId SERIAL PRIMARY KEY,
    OrderId INT NOT NULL,
    AttachmentId INT NOT NULL,
    Note TEXT NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderHistory (
    OrderHistoryId SERIAL PRIMARY KEY,
    OrderId INT NULL,
    OrderPositionId INT NULL,
    ChangeType INT NOT NULL DEFAULT 0,
    ChangeInformation TEXT NULL,
    CreateAt TIMESTAMP NULL,
    UserCreate VARCHAR(128) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CashFund (
    CashFundId SERIAL PRIMARY KEY,
    CashFundNumber VARCHAR(50) NULL,
    Description TEXT NULL,
    Note TEXT NULL,
    OpenedOn TIMESTAMP NULL,
    ClosedOn TIMESTAMP NULL,
    OwnerUser VARCHAR(128) NULL,
    CostCenterId INT NULL,
    IsPermanent BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CashFundPosition (
    CashFundPositionId SERIAL PRIMARY KEY,
    CashFundId INT NOT NULL,
    CashFundPositionNumber VARCHAR(50) NULL,
    CashFundPositionReference VARCHAR(255) NULL,
    CashFundPositionType INT NOT NULL DEFAULT 0,
    CashFundStatus INT NOT NULL DEFAULT 0,
    CurrencyId INT NULL,
    CurrencyRate DOUBLE PRECISION NOT NULL DEFAULT 1,
    Description TEXT NULL,
    PositionDate TIMESTAMP NULL,
    PositionValue NUMERIC(18, 2) NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE OrderExportPlan (
    PlanID INT PRIMARY KEY,
    PlanGeneratorConfigurationType VARCHAR(500) NULL,
    PlanSettings TEXT NULL
);
