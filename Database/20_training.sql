-- Training: the procedures the training services of 001 call (TNA records, TNA cross-tabs,
-- static-data lists, training users, staff TNA statistics), what they need beyond 01/02, and
-- sample rows. Runs after 01_tables.sql, 02_views.sql and 03_procedures.sql; batches end with GO.
-- A TNA item is a CompetenceGroupTNA row (competence group, person, model). Its declaration date is
-- CertificationDate (as vsCompetenceGroupTNA reads it).

-- One row per TNA item with the person's organisation and the model's levels; the cross-tabs read it.
CREATE VIEW BRINERIA_vTNACrossTab AS
SELECT t.CompetenceGroupId, t.PersonnelId, p.LastName, p.FirstName,
    p.OrganisationId, o.OrganisationShortName AS Provider,
    p.BranchId, br.BranchShortName AS Service, br.ParentId AS BranchParentId,
    p.SiteId, si.SiteShortName AS Site,
    p.LocationId, lo.LocationShortName AS Location, lo.ParentId AS LocationParentId,
    t.ModelId, m.ModelShortName AS ModelName, rl.RiskLevelClassId,
    rct.CompetenceTypeShortName AS RequiredLevel, act.CompetenceTypeShortName AS AttainedLevel,
    CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END AS Ok,
    f.GenericText1, f.GenericText2, f.GenericText3, f.GenericText4
FROM CompetenceGroupTNA t
    INNER JOIN Personnel p ON p.PersonnelId = t.PersonnelId
    LEFT JOIN Organisation o ON o.OrganisationID = p.OrganisationId
    LEFT JOIN Branch br ON br.BranchId = p.BranchId
    LEFT JOIN Site si ON si.SiteID = p.SiteId
    LEFT JOIN Location lo ON lo.LocationId = p.LocationId
    LEFT JOIN Model m ON m.ModelId = t.ModelId
    LEFT JOIN RiskLevel rl ON rl.RiskLevelId = m.RiskLevelId
    LEFT JOIN CompetenceType rct ON rct.CompetenceTypeId = t.RequiredCompetenceTypeId
    LEFT JOIN CompetenceType act ON act.CompetenceTypeId = t.AttainedCompetenceTypeId
    LEFT JOIN BRINERIA_PersonnelCompetenceFlexibleFramework f ON f.PersonnelId = t.PersonnelId AND f.ModelId = t.ModelId
WHERE ISNULL(t.Inactive, 0) = 0
GO

-- One TNA record (TNARecord shape). @pk is a CompetenceGroupTNAId, or "<CompetenceGroupTNAId>,<PersonnelId>,<ModelId>".
CREATE PROCEDURE BRINERIA_ppgTNA
    @pk nvarchar(400)
AS
BEGIN
    SELECT t.PersonnelId, p.PersonnelShortName, t.ModelId, m.ModelShortName,
        CAST(ISNULL(g.Validity, 0) AS int) AS Validity,
        CAST(ISNULL(m.TrainingValidityMonths, 0) AS int) AS TrainingValidityMonths,
        sg.StaffGradeShortName, lo.LocationShortName, br.BranchShortName, b.BrandShortName, c.CategoryShortName,
        CAST(NULL AS nvarchar(255)) AS PolicyCompetenceType, CAST(NULL AS nvarchar(50)) AS PolicyCompetenceTypeClassId,
        CAST(NULL AS nvarchar(255)) AS PolicyCompetenceMethod,
        t.RequiredCompetenceTypeId, rct.CompetenceTypeShortName AS RequiredCompetenceType,
        t.AttainedCompetenceTypeId, act.CompetenceTypeShortName AS AttainedCompetenceType,
        CAST(ISNULL(t.Trained, 0) AS bit) AS Trained, t.TrainingDate, t.TrainerId, tr.PersonnelShortName AS Trainer,
        t.AssessmentDate, t.AssessorId, asr.PersonnelShortName AS Assessor,
        CAST(ISNULL(t.SelfCertified, 0) AS bit) AS SelfCertified,
        t.CertificationDate AS DeclarationDate, t.VerificationDate, t.AlternativeReviewDate,
        rl.RiskLevelShortName, rl.RiskLevelClassId,
        CAST(0 AS bit) AS SelfCertifyHighRisk, CAST(0 AS bit) AS SelfCertifyMediumRisk, CAST(0 AS bit) AS SelfCertifyLowRisk,
        CAST(0 AS bit) AS ProfessionalsCanSelfCertify,
        CAST(ISNULL(p.IsProfessional, 0) AS bit) AS IsProfessional,
        CAST(ISNULL(p.MaternityLeave, 0) AS bit) AS MaternityLeave,
        CAST(ISNULL(p.LongTermLeave, 0) AS bit) AS LongTermLeave,
        t.PersonnelCompetenceStatusId, s.PersonnelCompetenceStatusShortName, s.PersonnelCompetenceStatusClassId,
        t.AlternativeReviewDate AS CalculatedReviewDate,
        CASE WHEN ISNULL(t.Competent, 0) = 0 AND t.TrainingDate IS NULL THEN 1 ELSE 0 END AS Red,
        CASE WHEN ISNULL(t.Competent, 0) = 0 AND t.TrainingDate IS NOT NULL THEN 1 ELSE 0 END AS Amber,
        CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END AS Green,
        p.TrainingManagerId,
        lo.TrainingAdmin1Id AS LocationTrainingAdmin1Id, lo.TrainingAdmin2Id AS LocationTrainingAdmin2Id,
        lo.TrainingAdmin3Id AS LocationTrainingAdmin3Id, lo.TrainingAdmin4Id AS LocationTrainingAdmin4Id,
        lo.TrainingAdmin5Id AS LocationTrainingAdmin5Id,
        br.TrainingAdmin1Id AS BranchTrainingAdmin1Id, br.TrainingAdmin2Id AS BranchTrainingAdmin2Id,
        br.TrainingAdmin3Id AS BranchTrainingAdmin3Id, br.TrainingAdmin4Id AS BranchTrainingAdmin4Id,
        br.TrainingAdmin5Id AS BranchTrainingAdmin5Id
    FROM CompetenceGroupTNA t
        LEFT JOIN CompetenceGroup g ON g.CompetenceGroupId = t.CompetenceGroupId
        LEFT JOIN Personnel p ON p.PersonnelId = t.PersonnelId
        LEFT JOIN StaffGrade sg ON sg.StaffGradeId = p.StaffGradeId
        LEFT JOIN Location lo ON lo.LocationId = p.LocationId
        LEFT JOIN Branch br ON br.BranchId = p.BranchId
        LEFT JOIN Model m ON m.ModelId = t.ModelId
        LEFT JOIN Brand b ON b.BrandId = m.BrandId
        LEFT JOIN Category c ON c.CategoryId = m.CategoryId
        LEFT JOIN RiskLevel rl ON rl.RiskLevelId = m.RiskLevelId
        LEFT JOIN CompetenceType rct ON rct.CompetenceTypeId = t.RequiredCompetenceTypeId
        LEFT JOIN CompetenceType act ON act.CompetenceTypeId = t.AttainedCompetenceTypeId
        LEFT JOIN Personnel tr ON tr.PersonnelId = t.TrainerId
        LEFT JOIN Personnel asr ON asr.PersonnelId = t.AssessorId
        LEFT JOIN PersonnelCompetenceStatus s ON s.PersonnelCompetenceStatusId = t.PersonnelCompetenceStatusId
    WHERE t.CompetenceGroupTNAId = @pk OR @pk LIKE t.CompetenceGroupTNAId + ',%'
    ORDER BY t.CompetenceGroupId
END
GO

-- Saves the TNA record of a person and model: every TNA item of the pair (one is added, in a
-- competence group holding both, when the pair has none) and its review fields. The item is
-- competent when the attained competence type's class is at or above the required one's.
CREATE PROCEDURE BRINERIA_pppTNA
    @Pk nvarchar(400),
    @PersonnelId nvarchar(128),
    @ModelId nvarchar(128),
    @RequiredCompetenceTypeId nvarchar(50),
    @AttainedCompetenceTypeId nvarchar(50),
    @PersonnelCompetenceStatusId nvarchar(50),
    @DeclarationDate datetime,
    @VerificationDate datetime,
    @Trained bit,
    @TrainingDate datetime,
    @TrainerId nvarchar(50),
    @SelfCertified bit,
    @AssessmentDate datetime,
    @AssessorId nvarchar(50),
    @AlternativeReviewDate datetime
AS
BEGIN
    DECLARE @Count int
    DECLARE @Required int
    DECLARE @Attained int
    DECLARE @Competent bit
    DECLARE @GroupId nvarchar(128)
    SELECT @Count = COUNT(*) FROM CompetenceGroupTNA WHERE PersonnelId = @PersonnelId AND ModelId = @ModelId
    IF @Count = 0
    BEGIN
        SELECT @GroupId = MIN(gp.CompetenceGroupId) FROM CompetenceGroupPersonnel gp
            INNER JOIN CompetenceGroupModel gm ON gm.CompetenceGroupId = gp.CompetenceGroupId
        WHERE gp.PersonnelId = @PersonnelId AND gm.ModelId = @ModelId
        INSERT INTO CompetenceGroupTNA (CompetenceGroupTNAId, CompetenceGroupId, PersonnelId, ModelId, Inactive)
        VALUES (CAST(NEWID() AS nvarchar(50)), @GroupId, @PersonnelId, @ModelId, 0)
    END
    SELECT @Required = CAST(CompetenceTypeClassId AS int) FROM CompetenceType WHERE CompetenceTypeId = @RequiredCompetenceTypeId
    SELECT @Attained = CAST(CompetenceTypeClassId AS int) FROM CompetenceType WHERE CompetenceTypeId = @AttainedCompetenceTypeId
    SET @Competent = 0
    IF @Required IS NOT NULL AND @Attained IS NOT NULL AND @Attained >= @Required
        SET @Competent = 1
    UPDATE CompetenceGroupTNA SET RequiredCompetenceTypeId = @RequiredCompetenceTypeId,
        AttainedCompetenceTypeId = @AttainedCompetenceTypeId, Competent = @Competent,
        CertificationDate = @DeclarationDate, Trained = @Trained, TrainingDate = @TrainingDate,
        TrainerId = @TrainerId, SelfCertified = @SelfCertified, AssessmentDate = @AssessmentDate,
        AssessorId = @AssessorId, ModificationDate = GETDATE(), PersonnelCompetenceStatusId = @PersonnelCompetenceStatusId,
        VerificationDate = @VerificationDate, AlternativeReviewDate = @AlternativeReviewDate
    WHERE PersonnelId = @PersonnelId AND ModelId = @ModelId
END
GO

-- BRINERIA_ppgTNA with a status: @Dummy is the number of TNA items found, the return code 0 when
-- there is one or more, 1 when there is none.
CREATE PROCEDURE BRINERIA_TestppgTNA
    @pk nvarchar(400),
    @Dummy int OUTPUT
AS
BEGIN
    SELECT @Dummy = COUNT(*) FROM CompetenceGroupTNA WHERE CompetenceGroupTNAId = @pk OR @pk LIKE CompetenceGroupTNAId + ',%'
    EXEC BRINERIA_ppgTNA @pk
    IF @Dummy = 0
        RETURN 1
    RETURN 0
END
GO

-- The cross-tabs give one row per person and model: the person's columns, then the model's name,
-- required and attained levels and Ok (1 when competent), ordered by person. The column per model is
-- made by the reader from these rows (a fixed SQL result cannot have one column per model without
-- dynamic SQL). An empty or NULL filter filters nothing.
CREATE PROCEDURE BRINERIA_qTNACrossTab
    @RiskLevelClassId nvarchar(50),
    @SiteId nvarchar(50),
    @LocationId nvarchar(50),
    @OrganisationId nvarchar(50),
    @BranchId nvarchar(50),
    @PersonId nvarchar(128),
    @CompetenceGroupId nvarchar(128)
AS
BEGIN
    SELECT DISTINCT PersonnelId, LastName, FirstName, Provider, Service, Site, Location,
        ModelId, ModelName, RequiredLevel, AttainedLevel, Ok
    FROM BRINERIA_vTNACrossTab
    WHERE (ISNULL(@RiskLevelClassId, '') = '' OR RiskLevelClassId = @RiskLevelClassId)
        AND (ISNULL(@SiteId, '') = '' OR SiteId = @SiteId)
        AND (ISNULL(@LocationId, '') = '' OR LocationId = @LocationId)
        AND (ISNULL(@OrganisationId, '') = '' OR OrganisationId = @OrganisationId)
        AND (ISNULL(@BranchId, '') = '' OR BranchId = @BranchId)
        AND (ISNULL(@PersonId, '') = '' OR PersonnelId = @PersonId)
        AND (ISNULL(@CompetenceGroupId, '') = '' OR CompetenceGroupId = @CompetenceGroupId)
    ORDER BY LastName, FirstName, PersonnelId, ModelName
END
GO

-- As BRINERIA_qTNACrossTab; a location or branch filter also takes in its direct children when asked.
CREATE PROCEDURE qTNACrossTab
    @RiskLevelClassId nvarchar(50),
    @SiteId nvarchar(50),
    @LocationId nvarchar(50),
    @OrganisationId nvarchar(50),
    @BranchId nvarchar(50),
    @PersonId nvarchar(128),
    @CompetenceGroupId nvarchar(128),
    @IncludeLocationChildren bit,
    @IncludeBranchChildren bit
AS
BEGIN
    SELECT DISTINCT PersonnelId, LastName, FirstName, Provider, Service, Site, Location,
        ModelId, ModelName, RequiredLevel, AttainedLevel, Ok
    FROM BRINERIA_vTNACrossTab
    WHERE (@RiskLevelClassId IS NULL OR RiskLevelClassId = @RiskLevelClassId)
        AND (@SiteId IS NULL OR SiteId = @SiteId)
        AND (@LocationId IS NULL OR LocationId = @LocationId OR (@IncludeLocationChildren = 1 AND LocationParentId = @LocationId))
        AND (@OrganisationId IS NULL OR OrganisationId = @OrganisationId)
        AND (@BranchId IS NULL OR BranchId = @BranchId OR (@IncludeBranchChildren = 1 AND BranchParentId = @BranchId))
        AND (@PersonId IS NULL OR PersonnelId = @PersonId)
        AND (@CompetenceGroupId IS NULL OR CompetenceGroupId = @CompetenceGroupId)
    ORDER BY LastName, FirstName, PersonnelId, ModelName
END
GO

-- As qTNACrossTab, with the flexible-framework texts of each person and model.
CREATE PROCEDURE qTNACrossTabFlexible
    @RiskLevelClassId nvarchar(50),
    @SiteId nvarchar(50),
    @LocationId nvarchar(50),
    @OrganisationId nvarchar(50),
    @BranchId nvarchar(50),
    @PersonId nvarchar(128),
    @CompetenceGroupId nvarchar(128),
    @IncludeLocationChildren bit,
    @IncludeBranchChildren bit
AS
BEGIN
    SELECT DISTINCT PersonnelId, LastName, FirstName, Provider, Service, Site, Location,
        ModelId, ModelName, RequiredLevel, AttainedLevel, Ok,
        GenericText1, GenericText2, GenericText3, GenericText4
    FROM BRINERIA_vTNACrossTab
    WHERE (@RiskLevelClassId IS NULL OR RiskLevelClassId = @RiskLevelClassId)
        AND (@SiteId IS NULL OR SiteId = @SiteId)
        AND (@LocationId IS NULL OR LocationId = @LocationId OR (@IncludeLocationChildren = 1 AND LocationParentId = @LocationId))
        AND (@OrganisationId IS NULL OR OrganisationId = @OrganisationId)
        AND (@BranchId IS NULL OR BranchId = @BranchId OR (@IncludeBranchChildren = 1 AND BranchParentId = @BranchId))
        AND (@PersonId IS NULL OR PersonnelId = @PersonId)
        AND (@CompetenceGroupId IS NULL OR CompetenceGroupId = @CompetenceGroupId)
    ORDER BY LastName, FirstName, PersonnelId, ModelName
END
GO

-- The cross-tab of the given people and models; @ModelIds and @PersonnelIds are comma-separated id lists.
CREATE PROCEDURE BRINERIA_qTNAGridExportCrossTab
    @ModelIds nvarchar(max),
    @PersonnelIds nvarchar(max)
AS
BEGIN
    SELECT DISTINCT PersonnelId, LastName, FirstName, Provider, Service, Site, Location,
        ModelId, ModelName, RequiredLevel, AttainedLevel, Ok
    FROM BRINERIA_vTNACrossTab
    WHERE ',' + REPLACE(@ModelIds, ' ', '') + ',' LIKE '%,' + ModelId + ',%'
        AND ',' + REPLACE(@PersonnelIds, ' ', '') + ',' LIKE '%,' + PersonnelId + ',%'
    ORDER BY LastName, FirstName, PersonnelId, ModelName
END
GO

-- Drop-down lists of static data (IP2StaticData): [0] id, [1] code, [2] name; inactive rows only
-- when @Inactive = 1. CompetenceType = 78, PersonnelCompetenceStatus = 106.
CREATE PROCEDURE qStaticDataBrowseList
    @UserId nvarchar(50),
    @StaticDataEntityType int,
    @OrderBy nvarchar(255),
    @Inactive bit
AS
BEGIN
    IF @StaticDataEntityType = 78
    BEGIN
        SELECT CompetenceTypeId, CompetenceTypeCode, CompetenceTypeShortName
        FROM CompetenceType
        WHERE @Inactive = 1 OR ISNULL(Inactive, 0) = 0
        ORDER BY CompetenceTypeShortName
        RETURN 0
    END
    IF @StaticDataEntityType = 106
    BEGIN
        SELECT PersonnelCompetenceStatusId, PersonnelCompetenceStatusCode, PersonnelCompetenceStatusShortName
        FROM PersonnelCompetenceStatus
        WHERE @Inactive = 1 OR ISNULL(Inactive, 0) = 0
        ORDER BY PersonnelCompetenceStatusShortName
        RETURN 0
    END
    RETURN 1
END
GO

-- Activates the training accounts of active people who belong to an active competence group.
CREATE PROCEDURE BRINERIA_ActivateTrainingPersonnel
AS
BEGIN
    UPDATE BRINERIA_TrainingUser SET InActive = 0
    WHERE PersonnelId IN (SELECT gp.PersonnelId FROM CompetenceGroupPersonnel gp
            INNER JOIN CompetenceGroup g ON g.CompetenceGroupId = gp.CompetenceGroupId
            WHERE ISNULL(gp.Inactive, 0) = 0 AND ISNULL(g.Inactive, 0) = 0)
        AND PersonnelId IN (SELECT PersonnelId FROM Personnel WHERE ISNULL(Inactive, 0) = 0)
END
GO

-- Creates or updates a training user; password and salt change only when @UpdatePassword = 1.
CREATE PROCEDURE BRINERIA_UpdateTrainingUser
    @TrainingUserId nvarchar(128),
    @PersonnelId nvarchar(128),
    @Password nvarchar(max),
    @PasswordSalt nvarchar(max),
    @PasswordValidUntil datetime,
    @UpdatePassword bit,
    @Inactive bit
AS
BEGIN
    DECLARE @Count int
    SELECT @Count = COUNT(*) FROM BRINERIA_TrainingUser WHERE TrainingUserId = @TrainingUserId
    IF @Count = 0
    BEGIN
        INSERT INTO BRINERIA_TrainingUser (TrainingUserId, PersonnelId, UserPassword, PasswordSalt, PasswordValidUntil, InActive)
        VALUES (@TrainingUserId, @PersonnelId, @Password, @PasswordSalt, @PasswordValidUntil, @Inactive)
        RETURN 0
    END
    UPDATE BRINERIA_TrainingUser SET PersonnelId = @PersonnelId, PasswordValidUntil = @PasswordValidUntil, InActive = @Inactive
    WHERE TrainingUserId = @TrainingUserId
    IF @UpdatePassword = 1
        UPDATE BRINERIA_TrainingUser SET UserPassword = @Password, PasswordSalt = @PasswordSalt
        WHERE TrainingUserId = @TrainingUserId
END
GO

-- Staff TNA statistics of a person over all TNA items (BRINERIA_UserSummaryForSimple summed):
-- Report1 TNA items, Report2 declarations made, Report3 verifications made, Report4 competent items,
-- Report5 competent items as a whole percentage.
CREATE PROCEDURE BRINERIA_GetStaffTNAStats
    @PersonnelId nvarchar(128)
AS
BEGIN
    SELECT MAX(Name) AS StaffName,
        CAST(SUM(TrainingItems) AS nvarchar(20)) AS Report1,
        CAST(SUM(DeclarationComplete) AS nvarchar(20)) AS Report2,
        CAST(SUM(VerificationComplete) AS nvarchar(20)) AS Report3,
        CAST(SUM(Competent) AS nvarchar(20)) AS Report4,
        CAST(CASE WHEN SUM(TrainingItems) = 0 THEN 0 ELSE SUM(Competent) * 100 / SUM(TrainingItems) END AS nvarchar(20)) AS Report5
    FROM BRINERIA_UserSummaryForSimple
    WHERE PersonnelId = @PersonnelId
    GROUP BY PersonnelId
END
GO

-- As BRINERIA_GetStaffTNAStats for one competence group, with its name.
CREATE PROCEDURE BRINERIA_GetStaffTNAStatsForGroup
    @PersonnelId nvarchar(128),
    @CompetenceGroupId nvarchar(128)
AS
BEGIN
    SELECT Name AS StaffName, CompetenceGroupShortName,
        CAST(TrainingItems AS nvarchar(20)) AS Report1,
        CAST(DeclarationComplete AS nvarchar(20)) AS Report2,
        CAST(VerificationComplete AS nvarchar(20)) AS Report3,
        CAST(Competent AS nvarchar(20)) AS Report4,
        CAST(CASE WHEN TrainingItems = 0 THEN 0 ELSE Competent * 100 / TrainingItems END AS nvarchar(20)) AS Report5
    FROM BRINERIA_UserSummaryForSimple
    WHERE PersonnelId = @PersonnelId AND CompetenceGroupId = @CompetenceGroupId
END
GO

-- Sample training rows: a provider with a site, a branch and two locations (one the other's child);
-- seven people (a manager with a user login, a trainee in the child location, a trainer, an inactive
-- person, three more trainees), two models, competence types (class = level) and statuses, two
-- competence groups (the first with its manager and models), TNA items, a review, flexible-framework
-- text, two training accounts waiting to be activated and an active one.
INSERT INTO Organisation (OrganisationID, OrganisationShortName) VALUES ('TRNORG000001', 'Training Provider')
INSERT INTO Site (SiteID, SiteShortName, OrganisationId) VALUES ('TRNSIT000001', 'Training Site', 'TRNORG000001')
INSERT INTO Branch (BranchId, BranchShortName, OrganisationId) VALUES ('TRNBRA000001', 'Clinical Engineering', 'TRNORG000001')
INSERT INTO RiskLevel (RiskLevelId, RiskLevelShortName, RiskLevelClassId) VALUES ('TRNRSK000001', 'Training High Risk', 'TRNHIGH')
INSERT INTO Location (LocationId, LocationShortName, SiteId, BranchId) VALUES ('TRNLOC000001', 'Ward 1', 'TRNSIT000001', 'TRNBRA000001')
INSERT INTO Location (LocationId, LocationShortName, SiteId, BranchId, ParentId) VALUES ('TRNLOC000002', 'Ward 1 Bay A', 'TRNSIT000001', 'TRNBRA000001', 'TRNLOC000001')
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000001', 'Mary Manager', 'Mary', 'Manager', 'mary.manager@example.org', 'T1001', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 0, 0)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, TrainingManagerId, IsTrainer, Inactive) VALUES ('TRNPER000002', 'Tom Trainee', 'Tom', 'Trainee', 'tom.trainee@example.org', 'T1002', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000002', 'TRNPER000001', 0, 0)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000003', 'Tess Trainer', 'Tess', 'Trainer', 'tess.trainer@example.org', 'T1003', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 1, 0)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000004', 'Ian Inactive', 'Ian', 'Inactive', 'ian.inactive@example.org', 'T1004', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 0, 1)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000005', 'Olga Older', 'Olga', 'Older', 'olga.older@example.org', 'T1005', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 0, 0)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000006', 'Paul Password', 'Paul', 'Password', 'paul.password@example.org', 'T1006', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 0, 0)
INSERT INTO Personnel (PersonnelId, PersonnelShortName, FirstName, LastName, EMail, Payroll, OrganisationId, BranchId, SiteId, LocationId, IsTrainer, Inactive) VALUES ('TRNPER000007', 'Ann Active', 'Ann', 'Active', 'ann.active@example.org', 'T1007', 'TRNORG000001', 'TRNBRA000001', 'TRNSIT000001', 'TRNLOC000001', 0, 0)
INSERT INTO [User] (UserId, UserShortName, LoginName, PersonnelId, Inactive) VALUES ('TRNUSR000001', 'Mary Manager', 'trnmary', 'TRNPER000001', 0)
INSERT INTO Model (ModelId, ModelShortName, RiskLevelId, TrainingValidityMonths) VALUES ('TRNMOD000001', 'Infusion Pump', 'TRNRSK000001', 12)
INSERT INTO Model (ModelId, ModelShortName, TrainingValidityMonths) VALUES ('TRNMOD000002', 'Defibrillator', 24)
INSERT INTO CompetenceType (CompetenceTypeId, CompetenceTypeCode, CompetenceTypeShortName, CompetenceTypeClassId, Inactive) VALUES ('TRNCTY000000', 'CT0', 'Not Required', '0', 0)
INSERT INTO CompetenceType (CompetenceTypeId, CompetenceTypeCode, CompetenceTypeShortName, CompetenceTypeClassId, Inactive) VALUES ('TRNCTY000001', 'CT1', 'User', '1', 0)
INSERT INTO CompetenceType (CompetenceTypeId, CompetenceTypeCode, CompetenceTypeShortName, CompetenceTypeClassId, Inactive) VALUES ('TRNCTY000002', 'CT2', 'Super User', '2', 0)
INSERT INTO CompetenceType (CompetenceTypeId, CompetenceTypeCode, CompetenceTypeShortName, CompetenceTypeClassId, Inactive) VALUES ('TRNCTY000009', 'CT9', 'Retired Level', '1', 1)
INSERT INTO PersonnelCompetenceStatus (PersonnelCompetenceStatusId, PersonnelCompetenceStatusCode, PersonnelCompetenceStatusShortName, PersonnelCompetenceStatusClassId, Inactive) VALUES ('TRNPCS000001', 'PCS1', 'Approved', 'APPROVED', 0)
INSERT INTO PersonnelCompetenceStatus (PersonnelCompetenceStatusId, PersonnelCompetenceStatusCode, PersonnelCompetenceStatusShortName, PersonnelCompetenceStatusClassId, Inactive) VALUES ('TRNPCS000002', 'PCS2', 'Rejected', 'REJECTED', 0)
INSERT INTO CompetenceGroup (CompetenceGroupId, CompetenceGroupCode, CompetenceGroupShortName, Validity, ResponsibleId, Inactive) VALUES ('TRNCGR000001', 'CG1', 'Ward Devices', 12, 'TRNPER000001', 0)
INSERT INTO CompetenceGroup (CompetenceGroupId, CompetenceGroupCode, CompetenceGroupShortName, Validity, Inactive) VALUES ('TRNCGR000002', 'CG2', 'Theatre Devices', 12, 0)
INSERT INTO CompetenceGroupPersonnel (CompetenceGroupPersonnelId, CompetenceGroupId, PersonnelId, Inactive) VALUES ('TRNCGP000004', 'TRNCGR000002', 'TRNPER000002', 0)
INSERT INTO CompetenceGroupPersonnel (CompetenceGroupPersonnelId, CompetenceGroupId, PersonnelId, Inactive) VALUES ('TRNCGP000001', 'TRNCGR000001', 'TRNPER000002', 0)
INSERT INTO CompetenceGroupPersonnel (CompetenceGroupPersonnelId, CompetenceGroupId, PersonnelId, Inactive) VALUES ('TRNCGP000002', 'TRNCGR000001', 'TRNPER000004', 0)
INSERT INTO CompetenceGroupPersonnel (CompetenceGroupPersonnelId, CompetenceGroupId, PersonnelId, Inactive) VALUES ('TRNCGP000003', 'TRNCGR000001', 'TRNPER000005', 0)
INSERT INTO CompetenceGroupModel (CompetenceGroupModelId, CompetenceGroupId, ModelId, Inactive) VALUES ('TRNCGM000001', 'TRNCGR000001', 'TRNMOD000001', 0)
INSERT INTO CompetenceGroupModel (CompetenceGroupModelId, CompetenceGroupId, ModelId, Inactive) VALUES ('TRNCGM000002', 'TRNCGR000001', 'TRNMOD000002', 0)
INSERT INTO BRINERIACompetenceGroupManagers (CompetenceGroupManagerId, CompetenceGroupId, PersonnelId, Inactive) VALUES ('TRNCGX000001', 'TRNCGR000001', 'TRNPER000001', 0)
INSERT INTO CompetenceGroupTNA (CompetenceGroupTNAId, CompetenceGroupId, PersonnelId, ModelId, RequiredCompetenceTypeId, AttainedCompetenceTypeId, Competent, Trained, TrainingDate, TrainerId, CertificationDate, SelfCertified, Inactive, PersonnelCompetenceStatusId)
    VALUES ('6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A11', 'TRNCGR000001', 'TRNPER000002', 'TRNMOD000001', 'TRNCTY000001', 'TRNCTY000002', 1, 1, '2026-01-15', 'TRNPER000003', '2026-01-20', 0, 0, 'TRNPCS000001')
INSERT INTO CompetenceGroupTNA (CompetenceGroupTNAId, CompetenceGroupId, PersonnelId, ModelId, RequiredCompetenceTypeId, AttainedCompetenceTypeId, Competent, Trained, SelfCertified, Inactive, PersonnelCompetenceStatusId)
    VALUES ('6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A12', 'TRNCGR000001', 'TRNPER000002', 'TRNMOD000002', 'TRNCTY000002', 'TRNCTY000000', 0, 0, 0, 0, 'TRNPCS000002')
INSERT INTO CompetenceGroupTNA (CompetenceGroupTNAId, CompetenceGroupId, PersonnelId, ModelId, RequiredCompetenceTypeId, Trained, SelfCertified, Inactive)
    VALUES ('6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A13', 'TRNCGR000001', 'TRNPER000005', 'TRNMOD000001', 'TRNCTY000001', 0, 0, 0)
INSERT INTO CompetenceGroupTNA (CompetenceGroupTNAId, CompetenceGroupId, PersonnelId, ModelId, RequiredCompetenceTypeId, AttainedCompetenceTypeId, Competent, Trained, SelfCertified, Inactive)
    VALUES ('6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A14', NULL, 'TRNPER000003', 'TRNMOD000001', 'TRNCTY000002', 'TRNCTY000002', 1, 1, 0, 0)
INSERT INTO BRINERIA_PersonnelCompetenceFlexibleFramework (PersonnelId, ModelId, GenericText1) VALUES ('TRNPER000002', 'TRNMOD000001', 'Annual refresher')
INSERT INTO BRINERIA_TrainingUser (TrainingUserId, PersonnelId, InActive) VALUES ('TRNTUS000002', 'TRNPER000002', 1)
INSERT INTO BRINERIA_TrainingUser (TrainingUserId, PersonnelId, InActive) VALUES ('TRNTUS000004', 'TRNPER000004', 1)
INSERT INTO BRINERIA_TrainingUser (TrainingUserId, PersonnelId, InActive) VALUES ('TRNTUS000007', 'TRNPER000007', 0)
GO
