-- Equip database: tables.
-- Runs on SQL Server and on the stand-in in stubs/SqlServer (batches split on lines holding only GO).
-- Tables of the EF-mapped entities keep the names, keys, types and nullability of the EF store model
-- (003 EquipContext); the EF objects that are views (vbJob, vbJobTask, vbModel, vbPersonnel, vbSparePart,
-- vsCompetenceGroupModel, vsCompetenceGroupTNA, BRINERIA_SparePartJob, BRINERIA_TrainingUserManagement,
-- BRINERIA_UserSummaryForSimple) are in 02_views.sql over the base tables below. TNARecord is only the
-- row shape of the TNA procedures and has no object of its own.

-- EF entity
CREATE TABLE Branch (
    BranchId nvarchar(128) NOT NULL PRIMARY KEY,
    BranchCode nvarchar(max) NULL,
    BranchShortName nvarchar(max) NULL,
    BranchLongName nvarchar(max) NULL,
    BranchDescription nvarchar(max) NULL,
    BranchNotes nvarchar(max) NULL,
    BranchIssueDate datetime NULL,
    BranchVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    ParentId nvarchar(max) NULL,
    ManagerId nvarchar(max) NULL,
    DeputyId nvarchar(max) NULL,
    TeamId nvarchar(max) NULL,
    BranchTypeId nvarchar(max) NULL,
    OrganisationId nvarchar(max) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL,
    Path nvarchar(max) NULL,
    PathName nvarchar(max) NULL,
    AnnonymousLogin bit NULL,
    CostCentreId nvarchar(max) NULL,
    CostCode nvarchar(max) NULL,
    BudgetId nvarchar(max) NULL,
    TrainingAdmin1Id nvarchar(max) NULL,
    TrainingAdmin2Id nvarchar(max) NULL,
    TrainingAdmin3Id nvarchar(max) NULL,
    TrainingAdmin4Id nvarchar(max) NULL,
    TrainingAdmin5Id nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE BRINERIA_CustomControl (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ExplorerViewId int NOT NULL,
    IP2StaticDataId int NULL,
    ExplorerLookupId int NULL,
    MappingName nvarchar(max) NULL,
    DataTable nvarchar(max) NULL,
    PrimaryKey nvarchar(max) NULL,
    DisplayName nvarchar(max) NULL,
    UpdateForeignKey nvarchar(max) NULL
)
GO

-- EF entity MicrositeSetting: one row per microsite and setting name (MicrositeSettingsService), so no single-column key or identity
CREATE TABLE BRINERIA_MicrositeSettings (
    MicrositeId int NOT NULL,
    SettingName nvarchar(max) NULL,
    SettingValue nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE BRINERIA_PersonnelCompetenceFlexibleFramework (
    PersonnelId nvarchar(128) NOT NULL,
    ModelId nvarchar(128) NOT NULL,
    GenericText1 nvarchar(max) NULL,
    GenericText2 nvarchar(max) NULL,
    GenericText3 nvarchar(max) NULL,
    GenericText4 nvarchar(max) NULL,
    PRIMARY KEY (PersonnelId, ModelId)
)
GO

-- EF entity
CREATE TABLE BRINERIA_SimpleTrainingModelDocument (
    ModelId nvarchar(128) NOT NULL PRIMARY KEY,
    TrainingDocumentLink nvarchar(max) NULL,
    AssessmentDocumentLink nvarchar(max) NULL,
    AdditonalDocumentLink nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE BRINERIA_TrainingPasswordResetRequest (
    RequestId nvarchar(128) NOT NULL PRIMARY KEY,
    RequestDate datetime NULL,
    PersonnelId nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE BRINERIA_TrainingUser (
    TrainingUserId nvarchar(128) NOT NULL PRIMARY KEY,
    PersonnelId nvarchar(max) NULL,
    UserPassword nvarchar(max) NULL,
    PasswordSalt nvarchar(max) NULL,
    PasswordValidUntil datetime NULL,
    InActive bit NULL
)
GO

-- EF entity
CREATE TABLE BRINERIACompetenceGroupManagers (
    CompetenceGroupManagerId nvarchar(128) NOT NULL PRIMARY KEY,
    CompetenceGroupId nvarchar(max) NULL,
    PersonnelId nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE Budget (
    BudgetId nvarchar(128) NOT NULL PRIMARY KEY,
    BudgetCode nvarchar(max) NULL,
    BudgetShortName nvarchar(max) NULL,
    BudgetLongName nvarchar(max) NULL,
    BudgetDescription nvarchar(max) NULL,
    BudgetNotes nvarchar(max) NULL,
    BudgetIssueDate datetime NULL,
    BudgetVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    TeamId nvarchar(max) NULL,
    BudgetHolderId nvarchar(max) NULL,
    ParentId nvarchar(max) NULL,
    Amount decimal(18,2) NULL,
    AmountSpent decimal(18,2) NULL,
    BudgetStatusId nvarchar(max) NULL,
    BaseChargeInvoiceLineTypeId nvarchar(max) NULL,
    LabourChargeInvoiceLineTypeId nvarchar(max) NULL,
    PartsChargeInvoiceLineTypeId nvarchar(max) NULL,
    TravelChargeInvoiceLineTypeId nvarchar(max) NULL,
    MiscChargeInvoiceLineTypeId nvarchar(max) NULL,
    InvoicePrefix1 nvarchar(max) NULL,
    InvoicePrefix2 nvarchar(max) NULL,
    BudgetTypeId nvarchar(max) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL,
    Path nvarchar(max) NULL,
    PathName nvarchar(max) NULL,
    LastCode bigint NULL,
    CustomerId nvarchar(max) NULL,
    JobChargeInvoiceLineTypeId nvarchar(max) NULL,
    SiteId nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE CompetenceGroup (
    CompetenceGroupId nvarchar(128) NOT NULL PRIMARY KEY,
    CompetenceGroupCode nvarchar(max) NULL,
    CompetenceGroupShortName nvarchar(max) NULL,
    CompetenceGroupDescription nvarchar(max) NULL,
    CompetenceGroupNotes nvarchar(max) NULL,
    Validity int NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    TrainingId nvarchar(max) NULL,
    Inactive bit NULL,
    LocationId nvarchar(max) NULL,
    AutoAddLocation bit NULL,
    AutoDeleteLocation bit NULL,
    ResponsibleId nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE CompetenceGroupModel (
    CompetenceGroupModelId nvarchar(128) NOT NULL PRIMARY KEY,
    CompetenceGroupId nvarchar(max) NULL,
    ModelId nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE CompetenceGroupPersonnel (
    CompetenceGroupPersonnelId nvarchar(128) NOT NULL PRIMARY KEY,
    CompetenceGroupId nvarchar(max) NULL,
    PersonnelId nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE CompetenceGroupTNA (
    CompetenceGroupTNAId nvarchar(50) NOT NULL PRIMARY KEY,
    CompetenceGroupId nvarchar(50) NULL,
    PersonnelId nvarchar(50) NULL,
    ModelId nvarchar(50) NULL,
    AuthorisedUser bit NULL,
    EffectiveDate datetime NULL,
    Competent bit NULL,
    SelfCertified bit NULL,
    Trained bit NULL,
    TrainingDate datetime NULL,
    TrainerId nvarchar(50) NULL,
    RefresherTrainingDate datetime NULL,
    CertificationDate datetime NULL,
    AssessmentDate datetime NULL,
    AssessorId nvarchar(50) NULL,
    Inactive bit NULL,
    RequiredCompetenceTypeId nvarchar(50) NULL,
    AttainedCompetenceTypeId nvarchar(50) NULL,
    PersonnelCompetenceStatusId nvarchar(50) NULL,
    VerificationDate datetime NULL,
    AlternativeReviewDate datetime NULL,
    ModificationDate datetime NULL
)
GO

-- EF entity
CREATE TABLE CompetenceType (
    CompetenceTypeId nvarchar(128) NOT NULL PRIMARY KEY,
    CompetenceTypeCode nvarchar(max) NULL,
    CompetenceTypeShortName nvarchar(max) NULL,
    CompetenceTypeLongName nvarchar(max) NULL,
    CompetenceTypeDescription nvarchar(max) NULL,
    CompetenceTypeNotes nvarchar(max) NULL,
    CompetenceTypeIssueDate datetime NULL,
    CompetenceTypeVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL,
    CompetenceTypeClassId nvarchar(max) NULL
)
GO

-- EF entity (plus columns the SQL of the site reads)
CREATE TABLE Equipment (
    EquipmentID nvarchar(128) NOT NULL PRIMARY KEY,
    EquipmentCode nvarchar(max) NULL,
    AssetNo nvarchar(50) NULL,
    SerialNo nvarchar(50) NULL,
    ConfigNo nvarchar(50) NULL,
    EquipmentDescription nvarchar(max) NULL,
    EquipmentNotes nvarchar(max) NULL,
    ModelId nvarchar(50) NULL,
    BrandId nvarchar(50) NULL,
    CategoryId nvarchar(50) NULL,
    EquipmentStatusId nvarchar(50) NULL,
    RiskLevelId nvarchar(50) NULL,
    RBMLikelihood int NULL,
    RBMConsequence int NULL,
    SiteId nvarchar(50) NULL,
    LocationId nvarchar(50) NULL,
    OrganisationId nvarchar(50) NULL,
    BranchId nvarchar(50) NULL,
    SupportLevelId nvarchar(50) NULL,
    JobPriorityId nvarchar(50) NULL,
    TeamId nvarchar(50) NULL,
    TechnicianId nvarchar(50) NULL,
    BudgetId nvarchar(50) NULL,
    CustomerId nvarchar(50) NULL,
    SupplierId nvarchar(50) NULL,
    PatientId nvarchar(50) NULL,
    JobId nvarchar(50) NULL,
    PurchaseDate datetime NULL,
    PurchasePrice money NULL,
    PurchasePriceVAT float NULL,
    InstallationDate datetime NULL,
    WarrantyEndsDate datetime NULL,
    LastSeenDate datetime NULL,
    ReplacementDate datetime NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE ExplorerDocument (
    DocumentId nvarchar(128) NOT NULL PRIMARY KEY,
    DocumentCode nvarchar(max) NULL,
    DocumentShortName nvarchar(max) NULL,
    DocumentLongName nvarchar(max) NULL,
    DocumentDescription nvarchar(max) NULL,
    DocumentNotes nvarchar(max) NULL,
    DocumentIssueDate datetime NULL,
    DocumentVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Author nvarchar(max) NULL,
    DocumentPath nvarchar(max) NULL,
    DocumentTypeId nvarchar(max) NULL,
    DocumentClassId nvarchar(max) NULL,
    DocumentLocation nvarchar(max) NULL,
    ControlledDocument bit NOT NULL,
    IsWebDocument bit NULL,
    LocationId nvarchar(max) NULL,
    Inactive bit NULL,
    IsWebSite bit NULL,
    DocumentData varbinary(max) NULL,
    DocumentFileExtension nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE ExplorerDocumentLink (
    DocumentLinkId nvarchar(128) NOT NULL PRIMARY KEY,
    DocumentId nvarchar(max) NULL,
    EntityId nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    EntityTypeId int NULL
)
GO

-- EF entity
CREATE TABLE ExplorerFilter (
    ExplorerFilterId nvarchar(128) NOT NULL PRIMARY KEY,
    ExplorerFilterName nvarchar(max) NULL,
    ExplorerFilterDescription nvarchar(max) NULL,
    Shared bit NOT NULL,
    UserId nvarchar(max) NULL,
    ViewId int NOT NULL,
    Filter nvarchar(max) NULL,
    FilterType int NOT NULL,
    OutlookFieldName nvarchar(max) NULL,
    OutlookComparator nvarchar(max) NULL,
    [Default] bit NULL
)
GO

-- EF entity
CREATE TABLE ExplorerGridColumn (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ViewId int NOT NULL,
    Ordinal int NOT NULL,
    ColumnHeading nvarchar(max) NULL,
    XMLName nvarchar(max) NULL,
    CanEdit bit NULL,
    Hide bit NULL,
    Lookup int NULL,
    RawName nvarchar(max) NULL,
    IsPK bit NULL,
    IsRights bit NULL,
    IsCode bit NULL,
    IsName bit NULL,
    DataType int NULL,
    DataTypeLength int NULL
)
GO

-- EF entity
CREATE TABLE ExplorerQFView (
    ExplorerQFViewID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SearchIn nvarchar(max) NULL,
    ViewId int NOT NULL,
    Ordinal int NOT NULL,
    Criteria nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE [Group] (
    GroupId nvarchar(128) NOT NULL PRIMARY KEY,
    GroupCode nvarchar(max) NULL,
    GroupShortName nvarchar(max) NULL,
    GroupLongName nvarchar(max) NULL,
    GroupDescription nvarchar(max) NULL,
    GroupNotes nvarchar(max) NULL,
    GroupIssueDate datetime NULL,
    GroupVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    DefaultSparePartLocationId nvarchar(max) NULL,
    TeamId nvarchar(max) NULL,
    BRINERIACanSeeJobs bit NULL,
    BRINERIACanSeeAssets bit NULL,
    BRINERIACanAddJob bit NULL,
    BRINERIACanAddAsset bit NULL,
    BRINERIACanEditJob bit NULL,
    BRINERIACanEditAsset bit NULL,
    BRINERIAJobFilter nvarchar(max) NULL,
    BRINERIAAssetFilter nvarchar(max) NULL,
    BRINERIAJobColumnList nvarchar(max) NULL,
    BRINERIAAssetColumnList nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE IP2Option (
    OptionId nvarchar(128) NOT NULL PRIMARY KEY,
    OptionName nvarchar(max) NULL,
    StringValue nvarchar(max) NULL,
    NumericValue float NULL,
    BoolValue bit NULL,
    DateValue datetime NULL
)
GO

-- EF entity
CREATE TABLE Location (
    LocationId nvarchar(50) NOT NULL PRIMARY KEY,
    LocationCode nvarchar(50) NULL,
    LocationShortName nvarchar(255) NULL,
    LocationLongName ntext NULL,
    LocationDescription ntext NULL,
    LocationNotes ntext NULL,
    LocationIssueDate smalldatetime NULL,
    LocationVersion nvarchar(50) NULL,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(50) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    SiteId nvarchar(50) NULL,
    ParentId nvarchar(50) NULL,
    Path ntext NULL,
    PathName ntext NULL,
    Address ntext NULL,
    PostCode nvarchar(50) NULL,
    CountryId nvarchar(50) NULL,
    URL nvarchar(255) NULL,
    EMail nvarchar(255) NULL,
    Tel1 nvarchar(50) NULL,
    Extn1 nvarchar(20) NULL,
    Tel2 nvarchar(50) NULL,
    Extn2 nvarchar(20) NULL,
    Fax nvarchar(50) NULL,
    Mobile1 nvarchar(50) NULL,
    Mobile2 nvarchar(50) NULL,
    Bleep nvarchar(50) NULL,
    ContactId nvarchar(50) NULL,
    BranchId nvarchar(50) NULL,
    LocationTypeId nvarchar(50) NULL,
    TeamId nvarchar(50) NULL,
    DefaultSparePartLocationId nvarchar(50) NULL,
    CustomerId nvarchar(50) NULL,
    Area float NULL,
    RoomNo nvarchar(50) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL,
    MaintenanceWeek int NULL,
    LastAuditDate datetime NULL,
    AnnonymousLogin bit NULL,
    PriorityResponse_High float NULL,
    PriorityResponse_Medium float NULL,
    PriorityResponse_Low float NULL,
    PriorityTurnaround_High float NULL,
    PriorityTurnaround_Medium float NULL,
    PriorityTurnaround_Low float NULL,
    Monday bit NULL,
    MondayStart datetime NULL,
    MondayEnd datetime NULL,
    Tuesday bit NULL,
    TuesdayStart datetime NULL,
    TuesdayEnd datetime NULL,
    Wednesday bit NULL,
    WednesdayStart datetime NULL,
    WednesdayEnd datetime NULL,
    Thursday bit NULL,
    ThursdayStart datetime NULL,
    ThursdayEnd datetime NULL,
    Friday bit NULL,
    FridayStart datetime NULL,
    FridayEnd datetime NULL,
    Saturday bit NULL,
    SaturdayStart datetime NULL,
    SaturdayEnd datetime NULL,
    Sunday bit NULL,
    SundayStart datetime NULL,
    SundayEnd datetime NULL,
    Holidays bit NULL,
    HolidayStart datetime NULL,
    HolidayEnd datetime NULL,
    AutoManageLoans bit NULL,
    PPMScheduleId nvarchar(50) NULL,
    SynchWithRFID bit NULL,
    SynchWithMobileDevice bit NULL,
    BudgetId nvarchar(50) NULL,
    GS1_GLN nvarchar(13) NULL,
    TrainingAdmin1Id nvarchar(max) NULL,
    TrainingAdmin2Id nvarchar(max) NULL,
    TrainingAdmin3Id nvarchar(max) NULL,
    TrainingAdmin4Id nvarchar(max) NULL,
    TrainingAdmin5Id nvarchar(max) NULL
)
GO

-- EF entity
CREATE TABLE Model (
    ModelId nvarchar(50) NOT NULL PRIMARY KEY,
    ModelCode nvarchar(50) NULL,
    ModelShortName nvarchar(255) NULL,
    ModelLongName ntext NULL,
    ModelDescription ntext NULL,
    ModelNotes ntext NULL,
    ModelIssueDate smalldatetime NULL,
    ModelVersion nvarchar(50) NULL,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(50) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    CategoryId nvarchar(50) NULL,
    BrandId nvarchar(50) NULL,
    ParentId nvarchar(50) NULL,
    Path ntext NULL,
    PathName ntext NULL,
    CENumber nvarchar(50) NULL,
    CEMarked bit NULL,
    Life int NULL,
    Accessories ntext NULL,
    ListPrice money NULL,
    ListPriceDate smalldatetime NULL,
    DepreciationPeriod int NULL,
    Image ntext NULL,
    ImageMode int NULL,
    LifecycleCost money NULL,
    AnnualMaintenanceCost money NULL,
    LeadTime int NULL,
    TeamId nvarchar(50) NULL,
    ProtectionTypeId nvarchar(50) NULL,
    ElectricalClassId nvarchar(50) NULL,
    PPQId nvarchar(50) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    ReplacementCost money NULL,
    Inactive bit NULL,
    EndOfLife datetime NULL,
    Picture ntext NULL,
    PictureMode int NULL,
    DecontamActionId nvarchar(50) NULL,
    WarrantyPeriod int NULL,
    PPM bit NULL,
    MajorServiceTime float NULL,
    MinorServiceTime float NULL,
    HasBattery bit NULL,
    PPMTemplateId nvarchar(50) NULL,
    ServiceIntervalMonths int NULL,
    RiskLevelId nvarchar(50) NULL,
    ExpenditureType int NULL,
    SinglePatientUse bit NULL,
    TechnologyId nvarchar(50) NULL,
    SynchWithRFID bit NULL,
    OtherServiceTime float NULL,
    DeviceAdminGroupId nvarchar(50) NULL,
    PPMFixedPrice money NULL,
    PPMFixedPriceVAT float NULL,
    TrainingRiskId nvarchar(50) NULL,
    FullyCompPPMFixedPrice money NULL,
    FullyCompPPMFixedPriceVAT float NULL,
    TrainingValidityMonths int NULL,
    RBMLikelihood int NULL,
    RBMConsequence int NULL,
    Picture2 ntext NULL,
    PictureMode2 int NULL,
    PatientData bit NULL,
    IsTestEquipment bit NULL,
    PreferredPPMScheduleId nvarchar(50) NULL,
    GTIN nvarchar(50) NULL,
    CatalogueNo nvarchar(50) NULL
)
GO

-- EF entity (plus columns the SQL of the site reads)
CREATE TABLE Organisation (
    OrganisationID nvarchar(128) NOT NULL PRIMARY KEY,
    OrganisationCode nvarchar(max) NULL,
    OrganisationShortName nvarchar(max) NULL,
    Inactive bit NULL,
    Tel1 nvarchar(50) NULL
)
GO

-- EF entity (plus columns the SQL of the site reads)
CREATE TABLE Personnel (
    PersonnelId nvarchar(128) NOT NULL PRIMARY KEY,
    PersonnelCode nvarchar(max) NULL,
    PersonnelShortName nvarchar(max) NULL,
    FirstName nvarchar(max) NULL,
    LastName nvarchar(max) NULL,
    DomainLogin nvarchar(max) NULL,
    TrainingManagerId nvarchar(max) NULL,
    Inactive bit NULL,
    EMail nvarchar(max) NULL,
    SiteId nvarchar(max) NULL,
    LocationId nvarchar(max) NULL,
    Payroll nvarchar(max) NULL,
    SalutationId nvarchar(50) NULL,
    MiddleName nvarchar(255) NULL,
    PersonnelLongName nvarchar(max) NULL,
    PersonnelDescription nvarchar(max) NULL,
    PersonnelNotes nvarchar(max) NULL,
    PersonnelTypeId nvarchar(50) NULL,
    OrganisationId nvarchar(50) NULL,
    BranchId nvarchar(50) NULL,
    TeamId nvarchar(50) NULL,
    ManagerId nvarchar(50) NULL,
    StaffGradeId nvarchar(50) NULL,
    Tel1 nvarchar(50) NULL,
    Extn1 nvarchar(20) NULL,
    Mobile1 nvarchar(50) NULL,
    IsStaff bit NULL,
    IsProfessional bit NULL,
    IsTrainer bit NULL,
    IsEngineer bit NULL,
    MaternityLeave bit NULL,
    LongTermLeave bit NULL,
    LabourCost money NULL,
    StartDate datetime NULL,
    LeavingDate datetime NULL,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(50) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL
)
GO

-- EF entity
CREATE TABLE PersonnelCompetenceStatus (
    PersonnelCompetenceStatusId nvarchar(128) NOT NULL PRIMARY KEY,
    PersonnelCompetenceStatusCode nvarchar(max) NULL,
    PersonnelCompetenceStatusShortName nvarchar(max) NULL,
    PersonnelCompetenceStatusLongName nvarchar(max) NULL,
    PersonnelCompetenceStatusDescription nvarchar(max) NULL,
    PersonnelCompetenceStatusNotes nvarchar(max) NULL,
    PersonnelCompetenceStatusIssueDate datetime NULL,
    PersonnelCompetenceStatusVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    PersonnelCompetenceStatusClassId nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE RiskLevelClass (
    RiskLevelClassId nvarchar(128) NOT NULL PRIMARY KEY,
    RiskLevelClassCode nvarchar(max) NULL,
    RiskLevelClassShortName nvarchar(max) NULL
)
GO

-- EF entity (plus columns the SQL of the site reads)
CREATE TABLE Site (
    SiteID nvarchar(128) NOT NULL PRIMARY KEY,
    SiteCode nvarchar(max) NULL,
    SiteShortName nvarchar(max) NULL,
    Inactive bit NULL,
    OrganisationId nvarchar(50) NULL,
    Address nvarchar(max) NULL,
    Tel1 nvarchar(50) NULL,
    AnnonymousLogin bit NULL,
    CreationDate datetime NULL
)
GO

-- EF entity
CREATE TABLE SparePartJobStatus (
    SparePartJobStatusId nvarchar(128) NOT NULL PRIMARY KEY,
    SparePartJobStatusCode nvarchar(max) NULL,
    SparePartJobStatusShortName nvarchar(max) NULL,
    SparePartJobStatusLongName nvarchar(max) NULL,
    SparePartJobStatusDescription nvarchar(max) NULL,
    SparePartJobStatusNotes nvarchar(max) NULL,
    SparePartJobStatusIssueDate datetime NULL,
    SparePartJobStatusVersion nvarchar(max) NULL,
    OwnerId nvarchar(max) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    SparePartJobStatusClassId nvarchar(max) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    Inactive bit NULL
)
GO

-- EF entity
CREATE TABLE SparePartLocation (
    SparePartLocationId nvarchar(128) NOT NULL PRIMARY KEY,
    FixedKey nvarchar(max) NULL,
    SparePartLocationCode nvarchar(max) NULL,
    SparePartLocationShortName nvarchar(max) NULL,
    SparePartId nvarchar(max) NULL,
    LocationId nvarchar(max) NULL,
    Stock int NULL,
    MinStock int NULL,
    ReorderStockLevel int NULL,
    LastChecked datetime NULL,
    LastCheckedById nvarchar(max) NULL,
    TeamId nvarchar(max) NULL,
    CreationDate datetime NULL,
    ModificationDate datetime NULL,
    ExpiryDate datetime NULL,
    Inactive bit NULL,
    CostCentreId nvarchar(max) NULL,
    SerialNo nvarchar(max) NULL,
    EffectivePrice decimal(18,2) NULL,
    EffectivePriceVat float NULL
)
GO

-- EF entity
CREATE TABLE [User] (
    UserId nvarchar(50) NOT NULL PRIMARY KEY,
    UserCode nvarchar(50) NULL,
    UserShortName nvarchar(255) NULL,
    UserLongName ntext NULL,
    UserDescription ntext NULL,
    UserNotes ntext NULL,
    UserIssueDate smalldatetime NULL,
    UserVersion nvarchar(50) NULL,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(max) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    LoginName nvarchar(15) NULL,
    Password nvarchar(15) NULL,
    UserGroupId nvarchar(max) NULL,
    IsUserAdmin bit NULL,
    PersonnelId nvarchar(128) NULL,
    Inactive bit NULL,
    QATKeys ntext NULL,
    CanCheckIn bit NULL,
    CanCheckOut bit NULL,
    IsRoleManager bit NULL,
    IsAuditViewer bit NULL,
    CanReOpenJobs bit NULL,
    CanDecommission bit NULL,
    IsEmailEditor bit NULL,
    IsChecklistManager bit NULL
)
GO

-- EF entity
CREATE TABLE UserGrouplk (
    UserId nvarchar(50) NOT NULL PRIMARY KEY,
    GroupId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE Brand (
    BrandId nvarchar(50) NOT NULL PRIMARY KEY,
    BrandCode nvarchar(50) NULL,
    BrandShortName nvarchar(255) NULL,
    BrandDescription nvarchar(max) NULL,
    Inactive bit NULL,
    Tel1 nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE Category (
    CategoryId nvarchar(50) NOT NULL PRIMARY KEY,
    CategoryCode nvarchar(50) NULL,
    CategoryShortName nvarchar(255) NULL,
    CategoryDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE EquipmentStatus (
    EquipmentStatusId nvarchar(50) NOT NULL PRIMARY KEY,
    EquipmentStatusCode nvarchar(50) NULL,
    EquipmentStatusShortName nvarchar(255) NULL,
    EquipmentStatusDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE RiskLevel (
    RiskLevelId nvarchar(50) NOT NULL PRIMARY KEY,
    RiskLevelCode nvarchar(50) NULL,
    RiskLevelShortName nvarchar(255) NULL,
    RiskLevelDescription nvarchar(max) NULL,
    Inactive bit NULL,
    RiskLevelClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE SupportLevel (
    SupportLevelId nvarchar(50) NOT NULL PRIMARY KEY,
    SupportLevelCode nvarchar(50) NULL,
    SupportLevelShortName nvarchar(255) NULL,
    SupportLevelDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE Team (
    TeamId nvarchar(50) NOT NULL PRIMARY KEY,
    TeamCode nvarchar(50) NULL,
    TeamShortName nvarchar(255) NULL,
    TeamDescription nvarchar(max) NULL,
    Inactive bit NULL,
    Tel1 nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE JobStatusClass (
    JobStatusClassId nvarchar(50) NOT NULL PRIMARY KEY,
    JobStatusClassCode nvarchar(50) NULL,
    JobStatusClassShortName nvarchar(255) NULL,
    JobStatusClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE JobStatus (
    JobStatusId nvarchar(50) NOT NULL PRIMARY KEY,
    JobStatusCode nvarchar(50) NULL,
    JobStatusShortName nvarchar(255) NULL,
    JobStatusDescription nvarchar(max) NULL,
    Inactive bit NULL,
    JobStatusClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE JobTypeClass (
    JobTypeClassId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTypeClassCode nvarchar(50) NULL,
    JobTypeClassShortName nvarchar(255) NULL,
    JobTypeClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE JobType (
    JobTypeId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTypeCode nvarchar(50) NULL,
    JobTypeShortName nvarchar(255) NULL,
    JobTypeDescription nvarchar(max) NULL,
    Inactive bit NULL,
    JobTypeClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE JobPriorityClass (
    JobPriorityClassId nvarchar(50) NOT NULL PRIMARY KEY,
    JobPriorityClassCode nvarchar(50) NULL,
    JobPriorityClassShortName nvarchar(255) NULL,
    JobPriorityClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE JobPriority (
    JobPriorityId nvarchar(50) NOT NULL PRIMARY KEY,
    JobPriorityCode nvarchar(50) NULL,
    JobPriorityShortName nvarchar(255) NULL,
    JobPriorityDescription nvarchar(max) NULL,
    Inactive bit NULL,
    JobPriorityClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE JobTaskStatusClass (
    JobTaskStatusClassId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTaskStatusClassCode nvarchar(50) NULL,
    JobTaskStatusClassShortName nvarchar(255) NULL,
    JobTaskStatusClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE JobTaskStatus (
    JobTaskStatusId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTaskStatusCode nvarchar(50) NULL,
    JobTaskStatusShortName nvarchar(255) NULL,
    JobTaskStatusDescription nvarchar(max) NULL,
    Inactive bit NULL,
    JobTaskStatusClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE JobTaskTypeClass (
    JobTaskTypeClassId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTaskTypeClassCode nvarchar(50) NULL,
    JobTaskTypeClassShortName nvarchar(255) NULL,
    JobTaskTypeClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE JobTaskType (
    JobTaskTypeId nvarchar(50) NOT NULL PRIMARY KEY,
    JobTaskTypeCode nvarchar(50) NULL,
    JobTaskTypeShortName nvarchar(255) NULL,
    JobTaskTypeDescription nvarchar(max) NULL,
    Inactive bit NULL,
    JobTaskTypeClassId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE FaultType (
    FaultTypeId nvarchar(50) NOT NULL PRIMARY KEY,
    FaultTypeCode nvarchar(50) NULL,
    FaultTypeShortName nvarchar(255) NULL,
    FaultTypeDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE FaultCause (
    FaultCauseId nvarchar(50) NOT NULL PRIMARY KEY,
    FaultCauseCode nvarchar(50) NULL,
    FaultCauseShortName nvarchar(255) NULL,
    FaultCauseDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE PPMSchedule (
    PPMScheduleId nvarchar(50) NOT NULL PRIMARY KEY,
    PPMScheduleCode nvarchar(50) NULL,
    PPMScheduleShortName nvarchar(255) NULL,
    PPMScheduleDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE Supplier (
    SupplierId nvarchar(50) NOT NULL PRIMARY KEY,
    SupplierCode nvarchar(50) NULL,
    SupplierShortName nvarchar(255) NULL,
    SupplierDescription nvarchar(max) NULL,
    Inactive bit NULL,
    SupplierCode2 nvarchar(50) NULL,
    Tel1 nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE Customer (
    CustomerId nvarchar(50) NOT NULL PRIMARY KEY,
    CustomerCode nvarchar(50) NULL,
    CustomerShortName nvarchar(255) NULL,
    CustomerDescription nvarchar(max) NULL,
    Inactive bit NULL,
    Tel1 nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE DocumentType (
    DocumentTypeId nvarchar(50) NOT NULL PRIMARY KEY,
    DocumentTypeCode nvarchar(50) NULL,
    DocumentTypeShortName nvarchar(255) NULL,
    DocumentTypeDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE DocumentClass (
    DocumentClassId nvarchar(50) NOT NULL PRIMARY KEY,
    DocumentClassCode nvarchar(50) NULL,
    DocumentClassShortName nvarchar(255) NULL,
    DocumentClassDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE SparePartCategory (
    SparePartCategoryId nvarchar(50) NOT NULL PRIMARY KEY,
    SparePartCategoryCode nvarchar(50) NULL,
    SparePartCategoryShortName nvarchar(255) NULL,
    SparePartCategoryDescription nvarchar(max) NULL,
    Inactive bit NULL,
    ParentId nvarchar(50) NULL
)
GO

-- lookup
CREATE TABLE Salutation (
    SalutationId nvarchar(50) NOT NULL PRIMARY KEY,
    SalutationCode nvarchar(50) NULL,
    SalutationShortName nvarchar(255) NULL,
    SalutationDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE PersonnelType (
    PersonnelTypeId nvarchar(50) NOT NULL PRIMARY KEY,
    PersonnelTypeCode nvarchar(50) NULL,
    PersonnelTypeShortName nvarchar(255) NULL,
    PersonnelTypeDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- lookup
CREATE TABLE StaffGrade (
    StaffGradeId nvarchar(50) NOT NULL PRIMARY KEY,
    StaffGradeCode nvarchar(50) NULL,
    StaffGradeShortName nvarchar(255) NULL,
    StaffGradeDescription nvarchar(max) NULL,
    Inactive bit NULL
)
GO

-- jobs (base table of vbJob, vbJobWeb; the job detail page writes to it)
CREATE TABLE Job (
    JobId nvarchar(50) NOT NULL PRIMARY KEY,
    VisualInspection bit NOT NULL DEFAULT 0,
    EST bit NOT NULL DEFAULT 0,
    Calibration bit NOT NULL DEFAULT 0,
    FunctionalCheck bit NOT NULL DEFAULT 0,
    EquipmentUnavailable bit NOT NULL DEFAULT 0,
    Callout bit NOT NULL DEFAULT 0,
    PPMCarriedOut bit NOT NULL DEFAULT 0,
    XCharged bit NOT NULL DEFAULT 0,
    Invoiced bit NOT NULL DEFAULT 0,
    Billable bit NOT NULL DEFAULT 0,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(50) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    JobCode nvarchar(50) NULL,
    JobStatusId nvarchar(50) NULL,
    JobPriorityId nvarchar(50) NULL,
    JobTypeId nvarchar(50) NULL,
    EquipmentId nvarchar(50) NULL,
    SupportLevelId nvarchar(50) NULL,
    CreationDate datetime NULL,
    CallDate datetime NULL,
    TakenById nvarchar(50) NULL,
    Caller nvarchar(255) NULL,
    CallerTel nvarchar(50) NULL,
    CallerEMail nvarchar(255) NULL,
    CallerRef nvarchar(50) NULL,
    DecontamCertNo nvarchar(50) NULL,
    CallerContactId nvarchar(50) NULL,
    CallerSiteId nvarchar(50) NULL,
    CallerLocationId nvarchar(50) NULL,
    CallerOrganisationId nvarchar(50) NULL,
    CallerBranchId nvarchar(50) NULL,
    TechContactId nvarchar(50) NULL,
    TeamId nvarchar(50) NULL,
    ReportedFault ntext NULL,
    WorkDone ntext NULL,
    FaultFound ntext NULL,
    AssetCondition ntext NULL,
    PlannedDate datetime NULL,
    ResponseDate datetime NULL,
    PossessionDate datetime NULL,
    WorkStartDate datetime NULL,
    WorkEndDate datetime NULL,
    ClosedDate datetime NULL,
    ReturnToCallerDate datetime NULL,
    WarrantyEndDate datetime NULL,
    TechnicianId nvarchar(50) NULL,
    TechnicianHours float NULL,
    AssistantId nvarchar(50) NULL,
    AssistantHours float NULL,
    SupervisorId nvarchar(50) NULL,
    SupervisionHours float NULL,
    OvertimeHours float NULL,
    PPMScheduleId nvarchar(50) NULL,
    MeterReading nvarchar(50) NULL,
    FaultTypeId nvarchar(50) NULL,
    FaultCauseId nvarchar(50) NULL,
    TechnicianRate money NULL,
    TechnicianRateVAT float NULL,
    TechnicianCost money NULL,
    TechnicianCostVAT float NULL,
    AssistantRate money NULL,
    AssistantRateVAT float NULL,
    AssistantCost money NULL,
    AssistantCostVAT float NULL,
    SupervisorRate money NULL,
    SupervisorRateVAT float NULL,
    SupervisorCost money NULL,
    SupervisorCostVAT float NULL,
    TaskCost money NULL,
    TaskCostVAT float NULL,
    AdditionalLabourCost money NULL,
    AdditionalLabourCostVAT float NULL,
    TotalLabourCost money NULL,
    TotalLabourCostVAT float NULL,
    PartsCost money NULL,
    PartsCostVAT float NULL,
    MiscellaneousCost money NULL,
    MiscellaneousCostVAT float NULL,
    MiscellaneousCostNotes ntext NULL,
    TotalTravelCost money NULL,
    TotalTravelCostVAT float NULL,
    FixedTravelCost money NULL,
    FixedTravelCostVAT float NULL,
    Mileage float NULL,
    VehicleCode nvarchar(50) NULL,
    MileageRate money NULL,
    MileageRateVAT float NULL,
    MileageCost money NULL,
    MileageCostVAT float NULL,
    TravelHours float NULL,
    HourlyTravelRate money NULL,
    HourlyTravelRateVAT float NULL,
    HourlyTravelCost money NULL,
    HourlyTravelCostVAT float NULL,
    TotalJobCost money NULL,
    TotalJobCostVAT float NULL,
    OEMJobSheetNo nvarchar(50) NULL,
    ContractId nvarchar(50) NULL,
    ContractorId nvarchar(50) NULL,
    ApprovedBy nvarchar(255) NULL,
    QuotationNo nvarchar(50) NULL,
    QuotationDate smalldatetime NULL,
    OrderNo nvarchar(50) NULL,
    OrderDate datetime NULL,
    DeliveryNo nvarchar(50) NULL,
    DeliveryDate datetime NULL,
    InvoiceNo nvarchar(50) NULL,
    InvoiceDate datetime NULL,
    InvoiceAmount money NULL,
    InvoiceAmountVAT float NULL,
    InvoicePaymentDate datetime NULL,
    AcceptanceTestDate datetime NULL,
    AcceptanceById nvarchar(50) NULL,
    Contractor2Id nvarchar(50) NULL,
    ApprovedBy2 nvarchar(255) NULL,
    QuotationNo2 nvarchar(50) NULL,
    QuotationDate2 smalldatetime NULL,
    OrderNo2 nvarchar(50) NULL,
    OrderDate2 datetime NULL,
    DeliveryNo2 nvarchar(50) NULL,
    DeliveryDate2 datetime NULL,
    InvoiceNo2 nvarchar(50) NULL,
    InvoiceDate2 datetime NULL,
    InvoiceAmount2 money NULL,
    InvoiceAmount2VAT float NULL,
    InvoicePaymentDate2 datetime NULL,
    AcceptanceTestDate2 datetime NULL,
    AcceptanceBy2Id nvarchar(50) NULL,
    Contractor3Id nvarchar(50) NULL,
    ApprovedBy3 nvarchar(255) NULL,
    QuotationNo3 nvarchar(50) NULL,
    QuotationDate3 smalldatetime NULL,
    OrderNo3 nvarchar(50) NULL,
    OrderDate3 datetime NULL,
    DeliveryNo3 nvarchar(50) NULL,
    DeliveryDate3 datetime NULL,
    InvoiceNo3 nvarchar(50) NULL,
    InvoiceDate3 datetime NULL,
    InvoiceAmount3 money NULL,
    InvoiceAmount3VAT float NULL,
    InvoicePaymentDate3 datetime NULL,
    AcceptanceTestDate3 datetime NULL,
    AcceptanceBy3Id nvarchar(50) NULL,
    BudgetId nvarchar(50) NULL,
    Budget2Id nvarchar(50) NULL,
    JobNotes ntext NULL,
    CustomerId nvarchar(50) NULL,
    CustomerContractId nvarchar(50) NULL,
    CustomerOrderNo nvarchar(50) NULL,
    HazardId nvarchar(50) NULL,
    Miscellaneous ntext NULL,
    JobSort nvarchar(50) NULL,
    JobGroupId nvarchar(50) NULL,
    CheckedById nvarchar(50) NULL,
    PCDowntime float NULL,
    PatientId nvarchar(50) NULL,
    DispatchId nvarchar(50) NULL,
    Courier1Id nvarchar(50) NULL,
    Courier1OrderNo nvarchar(50) NULL,
    Courier1TrackingNo nvarchar(50) NULL,
    Courier1From ntext NULL,
    Courier1To ntext NULL,
    Courier1Cost money NULL,
    Courier1CostVAT float NULL,
    Courier1CallDate datetime NULL,
    Courier1DispatchDate datetime NULL,
    Courier1DeliveryDate datetime NULL,
    Courier1PaymentDate datetime NULL,
    Courier2Id nvarchar(50) NULL,
    Courier2OrderNo nvarchar(50) NULL,
    Courier2TrackingNo nvarchar(50) NULL,
    Courier2From ntext NULL,
    Courier2To ntext NULL,
    Courier2Cost money NULL,
    Courier2CostVAT float NULL,
    Courier2CallDate datetime NULL,
    Courier2DispatchDate datetime NULL,
    Courier2DeliveryDate datetime NULL,
    Courier2PaymentDate datetime NULL,
    Inactive bit NULL,
    EstimatedHours float NULL,
    EstimatedCost money NULL,
    SiteId nvarchar(50) NULL,
    LocationId nvarchar(50) NULL,
    OrganisationId nvarchar(50) NULL,
    BranchId nvarchar(50) NULL,
    ModificationDate datetime NULL
)
GO

-- labour tasks of a job (base table of vbJobTask; written by pppJob_4)
CREATE TABLE JobTask (
    JobTaskId nvarchar(50) NOT NULL PRIMARY KEY,
    JobId nvarchar(50) NULL,
    JobTaskNo float NULL,
    JobTaskStatusId nvarchar(50) NULL,
    JobTaskTypeId nvarchar(50) NULL,
    DoneById nvarchar(50) NULL,
    JobTaskDescription nvarchar(max) NULL,
    TaskStartDate datetime NULL,
    TaskEndDate datetime NULL,
    Hours float NULL,
    HourlyRate money NULL,
    HourlyRateVAT float NULL,
    Billable bit NULL,
    TravelHours float NULL,
    Mileage float NULL,
    CreatedById nvarchar(50) NULL,
    CreationDate datetime NULL
)
GO

-- spare parts (base table of vbSparePart)
CREATE TABLE SparePart (
    SparePartId nvarchar(50) NOT NULL PRIMARY KEY,
    OwnerId nvarchar(50) NULL,
    GroupId nvarchar(50) NULL,
    OwnerRights smallint NULL,
    GroupRights smallint NULL,
    WorldRights smallint NULL,
    SparePartCode nvarchar(50) NULL,
    PartNo nvarchar(50) NULL,
    SparePartShortName nvarchar(255) NULL,
    SparePartDescription nvarchar(max) NULL,
    SparePartNotes nvarchar(max) NULL,
    BrandId nvarchar(50) NULL,
    DefaultSupplierId nvarchar(50) NULL,
    SupplierPartCode nvarchar(50) NULL,
    Units nvarchar(50) NULL,
    SparePartCategoryId nvarchar(50) NULL,
    SubGroup nvarchar(255) NULL,
    TeamId nvarchar(50) NULL,
    SiteId nvarchar(50) NULL,
    Stock int NULL,
    QtyOnOrder int NULL,
    MinStock int NULL,
    MaxStock int NULL,
    ReorderStockLevel int NULL,
    ShelfLife int NULL,
    PackSize int NULL,
    QuantityInUse int NULL,
    EffectivePrice decimal(18,2) NULL,
    EffectivePriceVAT float NULL,
    DefaultJobCharge decimal(18,2) NULL,
    PriceMarkup float NULL,
    Consumable bit NULL,
    Chargeable bit NULL,
    Traceable bit NULL,
    Inactive bit NULL
)
GO

-- spare parts used on a job (base table of BRINERIA_SparePartJob; written by pppJob_6)
CREATE TABLE SparePartJob (
    SparePartJobId nvarchar(50) NOT NULL PRIMARY KEY,
    SparePartId nvarchar(50) NULL,
    JobId nvarchar(50) NULL,
    NonStockPart nvarchar(255) NULL,
    Quantity int NULL,
    SparePartLocationId nvarchar(50) NULL,
    UnitPrice money NULL,
    UnitPriceVAT float NULL,
    OrderNo nvarchar(50) NULL,
    DateUsed datetime NULL,
    BudgetId nvarchar(50) NULL,
    Notes nvarchar(max) NULL,
    SparePartJobStatusId nvarchar(50) NULL,
    RecommendStock bit NULL,
    Billable bit NULL,
    CreatedById nvarchar(50) NULL,
    CreationDate datetime NULL
)
GO

-- last code given per IP2EntityType (qNextCode)
CREATE TABLE NextCode (
    EntityType int NOT NULL PRIMARY KEY,
    EntityName nvarchar(50) NULL,
    Prefix nvarchar(10) NULL,
    LastCode bigint NOT NULL
)
GO

-- public -> private field names per DBXEntityType (stored filters; typed adapter SysFields)
CREATE TABLE SysFields (
    SysFieldId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EntityId int NOT NULL,
    PublicName_2 nvarchar(255) NULL,
    PrivateName_2 nvarchar(255) NULL
)
GO

-- grid columns chosen per user and view (UserId NULL = everyone's default); ColumnId = ExplorerGridColumn.Id or a calculated field
CREATE TABLE ExplorerGridUserColumn (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserId nvarchar(50) NULL,
    ViewId int NOT NULL,
    ColumnId nvarchar(50) NULL,
    ColumnHeading nvarchar(255) NULL,
    DisplayWidth int NULL,
    Ordinal int NOT NULL,
    CalculatedFieldDefinition nvarchar(max) NULL,
    CalculatedFieldPublicName nvarchar(255) NULL,
    CalculatedFieldColumnHeading nvarchar(255) NULL
)
GO

-- restriction SQL per user and SQLView (BRINERIA_GetUserRestrictions)
CREATE TABLE BRINERIA_UserRestriction (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserId nvarchar(50) NOT NULL,
    SqlViewId int NOT NULL,
    Restriction nvarchar(max) NULL
)
GO

-- web settings per user (typed adapter BRINERIA_User)
CREATE TABLE BRINERIA_User (
    UserId nvarchar(50) NOT NULL PRIMARY KEY,
    ShowAssets bit NULL,
    ShowJobs bit NULL,
    ShowServiceHistory bit NULL,
    AssetDetailsLayoutId int NULL,
    JobDetailsLayoutId int NULL
)
GO

-- named grid layouts (typed adapter BRINERIA_WebLayout)
CREATE TABLE BRINERIA_WebLayout (
    WebLayoutId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    WebLayoutName nvarchar(255) NULL,
    ExplorerViewId int NULL,
    IsDeleted int NOT NULL DEFAULT 0
)
GO

-- columns of a layout (typed adapter BRINERIA_WebLayoutDetails)
CREATE TABLE BRINERIA_WebLayoutDetails (
    WebLayoutDetailsId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ExplorerGridColumnId int NULL,
    WebLayoutId int NOT NULL,
    FieldName nvarchar(255) NULL,
    ColumnHeading nvarchar(255) NULL,
    Ordinal int NOT NULL
)
GO
