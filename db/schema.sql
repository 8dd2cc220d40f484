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

-- Export data: the tables of the ts_Data* classes the exports (parts 014, 015, 016) read.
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
    -- the category under the name the contact search's SQL reads (frmPersSuche)
    PersKatNr INT GENERATED ALWAYS AS (ContactCategoryId) STORED,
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

-- Start page (parts 011/012): the users' rights per group and area, calendar layouts, contract tracking
-- workflow, tours with their statuses, contract types and statuses, the change history of activities.
-- UserGruppe: a user (or a database role the user is a member of) acts for a group (ModuleGroup) in an area
-- (ts_DataUserGruppe.ts_Berechtigungsbereich) with a right (GroupRight) and option flags (e.g. ContractDataPermissions).
CREATE TABLE UserGruppe (
    UserGruppeID INT PRIMARY KEY,
    UserName VARCHAR(128) NOT NULL,
    GruppeID INT NOT NULL,
    Berechtigungsbereich INT NOT NULL,
    Schreiben INT NOT NULL DEFAULT 0,
    OptionsFlag BIGINT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE HDMVorlage (
    HDMVorlageID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Aktiv BOOLEAN NOT NULL DEFAULT TRUE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- A step of the contract tracking: ByUser (a user or database role) does it.
CREATE TABLE PersContractTrackingWorkflow (
    WorkflowID INT PRIMARY KEY,
    ByUser VARCHAR(128) NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Tours of an owner group; TourStatusGroup lists the statuses in which each owner group may edit its tours.
CREATE TABLE TourStatus (
    TourStatusID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Tour (
    TourID INT PRIMARY KEY,
    Title VARCHAR(255) NULL,
    StartDate TIMESTAMP NOT NULL,
    EndDate TIMESTAMP NOT NULL,
    TourStatusID INT NOT NULL,
    GruppeID INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE TourStatusGroup (
    TourStatusID INT NOT NULL,
    GruppeID INT NOT NULL,
    PRIMARY KEY (TourStatusID, GruppeID)
);
-- PersContractStatusGroup lists the statuses (PersContractStatus) in which each owner group may edit contracts of
-- a type (PersContractType).
CREATE TABLE PersContractStatusGroup (
    ContractTypeID INT NOT NULL,
    ContractStatusID INT NOT NULL,
    GruppeID INT NOT NULL,
    PRIMARY KEY (ContractTypeID, ContractStatusID, GruppeID)
);
-- The change history of activities: the activity's date and type as they were, ChangeType 1 new, 2 changed,
-- 3 deleted, Tab the page of the activity the change concerns (ts_dataLogConfirmation.eTab). LogConfirmation
-- holds which user acknowledged which entry.
CREATE TABLE ActivityHistory (
    HistoryID INT PRIMARY KEY,
    AuffNr INT NOT NULL,
    Datum TIMESTAMP NOT NULL,
    AuffTNr INT NOT NULL DEFAULT 0,
    Tab INT NOT NULL DEFAULT 0,
    ChangeType INT NOT NULL,
    Irrelevant BOOLEAN NOT NULL DEFAULT FALSE,
    Description TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE LogConfirmation (
    HistoryID INT NOT NULL,
    UserName VARCHAR(128) NOT NULL,
    ConfirmedAt TIMESTAMP NOT NULL,
    PRIMARY KEY (HistoryID, UserName)
);
-- IPC server (parts 022 and 007): the match code by which a person is found, the times of a cast
-- entry's part when it is shorter than the activity, the roles persons have in the repertoire and the daily
-- schedules (OwnerGroups: group names separated by ";").
ALTER TABLE Personal ADD COLUMN MatchCode VARCHAR(50) NULL;
ALTER TABLE Besetzung ADD COLUMN VonZeit TIMESTAMP NULL;
ALTER TABLE Besetzung ADD COLUMN BisZeit TIMESTAMP NULL;
CREATE TABLE BesRepertoire (
    BesRepertoireID SERIAL PRIMARY KEY,
    Snr INT NOT NULL,
    RolleID INT NOT NULL,
    PersNr INT NOT NULL,
    RepArtID INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DailySchedule (
    DailyScheduleID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    OwnerGroups TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Contracts (parts 009 and 010): contract types, statuses and their validation sequences, templates,
-- the contract's fees (PersContractRolle) with their dates, work areas, details, documents and extra fields;
-- the master data the contract service and exports read (work areas, departments, salary levels, time accounts,
-- duty roster entries, cost centers, budgets, cost types, bank accounts, personal details, group memberships).
CREATE SEQUENCE PersContract_ContractID_seq OWNED BY PersContract.ContractID;
ALTER TABLE PersContract ALTER COLUMN ContractID SET DEFAULT nextval('PersContract_ContractID_seq');
ALTER TABLE PersContract
    ADD COLUMN VertragsStatusNr INT NOT NULL DEFAULT 0,
    ADD COLUMN VorlagenId INT NOT NULL DEFAULT 0,
    ADD COLUMN GruppeID INT NULL,
    ADD COLUMN CostCenterId INT NULL,
    ADD COLUMN IsBudgetRelevant BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN TemplateId INT NULL,
    ADD COLUMN ContractDescription VARCHAR(255) NULL,
    ADD COLUMN ExternalContractNo VARCHAR(100) NULL,
    ADD COLUMN Urlaub DOUBLE PRECISION NOT NULL DEFAULT 0,
    ADD COLUMN CurrencyRate DOUBLE PRECISION NOT NULL DEFAULT 1,
    ADD COLUMN CurrencyId INT NULL,
    ADD COLUMN BJBAusgabe BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN UserCreate VARCHAR(128) NULL;
ALTER TABLE Personal ADD COLUMN PersonnelNo VARCHAR(50) NULL, ADD COLUMN LoginName VARCHAR(128) NULL;
ALTER TABLE Anrede ADD COLUMN Geschlechtid INT NOT NULL DEFAULT 0;
CREATE TABLE PersContractType (
    VorlagenId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    VArt INT NOT NULL DEFAULT 0,
    Modul INT NOT NULL DEFAULT 1,
    BudgetValueFormula TEXT NULL,
    ValidationTypeId INT NULL,
    TemplateId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractStatus (
    VertragsStatusNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    StatusTyp INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractValidationType (
    ValidationTypeId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractValidationStatus (
    ValidationStatusId INT PRIMARY KEY,
    ValidationTypeId INT NOT NULL,
    VertragsStatusNr INT NOT NULL,
    Sort INT NOT NULL DEFAULT 0,
    VerteilerID INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Document templates (ts_DataTemplate): a file under the global setting Global/VorlagenPfad
-- (SubPath, or a full path), the kind of document (ReportType) and the template's parameters as XML.
CREATE TABLE Vorlagen (
    VorlagenId SERIAL PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    SubPath VARCHAR(500) NULL,
    ReportType INT NOT NULL DEFAULT 0,
    ParameterType VARCHAR(500) NULL,
    ParameterXml TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Currency (
    CurrencyId INT PRIMARY KEY,
    CurrencyName VARCHAR(100) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractRolle (
    ContractRolleId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    RolleId INT NULL,
    ProductionId INT NULL,
    SalaryLevelId INT NULL,
    VstAbrechnung INT NOT NULL DEFAULT 0,
    ProbenAbrechnung INT NOT NULL DEFAULT 0,
    DifferingStart TIMESTAMP NULL,
    DifferingEnd TIMESTAMP NULL,
    BonusFee DOUBLE PRECISION NOT NULL DEFAULT 0,
    CoverFee DOUBLE PRECISION NOT NULL DEFAULT 0,
    DayFee DOUBLE PRECISION NOT NULL DEFAULT 0,
    ProbenAnzahlBezahlt INT NOT NULL DEFAULT 0,
    ProbenAnzahlUnbezahlt INT NOT NULL DEFAULT 0,
    RehearsalsCompensatedByPerformance BOOLEAN NOT NULL DEFAULT FALSE,
    ProbenHonorar DOUBLE PRECISION NOT NULL DEFAULT 0,
    TravelExpensesFlat DOUBLE PRECISION NOT NULL DEFAULT 0,
    OvernightExpensesFlat DOUBLE PRECISION NOT NULL DEFAULT 0,
    VstAnzahl INT NOT NULL DEFAULT 0,
    VstAnzahlVortrag INT NOT NULL DEFAULT 0,
    VstHonorar DOUBLE PRECISION NOT NULL DEFAULT 0,
    FeeComment TEXT NULL,
    RehearsalFeeComment TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractDate (
    ContractDateId SERIAL PRIMARY KEY,
    ContractRolleId INT NOT NULL,
    RolleId INT NULL,
    CastId INT NULL,
    StageId INT NULL,
    StartDate TIMESTAMP NULL,
    EndDate TIMESTAMP NULL,
    IsCover BOOLEAN NOT NULL DEFAULT FALSE,
    IsRehearsal BOOLEAN NOT NULL DEFAULT FALSE,
    ActivityId INT NULL,
    ActivityTypeId INT NULL,
    IsCanceled BOOLEAN NOT NULL DEFAULT FALSE,
    ReplacementContractDateId INT NULL,
    IsMaturityDate BOOLEAN NOT NULL DEFAULT FALSE,
    MaturityCostType INT NULL,
    MaturityDescription VARCHAR(255) NULL,
    IsCostingDate BOOLEAN NOT NULL DEFAULT FALSE,
    LookupId VARCHAR(100) NULL,
    Note TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractPerso (
    PersContractPersoId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    ABId INT NOT NULL,
    PersSort INT NOT NULL DEFAULT 0,
    IsMainWorkArea BOOLEAN NOT NULL DEFAULT FALSE,
    CopyShiftFromContract INT NULL,
    CopyShiftToContracts VARCHAR(255) NULL,
    HandicappedLeaveDays DOUBLE PRECISION NOT NULL DEFAULT 0,
    MaxStunden DOUBLE PRECISION NOT NULL DEFAULT 0,
    SpecialLeaveDays DOUBLE PRECISION NOT NULL DEFAULT 0,
    StdABGruppe INT NULL,
    Zyklus INT NULL,
    ZyklusWo INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractDetail (
    PersContractDetailId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    AgenturId INT NULL,
    AgentBetrag DOUBLE PRECISION NOT NULL DEFAULT 0,
    AgentGast BOOLEAN NOT NULL DEFAULT FALSE,
    AgentProz DOUBLE PRECISION NOT NULL DEFAULT 0,
    AuslaenderSteuer BOOLEAN NOT NULL DEFAULT FALSE,
    Auszahlung VARCHAR(255) NULL,
    Gagenverhandlung TEXT NULL,
    HasPriority BOOLEAN NOT NULL DEFAULT FALSE,
    HonorarUeberspiel DOUBLE PRECISION NOT NULL DEFAULT 0,
    Memo1 TEXT NULL,
    Memo2 TEXT NULL,
    Memo3 TEXT NULL,
    Memo4 TEXT NULL,
    Memo5 TEXT NULL,
    Memo6 TEXT NULL,
    Optionen TEXT NULL,
    ReiseKostenProVst DOUBLE PRECISION NOT NULL DEFAULT 0,
    UnterkunftProVst DOUBLE PRECISION NOT NULL DEFAULT 0,
    Zuwendungen TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractConfirmation (
    ContractConfirmationId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    DocumentType INT NOT NULL DEFAULT 0,
    DocumentDate TIMESTAMP NULL,
    AddresseeId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractDateConfirmation (
    Id SERIAL PRIMARY KEY,
    ContractConfirmationId INT NOT NULL,
    ContractDateId INT NOT NULL,
    IsCancellation BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractDocumentAttachment (
    Id SERIAL PRIMARY KEY,
    ContractConfirmationId INT NOT NULL,
    AttachmentId INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractFieldType (
    ContractFieldTypeId INT PRIMARY KEY,
    CategoryCode VARCHAR(50) NULL,
    CategoryName VARCHAR(255) NULL,
    Note TEXT NULL,
    DataType INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractTypeContractFieldType (
    Id INT PRIMARY KEY,
    VorlagenId INT NOT NULL,
    ContractFieldTypeId INT NOT NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractField (
    ContractFieldId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    ContractFieldTypeId INT NOT NULL,
    ValueText TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DienstplanArten (
    DienstplanArtenId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    DefaultCostCenterId INT NULL,
    MonthClosedUntil TIMESTAMP NULL,
    MAJahrMonat INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AB (
    ABId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    DienstplanArtenId INT NOT NULL,
    DefaultSalaryLevelId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SalaryLevel (
    SalaryLevelId INT PRIMARY KEY,
    SalaryLevelName VARCHAR(255) NULL,
    SalaryLevelShortName VARCHAR(50) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SalaryLevelData (
    SalaryLevelDataId INT PRIMARY KEY,
    SalaryLevelId INT NOT NULL,
    ValidFrom TIMESTAMP NULL,
    ValidTo TIMESTAMP NULL,
    HourlyRate DOUBLE PRECISION NOT NULL DEFAULT 0,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Zeitkonten (
    ZeitKtoNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Zeitkontenmonat (
    ZkmId SERIAL PRIMARY KEY,
    VertragsNr INT NOT NULL,
    ZeitKtoNr INT NOT NULL DEFAULT 0,
    JahrMonat INT NOT NULL,
    ZmType INT NOT NULL DEFAULT 0,
    Wert DOUBLE PRECISION NOT NULL DEFAULT 0,
    Note VARCHAR(255) NULL,
    FromDifferentTimeAccountId INT NULL,
    IsManualEntry BOOLEAN NOT NULL DEFAULT FALSE,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DienstplanEintragArt (
    DienstplanEintragArtId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    IsArbeitsplan BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DienstplanEintrag (
    DienstplanEintragId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    Datum TIMESTAMP NOT NULL,
    DienstplanEintragArtId INT NOT NULL,
    Minutes INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CostCenter (
    CostCenterId INT PRIMARY KEY,
    Number VARCHAR(50) NULL,
    Description VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CostType (
    CostTypeId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    CostTypeCategory INT NOT NULL DEFAULT 0,
    KostenArt INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BudgetPeriod (
    BudgetPeriodId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Start TIMESTAMP NOT NULL,
    Ende TIMESTAMP NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Budget (
    BudgetId INT PRIMARY KEY,
    BudgetPeriodId INT NOT NULL,
    CostUnitId INT NULL,
    CostCenterId INT NULL,
    CostTypeId INT NULL,
    BudgetValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    BlockedValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ProductionCost (
    ProductionCostId INT PRIMARY KEY,
    SNr INT NOT NULL,
    CostTypeId INT NOT NULL,
    CostValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersDetails (
    PersNr INT PRIMARY KEY,
    Geburtsdatum TIMESTAMP NULL,
    Geburtsort VARCHAR(255) NULL,
    VersNr VARCHAR(50) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BankAccount (
    BankAccountId INT PRIMARY KEY,
    PersNr INT NOT NULL,
    AccountHolder VARCHAR(255) NULL,
    AccountNumber VARCHAR(50) NULL,
    BankCode VARCHAR(50) NULL,
    BankName VARCHAR(255) NULL,
    Iban VARCHAR(50) NULL,
    SWIFTNumber VARCHAR(50) NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Works library (parts 024 and 025): musical works, their versions (editions), creators (composers,
-- librettists: WorkCreator.Job holds the flags of WorkCreatorJob), note resource types and the counted note
-- resources of a version; the notes export reads document templates (Vorlagen, in the document templates section above).
-- ContactCategory.Adressart is the ts_Adressart of a category (publishers, composers).
ALTER TABLE ContactCategory ADD COLUMN Adressart INT NULL;
CREATE TABLE Work (
    WorkId SERIAL PRIMARY KEY,
    Title VARCHAR(255) NULL,
    OriginalTitle VARCHAR(255) NULL,
    SubTitle VARCHAR(255) NULL,
    Description TEXT NULL,
    Language VARCHAR(100) NULL,
    Tonality VARCHAR(100) NULL,
    GenreId INT NULL,
    DebutPlace VARCHAR(255) NULL,
    DebutDate TIMESTAMP NULL,
    DebutYearOnly BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE WorkVersion (
    WorkVersionId SERIAL PRIMARY KEY,
    WorkId INT NOT NULL,
    Version VARCHAR(255) NULL,
    PublisherId INT NULL,
    CatalogNumber VARCHAR(100) NULL,
    LanguageCodes VARCHAR(100) NULL,
    OpusNumber VARCHAR(100) NULL,
    ISMN VARCHAR(100) NULL,
    SetNumber VARCHAR(100) NULL,
    OrderNumber VARCHAR(100) NULL,
    PurchaseNote TEXT NULL,
    Note TEXT NULL,
    PublicationYear INT NULL,
    DurationSeconds INT NULL,
    RoyaltyPercentage FLOAT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE WorkCreator (
    WorkCreatorId SERIAL PRIMARY KEY,
    WorkId INT NOT NULL,
    PersNr INT NULL,
    Job INT NOT NULL DEFAULT 0,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE NoteResourceType (
    ResourceTypeId SERIAL PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE NoteResource (
    NoteResourceId SERIAL PRIMARY KEY,
    WorkVersionId INT NOT NULL,
    ResourceTypeId INT NOT NULL,
    NoteCount INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Staff planning (part 029 TS_Perso): the duty roster (entries with their shifts, bonuses and day notes, the
-- departments' layouts, periods and release workflows, shift cycles), time accounts with their settings,
-- staff parameters, time sheet layouts, year closings, holidays, wage types, payment orders, formulas,
-- and the tasks and cast of activities the roster plans. Tables of the contracts section get the columns 029 reads.
ALTER TABLE AB
    ADD COLUMN ShortName VARCHAR(50) NULL,
    ADD COLUMN ABGruppeID INT NULL,
    ADD COLUMN Sort INT NOT NULL DEFAULT 0,
    ADD COLUMN PageBreakBefore BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN BlockNo INT NOT NULL DEFAULT 0;
ALTER TABLE DienstplanArten
    ADD COLUMN ShortName VARCHAR(50) NULL,
    ADD COLUMN DPGruppenID INT NOT NULL DEFAULT 0,
    ADD COLUMN GruppeID INT NULL,
    ADD COLUMN SeperateShiftNotes BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN StartMiddayShift TIMESTAMP NULL,
    ADD COLUMN StartEveningShift TIMESTAMP NULL,
    ADD COLUMN NightShiftBegin TIMESTAMP NULL,
    ADD COLUMN MorningShiftBegin TIMESTAMP NULL,
    ADD COLUMN PrintPermission INT NOT NULL DEFAULT 0,
    ADD COLUMN DutyRosterReleaseModelId INT NULL,
    ADD COLUMN HeadOfDepartmentPersNr INT NULL,
    ADD COLUMN GroupGuestPerformingStages BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN SumColVisible BIGINT NOT NULL DEFAULT 0,
    ADD COLUMN DPLayoutID INT NULL,
    ADD COLUMN TimePartitions VARCHAR(255) NULL,
    ADD COLUMN HeaderSettings TEXT NULL,
    ADD COLUMN LayoutSettings TEXT NULL;
ALTER TABLE DienstplanEintrag
    ADD COLUMN V1 TIMESTAMP NULL, ADD COLUMN B1 TIMESTAMP NULL,
    ADD COLUMN V2 TIMESTAMP NULL, ADD COLUMN B2 TIMESTAMP NULL,
    ADD COLUMN V3 TIMESTAMP NULL, ADD COLUMN B3 TIMESTAMP NULL,
    ADD COLUMN AZTNr1 INT NULL, ADD COLUMN AZTNr2 INT NULL, ADD COLUMN AZTNr3 INT NULL,
    ADD COLUMN Bemerkung VARCHAR(1000) NULL,
    ADD COLUMN ShiftNote2 VARCHAR(1000) NULL,
    ADD COLUMN ShiftNote3 VARCHAR(1000) NULL,
    ADD COLUMN NoPause BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN AzBerechnen BOOLEAN NOT NULL DEFAULT TRUE,
    ADD COLUMN Ft DOUBLE PRECISION NOT NULL DEFAULT 0,
    ADD COLUMN TotalWorkingMinutes INT NOT NULL DEFAULT 0,
    ADD COLUMN RegularWorkingTimeMinutes INT NOT NULL DEFAULT 0,
    ADD COLUMN WorkingMinutesShift1 INT NOT NULL DEFAULT 0,
    ADD COLUMN WorkingMinutesShift2 INT NOT NULL DEFAULT 0,
    ADD COLUMN CostUnitID INT NULL,
    ADD COLUMN BackColor1 INT NOT NULL DEFAULT 0, ADD COLUMN BackColor2 INT NOT NULL DEFAULT 0, ADD COLUMN BackColor3 INT NOT NULL DEFAULT 0,
    ADD COLUMN ForeColor1 INT NOT NULL DEFAULT 0, ADD COLUMN ForeColor2 INT NOT NULL DEFAULT 0, ADD COLUMN ForeColor3 INT NOT NULL DEFAULT 0,
    ADD COLUMN DayOffCredit DOUBLE PRECISION NOT NULL DEFAULT 0;
ALTER TABLE Zeitkonten
    ADD COLUMN Formula INT NOT NULL DEFAULT 0,
    ADD COLUMN Einheit INT NOT NULL DEFAULT 0,
    ADD COLUMN WoAbrechnung BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN IsCredit BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN IsFree BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN Priority INT NULL,
    ADD COLUMN ExportTag VARCHAR(50) NULL,
    ADD COLUMN YearCloseTypeId INT NULL,
    ADD COLUMN Sort INT NOT NULL DEFAULT 0,
    ADD COLUMN SettingsType VARCHAR(255) NULL,
    ADD COLUMN Settings TEXT NULL,
    ADD COLUMN Module INT NOT NULL DEFAULT 0;
ALTER TABLE PersContractType
    ADD COLUMN PersoParameterID INT NULL,
    ADD COLUMN RegulareWokingTimeMinutes INT NOT NULL DEFAULT 0,
    ADD COLUMN UrlaubsberechnungsModellID INT NULL,
    ADD COLUMN JubileeModellID INT NULL;
ALTER TABLE PersContractPerso
    ADD COLUMN WorkAreaVon TIMESTAMP NULL,
    ADD COLUMN WorkAreaBis TIMESTAMP NULL,
    ADD COLUMN WorkingPercent DOUBLE PRECISION NOT NULL DEFAULT 100,
    ADD COLUMN IsUsingDayOffCreditsFromDutyRosterEntries BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE PersContract ADD COLUMN SalesTaxType INT NULL;
ALTER TABLE Currency ADD COLUMN CurrencyUnit INT NOT NULL DEFAULT 0;
ALTER TABLE Auff ADD COLUMN BemerkungTechnik VARCHAR(1000) NULL, ADD COLUMN Layer INT NOT NULL DEFAULT 0;
ALTER TABLE AuffTyp ADD COLUMN BackColor INT NOT NULL DEFAULT 0, ADD COLUMN ForeColor INT NOT NULL DEFAULT 0;
ALTER TABLE Besetzung
    ALTER COLUMN RolleId DROP NOT NULL,
    ADD COLUMN TaskId INT NULL,
    ADD COLUMN ContractID INT NULL,
    ADD COLUMN CreditableValue DOUBLE PRECISION NULL,
    ADD COLUMN IsCanceled BOOLEAN NOT NULL DEFAULT FALSE;
CREATE TABLE ABGruppe (
    ABGruppeID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    ShortName VARCHAR(50) NULL,
    GroupPos INT NOT NULL DEFAULT 0,
    Module INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AZTypen (
    AZTNr INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    KurzBez VARCHAR(20) NULL,
    PrintName VARCHAR(255) NULL,
    ZeitKtoNr INT NULL,
    IsAbsend BOOLEAN NOT NULL DEFAULT FALSE,
    ShowInDienstplanArtenID INT NULL,
    DPGruppenID INT NOT NULL DEFAULT 0,
    Von TIMESTAMP NULL,
    Bis TIMESTAMP NULL,
    NoPauseDefault BOOLEAN NOT NULL DEFAULT FALSE,
    AztBemerkung VARCHAR(255) NULL,
    BackColorArgb INT NOT NULL DEFAULT 0,
    ForeColorArgb INT NOT NULL DEFAULT 0,
    UrlCalc1 BOOLEAN NOT NULL DEFAULT FALSE,
    UrlCalc2 BOOLEAN NOT NULL DEFAULT FALSE,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersoParameter (
    PersoParameterID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    RapportID INT NULL,
    BegNachtAz REAL NOT NULL DEFAULT 0,
    EndeNachtAz REAL NOT NULL DEFAULT 0,
    BegSamAz REAL NOT NULL DEFAULT 0,
    NightTimeSleepMinutes INT NOT NULL DEFAULT 0,
    NightTimeSleepMinutesExtraFee INT NOT NULL DEFAULT 0,
    MaxWorkingTime INT NOT NULL DEFAULT 0,
    Check24HourMaxWorkingTime BOOLEAN NOT NULL DEFAULT FALSE,
    RuhezeitFrei BOOLEAN NOT NULL DEFAULT FALSE,
    GarantiestundenE INT NOT NULL DEFAULT 0,
    ZeitkontoBerechnungE INT NOT NULL DEFAULT 0,
    FreeDaysPerWeek REAL NOT NULL DEFAULT 0,
    UrlaubTageWo BOOLEAN NOT NULL DEFAULT FALSE,
    TBZUrlKrk BOOLEAN NOT NULL DEFAULT FALSE,
    TBZFt BOOLEAN NOT NULL DEFAULT FALSE,
    OvertimePremiumIsFixValue BOOLEAN NOT NULL DEFAULT FALSE,
    OvertimePremiumDiffFromWeekWorkingMinutes INT NOT NULL DEFAULT 0,
    BreakRules TEXT NULL,
    Policies TEXT NULL,
    MinShiftMinutes INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Rapport (
    RapportID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Mappe VARCHAR(255) NULL,
    FreieTage BOOLEAN NOT NULL DEFAULT FALSE,
    QFormat BOOLEAN NOT NULL DEFAULT FALSE,
    ShowHoildayBalanceInfo BOOLEAN NOT NULL DEFAULT FALSE,
    FormatSettings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE RapportSpalte (
    RapportSpalteID INT PRIMARY KEY,
    RapportID INT NOT NULL,
    Sort INT NOT NULL DEFAULT 0,
    ZeitkontoNr INT NOT NULL,
    InAccountID INT NULL,
    Lohnart VARCHAR(50) NULL,
    LohnBez VARCHAR(255) NULL,
    Faktor DOUBLE PRECISION NOT NULL DEFAULT 1,
    NumberOfDays INT NOT NULL DEFAULT 0,
    ShowForward BOOLEAN NOT NULL DEFAULT FALSE,
    FormulaSettings TEXT NULL,
    WageTypeId INT NULL,
    FromDifferentAccounts VARCHAR(255) NULL,
    NoPrintIfEmpty BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE YearCloseType (
    YearCloseTypeId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    StartMonth INT NOT NULL DEFAULT 1,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Jahresabschluss (
    JahresabschlussID SERIAL PRIMARY KEY,
    DienstplanArtenID INT NOT NULL,
    YearCloseTypeId INT NOT NULL,
    VonJahr INT NOT NULL, VonMonat INT NOT NULL, BisJahr INT NOT NULL, BisMonat INT NOT NULL,
    Abgeschlossen BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Feiertag (
    FeiertagID SERIAL PRIMARY KEY,
    Datum DATE NOT NULL,
    Bis DATE NULL,
    Name VARCHAR(255) NULL,
    Art INT NOT NULL DEFAULT 0,
    IsSchoolHoliday BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE UrlaubsberechnungsModell (
    ModellID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    NeedsBirthday BOOLEAN NOT NULL DEFAULT FALSE,
    SettingsType VARCHAR(255) NULL,
    Settings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE UrlaubsberechnungsModellItem (
    ItemID INT PRIMARY KEY,
    ModellID INT NOT NULL,
    Jahr INT NOT NULL,
    Tage DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE TimeAccountUsage (
    TimeAccountUsageID INT PRIMARY KEY,
    PersContractPersoID INT NOT NULL,
    TimeAccountId INT NOT NULL,
    PayOutBeforeFactor BOOLEAN NOT NULL DEFAULT FALSE,
    PayOutFrom DOUBLE PRECISION NOT NULL DEFAULT 0,
    PayOutPercent DOUBLE PRECISION NOT NULL DEFAULT 0,
    PayOutMax DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Zulagen (
    ZulageID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    DienstplanArtenID INT NULL,
    Sort INT NOT NULL DEFAULT 0,
    LongName VARCHAR(255) NULL,
    IsPresenceBonus BOOLEAN NOT NULL DEFAULT FALSE,
    Module INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ZulagenDienstplan (
    ZulagenDienstplanID SERIAL PRIMARY KEY,
    DienstplanID INT NOT NULL,
    ZulageID INT NOT NULL,
    Wert DOUBLE PRECISION NOT NULL DEFAULT 0,
    CostUnitID INT NULL,
    Bemerkung VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Zyklen (
    ZyklusID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Wochen INT NOT NULL DEFAULT 1,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ZyklusWochen (
    ZyklusWochenID INT PRIMARY KEY,
    ZyklusID INT NOT NULL,
    Tag INT NOT NULL,
    AZTNr INT NULL,
    DayOffCredit DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DPLayout (
    DPLayoutID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Settings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DienstplanArtenKopf (
    DienstplanArtenKopfId INT PRIMARY KEY,
    DienstplanArtenId INT NOT NULL,
    ZrNr INT NOT NULL,
    Visibility INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DayNoteCategory (
    DayNoteCategoryId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    RowHigh REAL NOT NULL DEFAULT -1,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DayNote (
    DayNoteId SERIAL PRIMARY KEY,
    DienstplanArtenId INT NOT NULL,
    DayNoteCategoryId INT NOT NULL,
    Datum TIMESTAMP NOT NULL,
    Note VARCHAR(1000) NULL,
    FormatXml TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DutyRosterPeriodStatus (
    StatusID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    IsReadonlyStatus BOOLEAN NOT NULL DEFAULT FALSE,
    IsClosedStatus BOOLEAN NOT NULL DEFAULT FALSE,
    IsDraftStatus BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DutyRosterPeriod (
    DutyRosterPeriodID SERIAL PRIMARY KEY,
    DienstplanArtenID INT NOT NULL,
    Von TIMESTAMP NOT NULL,
    Bis TIMESTAMP NOT NULL,
    StatusID INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DutyRosterReleaseModel (
    ModelID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE DutyRosterReleaseWorkflow (
    WorkflowID INT PRIMARY KEY,
    ModelID INT NOT NULL,
    GruppeID INT NOT NULL,
    FromStatusID INT NOT NULL,
    ToStatusID INT NOT NULL,
    NotifyHeadOfDepartment BOOLEAN NOT NULL DEFAULT FALSE,
    CopyDutyRosterTargetId INT NULL,
    MailingListId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE FormulaConfiguration (
    FormulaConfigurationId INT PRIMARY KEY,
    Code VARCHAR(50) NULL,
    Name VARCHAR(255) NULL,
    FormulaType VARCHAR(255) NULL,
    ParameterType VARCHAR(255) NULL,
    ParameterXml TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE WageType (
    WageTypeId INT PRIMARY KEY,
    Number VARCHAR(50) NULL,
    Name VARCHAR(255) NULL,
    CurrencyId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SalesTax (
    SalesTaxType INT NOT NULL,
    ValidFrom TIMESTAMP NOT NULL,
    Rate DOUBLE PRECISION NOT NULL,
    PRIMARY KEY (SalesTaxType, ValidFrom)
);
CREATE TABLE CashCommand (
    CashCommandId SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    ContractID INT NULL,
    CostCenterId INT NULL,
    BillingFrom TIMESTAMP NOT NULL,
    BillingTo TIMESTAMP NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CashCommandPos (
    CashCommandPosId SERIAL PRIMARY KEY,
    CashCommandId INT NOT NULL,
    WageTypeId INT NULL,
    CostUnitId INT NULL,
    CurrencyId INT NULL,
    ServiceDate TIMESTAMP NULL,
    CashValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    Quantity DOUBLE PRECISION NOT NULL DEFAULT 0,
    Tax DOUBLE PRECISION NOT NULL DEFAULT 0,
    Description VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AuffDienstplanArten (
    AuffDienstplanArtenId SERIAL PRIMARY KEY,
    AuffNr INT NOT NULL,
    DienstplanArtenId INT NOT NULL,
    Note VARCHAR(1000) NULL,
    IsNotVisible BOOLEAN NOT NULL DEFAULT FALSE,
    BackColor INT NOT NULL DEFAULT 0,
    ForeColor INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AuffTechAufgabe (
    AuffTechAufgabeID SERIAL PRIMARY KEY,
    AuffNr INT NOT NULL,
    ABGruppeID INT NOT NULL,
    RolleID INT NOT NULL DEFAULT 0,
    Anzahl INT NOT NULL DEFAULT 1,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

ALTER TABLE Buehne ADD COLUMN Gastspiel INT NOT NULL DEFAULT 0, ADD COLUMN BackColor INT NOT NULL DEFAULT 0, ADD COLUMN ForeColor INT NOT NULL DEFAULT 0;
ALTER TABLE BesetzungStd ADD COLUMN ABGruppeID INT NULL, ADD COLUMN Anzahl INT NOT NULL DEFAULT 0, ADD COLUMN CountDownID INT NULL;
CREATE TABLE CountDown (
    CountDownID SERIAL PRIMARY KEY,
    Snr INT NOT NULL,
    AuffTNr INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE RepArt (
    RepArtID INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE WageDataExportProfile (
    WageDataExportProfileID SERIAL PRIMARY KEY,
    Name VARCHAR(255) NOT NULL DEFAULT '',
    ExportProvider VARCHAR(255) NULL,
    ExportProviderSettings TEXT NULL,
    DefaultExportPath VARCHAR(1024) NULL,
    SendMailSettings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);


ALTER TABLE SalaryLevelData ADD COLUMN DailyRate DOUBLE PRECISION NOT NULL DEFAULT 0;

-- Orders (parts 027/028): the users (inactive, groups); cost centres with their parents and
-- owner groups, cost types, budget items and budgets (their accounting code and account; the tables
-- of the contracts section extended); taxes, currencies' default rates and order approval statuses; orders with their positions, travellers, attachments and history; cash funds with their
-- positions; order export plans (a Plan row with its columns and layouts, and its settings).
CREATE TABLE Benutzer (
    UserName VARCHAR(128) PRIMARY KEY,
    IsInactive BOOLEAN NOT NULL DEFAULT FALSE,
    IsGroup BOOLEAN NOT NULL DEFAULT FALSE
);
ALTER TABLE PlanLayout ADD COLUMN ContentFormat VARCHAR(255) NOT NULL DEFAULT '[value]';
ALTER TABLE PlanLayout ADD COLUMN CharsNotContentAddicted BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE CostCenter ADD COLUMN ParentId INT NULL;
CREATE TABLE CostCenterOwnerGroup (
    CostCenterOwnerGroupId SERIAL PRIMARY KEY,
    CostCenterId INT NOT NULL,
    GruppeID INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL,
    UNIQUE (CostCenterId, GruppeID)
);
ALTER TABLE CostType ADD COLUMN IsCostUnitRequired BOOLEAN NULL;
CREATE TABLE BudgetItem (
    BudgetItemId INT PRIMARY KEY,
    Number VARCHAR(255) NULL,
    Description VARCHAR(255) NULL,
    CostTypeId INT NULL,
    Module INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE Budget ADD COLUMN Compta VARCHAR(255) NULL, ADD COLUMN Description VARCHAR(255) NULL, ADD COLUMN BudgetItemId INT NULL,
    ADD COLUMN BudgetType INT NOT NULL DEFAULT 0;
CREATE TABLE Taxes (
    TaxId INT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    SalesTaxValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    ValidFrom TIMESTAMP NULL,
    ValidTo TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE Currency ADD COLUMN DefaultCurrencyRate DOUBLE PRECISION NOT NULL DEFAULT 1;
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

-- Contacts and contracts (part 023): persons become editable (their keys come from sequences), with
-- owner group (GruppeID), modules shown in (ShowInModul flags), main address choice (PrimFirma: -1 private,
-- -2 the company's, 0 automatic), salutations; rows kept by an interface are locked (IsLocked). Relations of
-- contacts (PersAgentur: parent PersNr, child ChildPersNr), notes, confidential data, staff data, groups a
-- contact is released to (PersonalGruppe), categories of personal data, qualifications. AbPersonalDetails and
-- AbPersZusatzDaten are the names under which the contact views ask for the rights on these tables.
CREATE SEQUENCE Personal_PersNr_seq OWNED BY Personal.PersNr;
ALTER TABLE Personal ALTER COLUMN PersNr SET DEFAULT nextval('Personal_PersNr_seq');
ALTER TABLE Personal
    ADD COLUMN PFunktion VARCHAR(255) NULL,
    ADD COLUMN IsPublic BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN ShowInModul INT NOT NULL DEFAULT 0,
    ADD COLUMN GruppeID INT NULL,
    ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN PrimFirma INT NOT NULL DEFAULT 0,
    ADD COLUMN AnschriftAnrede VARCHAR(255) NULL,
    ADD COLUMN Ansprache VARCHAR(255) NULL;
CREATE SEQUENCE Address_AddressID_seq OWNED BY Address.AddressID;
ALTER TABLE Address ALTER COLUMN AddressID SET DEFAULT nextval('Address_AddressID_seq');
ALTER TABLE Address ADD COLUMN AdrName VARCHAR(100) NULL, ADD COLUMN IsSecret BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE;
-- The contact search finds a last name in the civil name of the press settings too.
ALTER TABLE AbPersP ADD COLUMN civilName VARCHAR(255) NULL;
CREATE SEQUENCE Kom_KomID_seq OWNED BY Kom.KomID;
ALTER TABLE Kom ALTER COLUMN KomID SET DEFAULT nextval('Kom_KomID_seq');
ALTER TABLE Kom ADD COLUMN Bemerkung VARCHAR(255) NULL, ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE KomTyp ADD COLUMN IsDefault BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN Sort INT NOT NULL DEFAULT 0;
ALTER TABLE Anrede ADD COLUMN AnschriftAnrede VARCHAR(100) NULL, ADD COLUMN BriefAnrede VARCHAR(100) NULL, ADD COLUMN BriefAnredePersoenlich VARCHAR(100) NULL;
ALTER TABLE ContactCategory ADD COLUMN Name VARCHAR(100) NULL, ADD COLUMN Sort INT NOT NULL DEFAULT 0;
CREATE SEQUENCE BankAccount_BankAccountId_seq OWNED BY BankAccount.BankAccountId;
ALTER TABLE BankAccount ALTER COLUMN BankAccountId SET DEFAULT nextval('BankAccount_BankAccountId_seq');
ALTER TABLE BankAccount ADD COLUMN City VARCHAR(255) NULL, ADD COLUMN PostalCode VARCHAR(20) NULL, ADD COLUMN CountryCode VARCHAR(10) NULL,
    ADD COLUMN Note TEXT NULL, ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE PersDetails
    ADD COLUMN CivilFirstName VARCHAR(255) NULL, ADD COLUMN CivilLastName VARCHAR(255) NULL, ADD COLUMN MiddleNames VARCHAR(255) NULL,
    ADD COLUMN Nationalitaet VARCHAR(100) NULL, ADD COLUMN FamilyStatusId INT NOT NULL DEFAULT 0, ADD COLUMN HealthInsuranceNo VARCHAR(50) NULL,
    ADD COLUMN HealthInsuranceType INT NOT NULL DEFAULT 0, ADD COLUMN HealthInsuranceId INT NULL, ADD COLUMN TaxOfficeId INT NULL,
    ADD COLUMN HealthFund VARCHAR(255) NULL, ADD COLUMN Finanzamt VARCHAR(255) NULL, ADD COLUMN SteuerNr VARCHAR(50) NULL, ADD COLUMN UstID VARCHAR(50) NULL,
    ADD COLUMN IdentityCardNo VARCHAR(50) NULL, ADD COLUMN IdentityCardIssuedIn VARCHAR(255) NULL, ADD COLUMN PassNr VARCHAR(50) NULL,
    ADD COLUMN PassAmt VARCHAR(255) NULL, ADD COLUMN PassCity VARCHAR(255) NULL, ADD COLUMN StageSupplyNo VARCHAR(50) NULL, ADD COLUMN Memo TEXT NULL,
    ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE;
CREATE SEQUENCE PersZusatz_PersZusatzID_seq OWNED BY PersZusatz.PersZusatzID;
ALTER TABLE PersZusatz ALTER COLUMN PersZusatzID SET DEFAULT nextval('PersZusatz_PersZusatzID_seq');
ALTER TABLE PersZusatzTyp ADD COLUMN Bemerkung VARCHAR(255) NULL;
CREATE VIEW AbPersonalDetails AS SELECT * FROM PersDetails;
CREATE VIEW AbPersZusatzDaten AS SELECT * FROM PersZusatz;
CREATE TABLE Land (
    LandID SERIAL PRIMARY KEY,
    Code VARCHAR(10) NOT NULL,
    Name VARCHAR(100) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersAgentur (
    PersAgenturID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    ChildPersNr INT NOT NULL,
    Kontaktart INT NOT NULL DEFAULT 0,
    Anschreiben BOOLEAN NOT NULL DEFAULT FALSE,
    Ansprechpartner INT NOT NULL DEFAULT 0,
    Funktion VARCHAR(255) NULL,
    AdressAnrede VARCHAR(255) NULL,
    BriefAnrede VARCHAR(255) NULL,
    Bemerkung TEXT NULL,
    CreateAt TIMESTAMP NULL,
    UserCreate VARCHAR(128) NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE NotizTyp (
    NotizTypID SERIAL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    KomTyp INT NOT NULL DEFAULT 0,
    IsSingel BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersNotiz (
    PersNotizID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    NotizTypID INT NOT NULL DEFAULT 0,
    Inhalt VARCHAR(255) NULL,
    Notizen TEXT NULL,
    Von TIMESTAMP NULL,
    Bis TIMESTAMP NULL,
    BriefNr INT NULL,
    WartungID INT NULL,
    SerienbriefID INT NULL,
    CreateAt TIMESTAMP NULL,
    UserCreate VARCHAR(128) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersonInternalData (
    PersonInternalDataID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    DefaultPerformanceFee NUMERIC(12,2) NULL,
    DefaultRehersalFee NUMERIC(12,2) NULL,
    DefaultTravelCosts NUMERIC(12,2) NULL,
    InternalNote TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersEmployee (
    PersEmployeeID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    DefaultCostCenterId INT NULL,
    ManagementDomainNo VARCHAR(50) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersonalGruppe (
    PersonalGruppeID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    GruppeID INT NOT NULL,
    HasAccessToSecretContactData BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersDataCategories (
    PersDataCategoryID SERIAL PRIMARY KEY,
    CategoryName VARCHAR(255) NULL,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersDataCategoryData (
    PersDataCategoryDataID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    PersDataCategoryID INT NOT NULL,
    TextValue TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE QualificationCategory (
    QualificationCategoryID SERIAL PRIMARY KEY,
    Name VARCHAR(255) NULL,
    Module INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Qualification (
    QualificationID SERIAL PRIMARY KEY,
    Name VARCHAR(255) NULL,
    QualificationCategoryID INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Qualification_Person (
    QualificationPersonID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    QualificationID INT NOT NULL,
    Description VARCHAR(255) NULL,
    DateOfQualification TIMESTAMP NULL,
    Note TEXT NULL,
    Priority INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Contract_Qualification_Person (
    ContractQualificationPersonID SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    QualificationPersonID INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Contracts: documents of contracts with their numbers, subjects and the documents they are based on;
-- the tracking of documents (steps of the workflow per kind of document, in a status of contract dates); statuses
-- of contract dates; bonuses agreed in contracts; part time periods and time accounts of work areas; costs of
-- role fees (ProductionCost.ContractRolleId). Columns of the duty roster's tables are added only when missing.
ALTER TABLE PersContract ADD COLUMN IsCanceled BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN CreateAt TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP;
ALTER TABLE PersContractConfirmation
    ADD COLUMN Subject VARCHAR(255) NULL, ADD COLUMN Summary TEXT NULL, ADD COLUMN DocumentNo VARCHAR(50) NULL, ADD COLUMN ParentId INT NULL,
    ADD COLUMN ValidityStatus INT NOT NULL DEFAULT 0, ADD COLUMN CreateAt TIMESTAMP NULL, ADD COLUMN UserCreate VARCHAR(128) NULL;
ALTER TABLE PersContractDate ADD COLUMN StatusId INT NULL, ADD COLUMN MaturityAmount DOUBLE PRECISION NOT NULL DEFAULT 0;
ALTER TABLE PersContractStatus ADD COLUMN Sort INT NOT NULL DEFAULT 0;
ALTER TABLE PersContractValidationType ADD COLUMN NewContractStatusNr INT NULL;
ALTER TABLE PersContractTrackingWorkflow ADD COLUMN DocumentType INT NOT NULL DEFAULT 0, ADD COLUMN StatusId INT NOT NULL DEFAULT 0;
ALTER TABLE Currency ADD COLUMN CurrencySymbol VARCHAR(10) NULL;
CREATE SEQUENCE ProductionCost_ProductionCostId_seq OWNED BY ProductionCost.ProductionCostId;
ALTER TABLE ProductionCost ALTER COLUMN ProductionCostId SET DEFAULT nextval('ProductionCost_ProductionCostId_seq');
ALTER TABLE ProductionCost ADD COLUMN ContractRolleId INT NULL;
ALTER TABLE CastStatus ADD COLUMN IF NOT EXISTS NameShort VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS StatusTyp INT NOT NULL DEFAULT 0;
ALTER TABLE RolleLeitung ADD COLUMN IF NOT EXISTS CastType INT NOT NULL DEFAULT 0;
ALTER TABLE BesetzungStd ADD COLUMN IF NOT EXISTS RolleKurz VARCHAR(100) NULL;
CREATE TABLE PersContractDateStatus (
    StatusId SERIAL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    NameShort VARCHAR(20) NULL,
    Sort INT NOT NULL DEFAULT 0,
    StatusTyp INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersContractTracking (
    TrackingId SERIAL PRIMARY KEY,
    ContractConfirmationId INT NOT NULL,
    StatusId INT NOT NULL,
    TrackingDate TIMESTAMP NULL,
    DeadlineDate TIMESTAMP NULL,
    Note TEXT NULL,
    CreateAt TIMESTAMP NULL,
    UserCreate VARCHAR(128) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractBonus (
    ContractBonusId SERIAL PRIMARY KEY,
    ContractID INT NOT NULL,
    ZulagenNr INT NOT NULL,
    BonusValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ContractPartTimePeriods (
    PartTimePeriodId SERIAL PRIMARY KEY,
    PersContractPersoId INT NOT NULL,
    Start TIMESTAMP NULL,
    EndDate TIMESTAMP NULL,
    Percentage DOUBLE PRECISION NOT NULL DEFAULT 100,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CastBonus (
    CastBonusId SERIAL PRIMARY KEY,
    CastId INT NOT NULL,
    ZulagenNr INT NOT NULL,
    BonusValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE IF NOT EXISTS ZulagenDienstplanArt (
    ZulagenDienstplanArtId SERIAL PRIMARY KEY,
    DienstplanArtenID INT NOT NULL,
    ZulagenNr INT NOT NULL,
    ShowBonusIn INT NOT NULL DEFAULT 0,
    Sort INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE BesetzungStdSoli ADD COLUMN IF NOT EXISTS Note VARCHAR(255) NULL;
ALTER TABLE Buehne ADD COLUMN IF NOT EXISTS ShortName VARCHAR(50) NULL;
CREATE SEQUENCE IF NOT EXISTS CostCenter_CostCenterId_seq OWNED BY CostCenter.CostCenterId;
ALTER TABLE CostCenter ALTER COLUMN CostCenterId SET DEFAULT nextval('CostCenter_CostCenterId_seq');
CREATE TABLE PersContractTypeTemplate (
    PersContractTypeTemplateId SERIAL PRIMARY KEY,
    ContractTypeId INT NOT NULL,
    TemplateId INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersonAttachment (
    PersonAttachmentId SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    AttachmentId INT NOT NULL,
    GruppeID INT NULL,
    PublicPermission INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Availability: kinds of absence and the absences of persons.
CREATE TABLE StatusTyp (
    StatusID SERIAL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    StatusArt INT NOT NULL DEFAULT 0,
    Sort INT NOT NULL DEFAULT 0,
    IsAbsent BOOLEAN NOT NULL DEFAULT TRUE,
    BackColor INT NOT NULL DEFAULT 0,
    ZeitKtoNr INT NULL,
    CancelOverlappingCast BOOLEAN NOT NULL DEFAULT FALSE,
    CancelOverlappingCastCreditable BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE PersStatus (
    PersStatusID SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    StatusID INT NULL,
    VonDatum DATE NOT NULL,
    VonZeit TIMESTAMP NULL,
    BisDatum DATE NOT NULL,
    BisZeit TIMESTAMP NULL,
    StatusStatus INT NOT NULL DEFAULT 0,
    Days DOUBLE PRECISION NOT NULL DEFAULT 0,
    HasManualDayCount BOOLEAN NOT NULL DEFAULT FALSE,
    DateOfRequest DATE NULL,
    Notizen TEXT NULL,
    IsCanceled BOOLEAN NOT NULL DEFAULT FALSE,
    IsPublic BOOLEAN NOT NULL DEFAULT FALSE,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Body measures of persons.
CREATE TABLE BodyMeasure (
    BodyMeasureId SERIAL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    Description VARCHAR(255) NULL,
    GenderFilter INT NOT NULL DEFAULT -1,
    Module INT NOT NULL DEFAULT 0,
    SortMale INT NOT NULL DEFAULT 0,
    SortFemale INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BodyMeasurement (
    BodyMeasurementId SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    MeasuredAt TIMESTAMP NOT NULL,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE BodyMeasurementData (
    BodyMeasurementDataId SERIAL PRIMARY KEY,
    BodyMeasurementId INT NOT NULL,
    BodyMeasureId INT NOT NULL,
    MeasuredValue VARCHAR(100) NULL,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Serial letters and saved contact queries.
CREATE TABLE Serienbrief (
    SBID SERIAL PRIMARY KEY,
    Betreff VARCHAR(255) NULL,
    Body TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE Verteiler ALTER COLUMN SQLText TYPE TEXT, ADD COLUMN IF NOT EXISTS UserIDCreate INT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS VorlagenID INT NOT NULL DEFAULT 0;
ALTER TABLE VerteilerFeld ADD COLUMN IF NOT EXISTS CheckBoxValue BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN IF NOT EXISTS DateTimeValue TIMESTAMP NULL,
    ADD COLUMN IF NOT EXISTS GridTextValue2 VARCHAR(255) NULL, ADD COLUMN IF NOT EXISTS GridTextValue3 VARCHAR(255) NULL,
    ADD COLUMN IF NOT EXISTS intValue1 INT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS intValue2 INT NOT NULL DEFAULT 0;
ALTER TABLE Vorlagen ADD COLUMN IF NOT EXISTS IsBookmarkType BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN IF NOT EXISTS Module INT NOT NULL DEFAULT 0;
-- Holidays, budget items, work area groups and cycles of staff contracts.
ALTER TABLE PersContract ADD COLUMN IF NOT EXISTS BudgetItemId INT NULL;
ALTER TABLE PersDetails ADD COLUMN IF NOT EXISTS IdentityCardIssuedOn DATE NULL, ADD COLUMN IF NOT EXISTS IdentityCardValidTo DATE NULL,
    ADD COLUMN IF NOT EXISTS PassDateOfIssue DATE NULL, ADD COLUMN IF NOT EXISTS PassExpirationDate DATE NULL;

-- Contract data sheet (part 009): the day the orchestra's season starts, from which cast counting
-- formulas may count (empty: the season's start).
ALTER TABLE Spielzeit ADD COLUMN StartOrchester TIMESTAMP NULL;

-- Duty roster view (part 030 TS_Perso.Forms): the duty roster view settings of a department (the rows of a
-- cell, sums, shown areas, period, time step, widths, name format, shift colours as ARGB, 0 for none),
-- the formula configurations a department shows beside its sums.
ALTER TABLE DienstplanArten
    ADD COLUMN Cell INT NOT NULL DEFAULT 3,
    ADD COLUMN TeamMode INT NOT NULL DEFAULT 0,
    ADD COLUMN DienstProTag INT NOT NULL DEFAULT 0,
    ADD COLUMN VisibleAreas INT NOT NULL DEFAULT 1,
    ADD COLUMN DPSpalten INT NOT NULL DEFAULT 0,
    ADD COLUMN Teilung INT NOT NULL DEFAULT 15,
    ADD COLUMN ColWidth INT NOT NULL DEFAULT 40,
    ADD COLUMN ColWidthName INT NOT NULL DEFAULT 120,
    ADD COLUMN NameFormat VARCHAR(100) NULL,
    ADD COLUMN ShowShiftsInRows BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN BackColorMorning INT NOT NULL DEFAULT 0, ADD COLUMN ForeColorMorning INT NOT NULL DEFAULT 0,
    ADD COLUMN BackColorMidday INT NOT NULL DEFAULT 0, ADD COLUMN ForeColorMidday INT NOT NULL DEFAULT 0,
    ADD COLUMN BackColorEvening INT NOT NULL DEFAULT 0, ADD COLUMN ForeColorEvening INT NOT NULL DEFAULT 0,
    ADD COLUMN BackColorNight INT NOT NULL DEFAULT 0, ADD COLUMN ForeColorNight INT NOT NULL DEFAULT 0;
CREATE TABLE FormulaConfigurationDepartment (
    FormulaConfigurationDepartmentId SERIAL PRIMARY KEY,
    DepartmentId INT NOT NULL,
    FormulaConfigurationId INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE DienstplanEintrag ADD COLUMN Status1 INT NOT NULL DEFAULT 0;
-- Staff demand planning: time-span activities, task times and work, cast working times within
-- tasks, count-down steps and kinds, demand times, qualifications' short names and colours.
ALTER TABLE Auff ADD COLUMN IsTimeSpan BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE AuffTyp ADD COLUMN IsCountDownTyp BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE AuffTechAufgabe ADD COLUMN StartOffset REAL NOT NULL DEFAULT 0, ADD COLUMN EndOffset REAL NOT NULL DEFAULT 0,
    ADD COLUMN IntendedDuration INT NOT NULL DEFAULT 0;
ALTER TABLE Besetzung ADD COLUMN StartOffsetMinutes INT NOT NULL DEFAULT 0, ADD COLUMN EndOffsetMinutes INT NOT NULL DEFAULT 0,
    ADD COLUMN AgencyPersNr INT NULL;
ALTER TABLE BesetzungStd ADD COLUMN StartOffset REAL NOT NULL DEFAULT 0, ADD COLUMN EndOffset REAL NOT NULL DEFAULT 0,
    ADD COLUMN Exklusiv BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN IsInactive BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE RepArt ADD COLUMN Kuerzel VARCHAR(20) NULL, ADD COLUMN BackColor INT NOT NULL DEFAULT 0, ADD COLUMN ShowInModul INT NOT NULL DEFAULT 0;
ALTER TABLE BesRepertoire ADD COLUMN Memo VARCHAR(1000) NULL;
ALTER TABLE CountDown ADD COLUMN CountDownArtID INT NOT NULL DEFAULT 0, ADD COLUMN ForAuffTNr INT NULL,
    ADD COLUMN DurationMinutes INT NOT NULL DEFAULT 0, ADD COLUMN BeginnOffsetMinutes INT NOT NULL DEFAULT 0,
    ADD COLUMN AutoCreate BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN Bemerkung TEXT NULL, ADD COLUMN BemerkungTechnik TEXT NULL,
    ADD COLUMN ZrNr INT NULL;
CREATE TABLE CountDownArt (
    CountDownArtID INT PRIMARY KEY,
    Bezeichung VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- ABGruppe.Module stands in its CREATE TABLE.
CREATE TABLE IntervalTask (
    IntervalTaskID SERIAL PRIMARY KEY,
    IntervalName VARCHAR(255) NULL,
    TaskID INT NULL,
    DienstplanArtenID INT NULL,
    IntervalTyp INT NOT NULL DEFAULT 0,
    Interval INT NOT NULL DEFAULT 1,
    IntervalBoundTyp INT NOT NULL DEFAULT 0,
    PlanedStart TIMESTAMP NOT NULL,
    PlaningDuration INT NOT NULL DEFAULT 1,
    EndCondition INT NOT NULL DEFAULT 0,
    EndConditionInt INT NOT NULL DEFAULT 0,
    EndConditionDatetime TIMESTAMP NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE AuffTechAufgabe ADD COLUMN IntervalTaskID INT NULL;
CREATE TABLE PeriodNotes (
    PeriodNotesID SERIAL PRIMARY KEY,
    StartDate TIMESTAMP NOT NULL,
    EndDate TIMESTAMP NOT NULL,
    DepartmentId INT NULL,
    CategoryId INT NULL,
    Note TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE CostUnitWorkingTime (
    CostUnitWorkingTimeId SERIAL PRIMARY KEY,
    DienstplanID INT NOT NULL,
    CostUnitId INT NOT NULL,
    Minutes INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE Zulagen ADD COLUMN IsCostUnitAsignable BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN IsSalaryLevelAssignable BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN IsPercentageAssignable BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE ZulagenDienstplan ADD COLUMN Percentage DOUBLE PRECISION NULL, ADD COLUMN SalaryLevelID INT NULL;
ALTER TABLE DienstplanArtenKopf ADD COLUMN KatNr INT NOT NULL DEFAULT 3;
CREATE SEQUENCE DienstplanArtenKopf_seq OWNED BY DienstplanArtenKopf.DienstplanArtenKopfId;
ALTER TABLE DienstplanArtenKopf ALTER COLUMN DienstplanArtenKopfId SET DEFAULT nextval('DienstplanArtenKopf_seq');
ALTER TABLE Tour ADD COLUMN CostUnitId INT NULL;
CREATE TABLE TourBonus (
    TourBonusID SERIAL PRIMARY KEY,
    TourID INT NOT NULL,
    ZulageID INT NOT NULL,
    DefaultValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE TourContract (
    TourContractID SERIAL PRIMARY KEY,
    TourID INT NOT NULL,
    ContractID INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE ZeitKonten ADD COLUMN TransferValueOnYearClose INT NOT NULL DEFAULT 0, ADD COLUMN TransferSettings TEXT NULL,
    ADD COLUMN IsUsableInAbsenceShift BOOLEAN NOT NULL DEFAULT FALSE;
-- The modules whose views show a formula configuration (Dispo 1 | Perso 4: the duty roster and the staff views).
ALTER TABLE FormulaConfiguration ADD COLUMN Module INT NOT NULL DEFAULT 5;
ALTER TABLE WageType ADD COLUMN Module INT NOT NULL DEFAULT 0;
-- BudgetItem (its Module too) is created by the orders section above.
CREATE TABLE AllocationGroup (
    AllocationGroupId INT PRIMARY KEY,
    AllocationGroupNo VARCHAR(50) NULL,
    AllocationGroupDescription VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Duty roster base rows: the roster's own entry type (0, the work plan that is edited) and the
-- empty shift type (0) whose applying deletes a shift.
INSERT INTO DienstplanEintragArt (DienstplanEintragArtId, Name, IsArbeitsplan) VALUES (0, 'Dienstplan', TRUE);
-- The target plan (1), into which the week closing copies the work plan; the plan/actual report compares the two.
INSERT INTO DienstplanEintragArt (DienstplanEintragArtId, Name, IsArbeitsplan) VALUES (1, 'Sollplan', FALSE);
-- The statuses of roster periods that the week closing finds by their flags: closed (a closed week) and draft (a week opened again).
INSERT INTO DutyRosterPeriodStatus (StatusID, Name, IsClosedStatus, IsDraftStatus) VALUES (1, 'Closed', TRUE, FALSE), (2, 'Draft', FALSE, TRUE);
INSERT INTO AZTypen (AZTNr, Name, KurzBez) VALUES (0, '', '');
-- Chorus, ballet and orchestra (parts 006 and 026): notes on the bonuses of cast entries (the bonus per
-- activity of a collective's planner), qualifications of roles, cast replacements, collectives of departments.
ALTER TABLE CastBonus ADD COLUMN Note VARCHAR(255) NULL;
CREATE TABLE QualificationRole (
    QualificationRoleId SERIAL PRIMARY KEY,
    RoleId INT NOT NULL,
    QualificationId INT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE RolleLeitung ADD COLUMN QualificationId INT NULL;
ALTER TABLE AB ADD COLUMN QualificationCategoryId INT NULL;
CREATE TABLE HistoryCast (
    HistoryCastID SERIAL PRIMARY KEY,
    AuffNr INT NOT NULL,
    RolleId INT NULL,
    PersNr INT NOT NULL,
    ReplacementPersNr INT NULL,
    Datum TIMESTAMP NOT NULL,
    Note VARCHAR(255) NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE CastStatus ADD COLUMN ForeColor INT NULL, ADD COLUMN Sort INT NOT NULL DEFAULT 0;
CREATE TABLE DepartmentCollective (
    DepartmentCollectiveID SERIAL PRIMARY KEY,
    DienstplanArtenID INT NOT NULL,
    PersNr INT NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE DienstplanArten ADD COLUMN ShowEmptyPermanentPosts BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN ShowProductionColor BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE PersContractType ADD COLUMN InfoCode VARCHAR(20) NULL;
ALTER TABLE BesetzungStd ADD COLUMN Note VARCHAR(255) NULL, ADD COLUMN IsLocked BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE Besetzung ADD COLUMN Note VARCHAR(255) NULL, ADD COLUMN IsReplacement BOOLEAN NOT NULL DEFAULT FALSE, ADD COLUMN CastBackColor INT NULL;
ALTER TABLE StatusTyp ADD COLUMN StatusCode VARCHAR(20) NULL;
ALTER TABLE ABGruppe ADD COLUMN CollectivPersNr INT NULL;
ALTER TABLE Zulagen ADD COLUMN DefaultAmount DOUBLE PRECISION NOT NULL DEFAULT 0;
CREATE TABLE ProductionDepartmentInfo (
    ProductionDepartmentInfoId SERIAL PRIMARY KEY,
    Snr INT NOT NULL,
    DienstplanArtenID INT NOT NULL,
    SpzNr INT NULL,
    Note TEXT NULL,
    Note2 TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Part 026: resource types and resources (instruments), the instruments persons own, the share of a full
-- post of a contract type.
CREATE TABLE ResourceType (
    ResourceTypeId SERIAL PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    Category INT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Resource (
    ResourceId SERIAL PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    ResourceTypeId INT NOT NULL REFERENCES ResourceType,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ResourceObject (
    ResourceObjectId SERIAL PRIMARY KEY,
    PersNr INT NOT NULL,
    ResourceId INT NULL,
    Name VARCHAR(255) NULL,
    ValueEstimatedBy VARCHAR(255) NULL,
    ResourceValue DOUBLE PRECISION NULL,
    IsPrivate BOOLEAN NULL,
    IsForOpenAirTheater BOOLEAN NULL,
    IsGuestPerformanceCapable BOOLEAN NULL,
    HasDecreaseInValue BOOLEAN NULL,
    IsAssured BOOLEAN NULL,
    Note TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
ALTER TABLE PersContractType ADD COLUMN WorkPercent DOUBLE PRECISION NOT NULL DEFAULT 100;

-- Budget (part 005): the budget values of price categories (capacity offset, average prices by
-- utilisation, most income), subscriptions (seats and average price), activity details (incomes, visitors, a
-- special seating plan, a note; the history of the actual income), performances (special seats), cost types
-- (per performance, production, visitor or month; cost or income), genres (colours), activity types and a season's productions
-- (capacity offsets, price category); amounts of cost types per performance, the budget calendar and the most
-- income of a season by seating plan and price category; the social charges of contract types; inactive budget amounts; the utilisation offsets of staff cast; the work version of a production (royalty); the fee per performance of an unnamed guest in a role and season.
ALTER TABLE Preise ADD COLUMN CapacityOffset REAL NOT NULL DEFAULT 0, ADD COLUMN Till50 REAL NOT NULL DEFAULT 0,
    ADD COLUMN Till60 REAL NOT NULL DEFAULT 0, ADD COLUMN Till70 REAL NOT NULL DEFAULT 0, ADD COLUMN Till75 REAL NOT NULL DEFAULT 0,
    ADD COLUMN Till80 REAL NOT NULL DEFAULT 0, ADD COLUMN Till85 REAL NOT NULL DEFAULT 0, ADD COLUMN Till90 REAL NOT NULL DEFAULT 0,
    ADD COLUMN Till95 REAL NOT NULL DEFAULT 0, ADD COLUMN Till100 REAL NOT NULL DEFAULT 0,
    ADD COLUMN IncomeMax DOUBLE PRECISION NOT NULL DEFAULT 0, ADD COLUMN IsInactive BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE AboSpz ADD COLUMN Places INT NOT NULL DEFAULT 0, ADD COLUMN AvaragePrice DOUBLE PRECISION NOT NULL DEFAULT 0;
ALTER TABLE AuffDetails ADD COLUMN IncomeActual DOUBLE PRECISION NULL, ADD COLUMN IncomeActualIsTemporary BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN IncomeMax DOUBLE PRECISION NULL, ADD COLUMN IncomeWorstCase DOUBLE PRECISION NULL, ADD COLUMN IncomeBestCase DOUBLE PRECISION NULL,
    ADD COLUMN VisitorsQuota INT NULL, ADD COLUMN VisitorsActual INT NULL, ADD COLUMN BudgetNote TEXT NULL, ADD COLUMN SpecialSeatingPlanId INT NULL;
ALTER TABLE Auff ADD COLUMN SpecialPlaces INT NULL;
ALTER TABLE CostType ADD COLUMN ProPerformance INT NOT NULL DEFAULT 0, ADD COLUMN CostOrIncome INT NOT NULL DEFAULT 0;
ALTER TABLE AuffTyp ADD COLUMN CapacityOffset REAL NOT NULL DEFAULT 0;
ALTER TABLE PersContractType ADD COLUMN Abgaben REAL NOT NULL DEFAULT 0;
ALTER TABLE Budget ADD COLUMN IsInactive BOOLEAN NOT NULL DEFAULT FALSE;
ALTER TABLE PersEmployee ADD COLUMN CapacityOffset DOUBLE PRECISION NOT NULL DEFAULT 0;
ALTER TABLE Stueck ADD COLUMN WorkVersionId INT NULL;
ALTER TABLE Typ ADD COLUMN BackColor INT NOT NULL DEFAULT 0, ADD COLUMN ForeColor INT NOT NULL DEFAULT 0;
ALTER TABLE StueckeSpielzeit ADD COLUMN CapacityOffset INT NOT NULL DEFAULT 0, ADD COLUMN PreisNr INT NULL;
CREATE TABLE AuffDetailsHistory (
    HistoryId SERIAL PRIMARY KEY,
    AuffNr INT NOT NULL,
    FieldName VARCHAR(128) NOT NULL,
    NewValue TEXT NULL,
    ChangeDate TIMESTAMP NOT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE ActivityCost (
    ActivityCostId SERIAL PRIMARY KEY,
    AuffNr INT NOT NULL,
    CostTypeId INT NOT NULL,
    CostValue REAL NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE Kalender (
    KalenderId SERIAL PRIMARY KEY,
    Datum TIMESTAMP NOT NULL,
    Code VARCHAR(50) NULL,
    CapacityOffset DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE SeasonSeatingPlanPriceCategory (
    Id SERIAL PRIMARY KEY,
    SeasonId INT NOT NULL,
    SeatingPlanId INT NOT NULL,
    PreisNr INT NOT NULL,
    IncomeMax DOUBLE PRECISION NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE RoleSeason (
    RoleSeasonId SERIAL PRIMARY KEY,
    Rolleid INT NOT NULL,
    SpzNr INT NOT NULL,
    GuestFee DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);

-- Address lists (part 023's AddressPlanGenerator): a list, its columns and what each column shows.
CREATE TABLE AddressPlan (
    AddressPlanId SERIAL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    Header TEXT NULL,
    Grouping INT NOT NULL DEFAULT 0,
    FilterProductionteam INT NOT NULL DEFAULT 0,
    FilterSex INT NOT NULL DEFAULT 0,
    FilterWithBirthday BOOLEAN NOT NULL DEFAULT FALSE,
    Landscape BOOLEAN NOT NULL DEFAULT FALSE,
    PaperKind INT NOT NULL DEFAULT 0,
    FontFamily VARCHAR(100) NULL,
    FontSize VARCHAR(20) NULL,
    Settings TEXT NULL,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AddressPlanCol (
    AddressPlanColId SERIAL PRIMARY KEY,
    AddressPlanId INT NOT NULL REFERENCES AddressPlan,
    Sort INT NOT NULL DEFAULT 0,
    ColumnCaption VARCHAR(100) NULL,
    Width DOUBLE PRECISION NOT NULL DEFAULT 0,
    FontSize REAL NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
CREATE TABLE AddressDisplay (
    AddressDisplayId SERIAL PRIMARY KEY,
    AddressPlanColId INT NOT NULL REFERENCES AddressPlanCol,
    Sort INT NOT NULL DEFAULT 0,
    Composite VARCHAR(255) NULL,
    ContentPath VARCHAR(255) NULL,
    Pattern VARCHAR(100) NULL,
    FontFamily VARCHAR(100) NULL,
    FontSize SMALLINT NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Role bonuses (008's role bonus page, 006's ctrlRoleBonus): the bonuses a role of a production carries.
CREATE TABLE RoleBonus (
    RoleBonusId SERIAL PRIMARY KEY,
    RoleId INT NOT NULL,
    ZulagenNr INT NOT NULL DEFAULT 0,
    BonusValue DOUBLE PRECISION NOT NULL DEFAULT 0,
    LastModified TIMESTAMP NULL,
    UserModified VARCHAR(128) NULL
);
-- Bonus types (008's DifficultyBonusFormulaInformation): the time account a bonus type is counted in, and a bonus
-- paid as a multiple of the day fee.
ALTER TABLE Zulagen ADD COLUMN ZeitKtoNr INT NULL, ADD COLUMN IsDayFeeMultiplier BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN Multiplier DOUBLE PRECISION NOT NULL DEFAULT 0;
-- The state a new cast entry gets (state 0), which the cast planner shows.
INSERT INTO CastStatus (CastStatusID, Name) VALUES (0, '');
-- The placeholder role (0) that a Dispo contract made without a role (a guest contract independent of a
-- production) is given.
INSERT INTO BesetzungStd (Rolleid, Snr) VALUES (0, 0);
