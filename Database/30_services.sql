-- Procedures and sample rows for the business services that the site itself does not call
-- (personnel, models, web layouts, job logging, documents, settings, lookups).
-- Written in the T-SQL subset that both SQL Server and the database stand-in run.

CREATE PROCEDURE pppPersonnel_0
    @Pk NVARCHAR(128),
    @UserId NVARCHAR(128),
    @Msg NVARCHAR(1024) OUTPUT,
    @PersonnelCode NVARCHAR(50),
    @SalutationId NVARCHAR(128),
    @FirstName NVARCHAR(255),
    @MiddleName NVARCHAR(255),
    @LastName NVARCHAR(255),
    @PersonnelShortName NVARCHAR(255),
    @PersonnelDescription NVARCHAR(MAX),
    @PersonnelNotes NVARCHAR(MAX),
    @TeamId NVARCHAR(128),
    @PersonnelTypeId NVARCHAR(128)
AS
BEGIN
    DECLARE @Found INT
    SELECT @Found = COUNT(*) FROM dbo.Personnel WHERE PersonnelId = @Pk
    IF @Found = 0
    BEGIN
        INSERT INTO dbo.Personnel (PersonnelId, PersonnelCode, SalutationId, FirstName, MiddleName, LastName, PersonnelShortName,
            PersonnelDescription, PersonnelNotes, TeamId, PersonnelTypeId, Inactive)
        VALUES (@Pk, @PersonnelCode, @SalutationId, @FirstName, @MiddleName, @LastName, @PersonnelShortName,
            @PersonnelDescription, @PersonnelNotes, @TeamId, @PersonnelTypeId, 0)
    END
    ELSE
    BEGIN
        UPDATE dbo.Personnel SET SalutationId = @SalutationId, FirstName = @FirstName, MiddleName = @MiddleName,
            LastName = @LastName, PersonnelShortName = @PersonnelShortName, PersonnelDescription = @PersonnelDescription,
            PersonnelNotes = @PersonnelNotes, TeamId = @TeamId, PersonnelTypeId = @PersonnelTypeId
        WHERE PersonnelId = @Pk
    END
    SET @Msg = ''
END
GO

-- qBRINERIACreateJob: logs a job from the job-logging form; @JobCode returns the new job's code (qNextCode, Job = 17).
-- The job type is given by name; @DeconCert is 'Yes' when a decontamination certificate came with the item.
CREATE PROCEDURE qBRINERIACreateJob
    @JobCode varchar(1024) OUTPUT,
    @Caller nvarchar(255),
    @CallerTel nvarchar(50),
    @CallerEmail nvarchar(255),
    @CallerREF nvarchar(50),
    @CallerSiteId nvarchar(50),
    @CallerLocationId nvarchar(50),
    @EquipmentId nvarchar(50),
    @ReportedFault nvarchar(max),
    @JobPriorityId nvarchar(50),
    @JobTypeShortName nvarchar(255),
    @UserId nvarchar(50),
    @DeconCert nvarchar(50)
AS
BEGIN
    DECLARE @Code varchar(50)
    DECLARE @JobId nvarchar(50)
    DECLARE @JobTypeId nvarchar(50)
    DECLARE @TakenById nvarchar(50)
    EXEC qNextCode 17, @Code OUTPUT
    SET @JobId = CAST(NEWID() AS nvarchar(50))
    SET @JobTypeId = NULL
    SELECT @JobTypeId = JobTypeId FROM JobType WHERE JobTypeShortName = @JobTypeShortName
    SET @TakenById = NULL
    SELECT @TakenById = PersonnelId FROM [User] WHERE UserId = @UserId
    INSERT INTO Job (JobId, JobCode, JobTypeId, JobPriorityId, EquipmentId, CreationDate, CallDate, TakenById,
        Caller, CallerTel, CallerEMail, CallerRef, CallerSiteId, CallerLocationId, ReportedFault, DecontamCertNo)
    VALUES (@JobId, @Code, @JobTypeId, @JobPriorityId, @EquipmentId, GETDATE(), GETDATE(), @TakenById,
        @Caller, @CallerTel, @CallerEmail, @CallerREF, @CallerSiteId, @CallerLocationId, @ReportedFault, @DeconCert)
    SET @JobCode = @Code
    RETURN 0
END
GO

-- qCreateDocument: stores an uploaded file (e.g. a model image) as a document; ModelService links it afterwards.
CREATE PROCEDURE qCreateDocument
    @DocumentId nvarchar(128),
    @DocumentTypeId nvarchar(128),
    @DocumentShortName nvarchar(255),
    @DocumentPath nvarchar(255),
    @DocumentData varbinary(max)
AS
BEGIN
    INSERT INTO ExplorerDocument (DocumentId, DocumentShortName, DocumentLongName, DocumentTypeId, DocumentPath, DocumentData,
        ControlledDocument, IsWebDocument, Inactive, CreationDate, ModificationDate)
    VALUES (@DocumentId, @DocumentShortName, @DocumentShortName, @DocumentTypeId, @DocumentPath, @DocumentData,
        0, 0, 0, GETDATE(), GETDATE())
    RETURN 0
END
GO

-- qBRINERIAUpdateMicrositeSetting: sets one setting of a microsite (0 SelmeZas, 1 JobLogging, 2 Training), adding it when new.
CREATE PROCEDURE qBRINERIAUpdateMicrositeSetting
    @MicrositeId int,
    @SettingName nvarchar(255),
    @SettingValue nvarchar(max)
AS
BEGIN
    DECLARE @Found int
    SELECT @Found = COUNT(*) FROM BRINERIA_MicrositeSettings WHERE MicrositeId = @MicrositeId AND SettingName = @SettingName
    IF @Found = 0
    BEGIN
        INSERT INTO BRINERIA_MicrositeSettings (MicrositeId, SettingName, SettingValue) VALUES (@MicrositeId, @SettingName, @SettingValue)
    END
    ELSE
    BEGIN
        UPDATE BRINERIA_MicrositeSettings SET SettingValue = @SettingValue WHERE MicrositeId = @MicrositeId AND SettingName = @SettingName
    END
    RETURN 0
END
GO

-- pBRINERIA_UserLayouts: the detail-page layouts a web user sees (typed adapter pBRINERIA_UserLayouts).
CREATE PROCEDURE pBRINERIA_UserLayouts
    @UserId nvarchar(50),
    @AssetDetailsLayoutId int,
    @JobDetailsLayoutId int
AS
BEGIN
    DECLARE @Found int
    SELECT @Found = COUNT(*) FROM BRINERIA_User WHERE UserId = @UserId
    IF @Found = 0
    BEGIN
        INSERT INTO BRINERIA_User (UserId, AssetDetailsLayoutId, JobDetailsLayoutId) VALUES (@UserId, @AssetDetailsLayoutId, @JobDetailsLayoutId)
    END
    ELSE
    BEGIN
        UPDATE BRINERIA_User SET AssetDetailsLayoutId = @AssetDetailsLayoutId, JobDetailsLayoutId = @JobDetailsLayoutId WHERE UserId = @UserId
    END
    RETURN 0
END
GO

-- pBRINERIA_UserAccess: which pages a web user may see (typed adapter pBRINERIA_UserAccess).
CREATE PROCEDURE pBRINERIA_UserAccess
    @UserId nvarchar(50),
    @ShowAssets bit,
    @ShowServiceHistory bit,
    @ShowJobs bit
AS
BEGIN
    DECLARE @Found int
    SELECT @Found = COUNT(*) FROM BRINERIA_User WHERE UserId = @UserId
    IF @Found = 0
    BEGIN
        INSERT INTO BRINERIA_User (UserId, ShowAssets, ShowJobs, ShowServiceHistory) VALUES (@UserId, @ShowAssets, @ShowJobs, @ShowServiceHistory)
    END
    ELSE
    BEGIN
        UPDATE BRINERIA_User SET ShowAssets = @ShowAssets, ShowJobs = @ShowJobs, ShowServiceHistory = @ShowServiceHistory WHERE UserId = @UserId
    END
    RETURN 0
END
GO

-- Sample rows for these services (ids start with SVC).
INSERT INTO Organisation (OrganisationID, OrganisationCode, OrganisationShortName, Inactive) VALUES (N'SVCORG000001', N'CHS', N'Community Health Services', 0)
INSERT INTO Organisation (OrganisationID, OrganisationCode, OrganisationShortName, Inactive) VALUES (N'SVCORG000002', N'OLDT', N'Former Trust', 1)
INSERT INTO Site (SiteID, SiteCode, SiteShortName, Inactive, OrganisationId, AnnonymousLogin) VALUES (N'SVCSIT000001', N'CHC', N'Community Health Centre', 0, N'SVCORG000001', 0)
INSERT INTO Site (SiteID, SiteCode, SiteShortName, Inactive, OrganisationId, AnnonymousLogin) VALUES (N'SVCSIT000002', N'CLO', N'Closed Clinic', 1, N'SVCORG000002', 0)
INSERT INTO Branch (BranchId, BranchCode, BranchShortName, OrganisationId, Inactive, AnnonymousLogin) VALUES (N'SVCBRA000001', N'CN', N'Community Nursing', N'SVCORG000001', 0, 0)
INSERT INTO Branch (BranchId, BranchCode, BranchShortName, OrganisationId, Inactive, AnnonymousLogin) VALUES (N'SVCBRA000002', N'OB', N'Old Branch', N'SVCORG000002', 1, 0)
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin) VALUES (N'SVCLOC000001', N'W7', N'Ward 7', N'SVCSIT000001', N'SVCBRA000001', 0, 0)
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin) VALUES (N'SVCLOC000002', N'W8', N'Ward 8', N'SVCSIT000001', N'SVCBRA000001', 1, 0)
INSERT INTO RiskLevelClass (RiskLevelClassId, RiskLevelClassCode, RiskLevelClassShortName) VALUES (N'SVCRLC000001', N'C', N'Critical')
GO

INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, Payroll, DomainLogin, TrainingManagerId, LocationId, SiteId, Inactive)
    VALUES (N'SVCPER000001', N'P9001', N'Ada Lovelace', N'Ada', N'Lovelace', N'ada.lovelace@example.org', N'E9001', N'CORP-ADA', N'SVCPER000003', N'SVCLOC000001', N'SVCSIT000001', 0)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, Payroll, DomainLogin, LocationId, SiteId, Inactive)
    VALUES (N'SVCPER000002', N'P9002', N'Ben Idle', N'Ben', N'Idle', N'ben.idle@example.org', N'E9002', N'CORP-BEN', N'SVCLOC000002', N'SVCSIT000001', 1)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, Payroll, DomainLogin, LocationId, SiteId, Inactive)
    VALUES (N'SVCPER000003', N'P9003', N'Cy Manager', N'Cy', N'Manager', N'cy.manager@example.org', N'E9003', N'CORP-CY', N'SVCLOC000002', N'SVCSIT000001', 0)
INSERT INTO BRINERIACompetenceGroupManagers (CompetenceGroupManagerId, CompetenceGroupId, PersonnelId, Inactive) VALUES (N'SVCCGX000001', N'SVCCG0000001', N'SVCPER000003', 0)
-- passwords: svcadmin / secret, svcuser / secret (UserService's short form)
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin)
    VALUES (N'SVCUSR000001', N'SVCADMIN', N'svcadmin', N'svcadmin', N'34243288', N'SVCPER000001', 0, 1)
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin)
    VALUES (N'SVCUSR000002', N'SVCUSER', N'svcuser', N'svcuser', N'15658216', N'SVCPER000003', 0, 0)
INSERT INTO BRINERIA_User (UserId, ShowAssets, ShowJobs, ShowServiceHistory) VALUES (N'SVCUSR000001', 1, 0, NULL)
INSERT INTO IP2Option (OptionId, OptionName, StringValue) VALUES (N'SVCOPT000001', N'LdapServerAddress', N'directory.example.org')
GO

INSERT INTO Model (ModelId, ModelCode, ModelShortName, Inactive) VALUES (N'SVCMOD000001', N'VP1', N'Volumetric Pump', 0)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, Inactive) VALUES (N'SVCMOD000002', N'OP0', N'Old Pump', 1)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, Inactive) VALUES (N'SVCMOD000003', N'BM2', N'Bedside Monitor', 0)
INSERT INTO BRINERIA_SimpleTrainingModelDocument (ModelId, TrainingDocumentLink, AssessmentDocumentLink) VALUES (N'SVCMOD000001', N'http://docs.example.org/pump-training', N'http://docs.example.org/pump-assessment')
INSERT INTO BRINERIA_SimpleTrainingModelDocument (ModelId, TrainingDocumentLink) VALUES (N'SVCMOD000003', N'http://docs.example.org/monitor-training')
INSERT INTO ExplorerDocument (DocumentId, DocumentCode, DocumentShortName, DocumentLongName, ControlledDocument, IsWebDocument, Inactive)
    VALUES (N'SVCDOC000001', N'D9001', N'Monitor manual', N'Bedside monitor user manual', 0, 1, 0)
INSERT INTO ExplorerDocumentLink (DocumentLinkId, DocumentId, EntityId, EntityTypeId) VALUES (N'SVCDLK000001', N'SVCDOC000001', N'SVCMOD000003', 11)
GO

INSERT INTO BRINERIA_MicrositeSettings (MicrositeId, SettingName, SettingValue) VALUES (1, N'SvcBannerText', N'Log a job')
INSERT INTO BRINERIA_MicrositeSettings (MicrositeId, SettingName, SettingValue) VALUES (1, N'SvcFooterText', N'Thank you')
GO

INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, ExplorerFilterDescription, Shared, UserId, ViewId, Filter, FilterType, [Default])
    VALUES (N'SVCFLT000001', N'My open jobs', N'Jobs not completed', 0, N'SVCUSR000001', 111, N'JobStatusShortName <> ''Completed''', 5, 0)
INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, ExplorerFilterDescription, Shared, UserId, ViewId, Filter, FilterType, [Default])
    VALUES (N'SVCFLT000002', N'Emergency jobs', N'Shared by the web administrator', 1, N'WWWUSR00002442000001', 111, N'JobPriorityShortName = ''Emergency''', 5, 0)
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey)
    VALUES (111, 20, N'SvcTeamPicker', N'Team', N'TeamId', N'TeamShortName', N'TeamId')
GO

INSERT INTO BRINERIA_WebLayout (WebLayoutName, ExplorerViewId, IsDeleted) VALUES (N'SVC Asset layout', 98, 0)
INSERT INTO BRINERIA_WebLayout (WebLayoutName, ExplorerViewId, IsDeleted) VALUES (N'SVC Job layout', 111, 0)
INSERT INTO BRINERIA_WebLayout (WebLayoutName, ExplorerViewId, IsDeleted) VALUES (N'SVC Old layout', 111, 0)
INSERT INTO BRINERIA_WebLayoutDetails (ExplorerGridColumnId, WebLayoutId, FieldName, ColumnHeading, Ordinal)
    SELECT c.Id, l.WebLayoutId, c.RawName, c.ColumnHeading, c.Ordinal FROM BRINERIA_WebLayout l INNER JOIN ExplorerGridColumn c ON c.ViewId = l.ExplorerViewId
    WHERE l.WebLayoutName = N'SVC Asset layout' AND c.RawName IN (N'EquipmentCode', N'SerialNo')
INSERT INTO BRINERIA_WebLayoutDetails (ExplorerGridColumnId, WebLayoutId, FieldName, ColumnHeading, Ordinal)
    SELECT c.Id, l.WebLayoutId, c.RawName, c.ColumnHeading, c.Ordinal FROM BRINERIA_WebLayout l INNER JOIN ExplorerGridColumn c ON c.ViewId = l.ExplorerViewId
    WHERE l.WebLayoutName = N'SVC Job layout' AND c.RawName IN (N'JobCode', N'ReportedFault')
GO
