-- Equip database: stored procedures on the site's paths (after 01_tables.sql and 02_views.sql).
-- T-SQL subset used (so that SQL Server and the stand-in in stubs/SqlServer both run it):
--   CREATE PROCEDURE name @p type [= default] [OUTPUT], ... AS BEGIN ... END
--   DECLARE @v type (one per statement), SET @v = expr, SELECT @v = col FROM ... WHERE ...,
--   IF cond BEGIN ... END [ELSE BEGIN ... END], INSERT INTO t (cols) VALUES (...), UPDATE, DELETE,
--   SELECT (joins, IN (subquery), EXISTS, UNION ALL, ORDER BY), EXEC proc @a, RETURN n;
--   expressions: CASE, ISNULL, CAST, + on strings, LIKE, NEWID(), GETDATE(), COUNT, MAX.
-- No cursors, temp tables, table variables, dynamic SQL, TRY/CATCH, MERGE or WHILE.
-- View ids (ExplorerView): Asset 98, Job 111; SQLView: Asset 5, Job 18; IP2EntityType: Asset 4, Personnel 12, Job 17.

-- qNextCode: next code of an entity type (IP2EntityType), e.g. EquipmentCode / JobCode of a new record.
CREATE PROCEDURE qNextCode
    @EntityType int,
    @Code varchar(50) OUTPUT
AS
BEGIN
    DECLARE @Count int
    DECLARE @Last bigint
    DECLARE @Prefix nvarchar(10)
    SELECT @Count = COUNT(*) FROM NextCode WHERE EntityType = @EntityType
    IF @Count = 0
    BEGIN
        INSERT INTO NextCode (EntityType, Prefix, LastCode) VALUES (@EntityType, '', 0)
    END
    UPDATE NextCode SET LastCode = LastCode + 1 WHERE EntityType = @EntityType
    SELECT @Last = LastCode, @Prefix = Prefix FROM NextCode WHERE EntityType = @EntityType
    SET @Code = ISNULL(@Prefix, '') + CAST(@Last AS varchar(20))
    RETURN 0
END
GO

-- qLookup: the rows of one ExplorerLookup (002 Ixveren/ExplorerLookup.cs) for drop-downs and pickers.
-- Columns are read by position: [0] id, [1] display text; SparePart (46) [0]-[8] as the spare-part search reads
-- them; Asset (36) [1] code, [2] serial number. @SearchText filters the display text (and codes) when given.
-- Restriction pairs (any of the ten positions): Active/Active1 = active rows only; Site, Location, Branch,
-- Organisation, Brand, Category, Model, SparePart = rows related to that id; Trainer/Assessor = model id.
-- @UserId and @IgnoreFootprint are accepted; user restrictions apply to the explorer lists, not to lookups.
CREATE PROCEDURE qLookup
    @UserId nvarchar(50) = NULL,
    @LookupId int,
    @SearchText nvarchar(255) = NULL,
    @IgnoreFootprint bit = 0,
    @msg varchar(1000) = NULL OUTPUT,
    @RestrictionName1 nvarchar(50) = NULL,
    @RestrictionValue1 nvarchar(255) = NULL,
    @RestrictionName2 nvarchar(50) = NULL,
    @RestrictionValue2 nvarchar(255) = NULL,
    @RestrictionName3 nvarchar(50) = NULL,
    @RestrictionValue3 nvarchar(255) = NULL,
    @RestrictionName4 nvarchar(50) = NULL,
    @RestrictionValue4 nvarchar(255) = NULL,
    @RestrictionName5 nvarchar(50) = NULL,
    @RestrictionValue5 nvarchar(255) = NULL,
    @RestrictionName6 nvarchar(50) = NULL,
    @RestrictionValue6 nvarchar(255) = NULL,
    @RestrictionName7 nvarchar(50) = NULL,
    @RestrictionValue7 nvarchar(255) = NULL,
    @RestrictionName8 nvarchar(50) = NULL,
    @RestrictionValue8 nvarchar(255) = NULL,
    @RestrictionName9 nvarchar(50) = NULL,
    @RestrictionValue9 nvarchar(255) = NULL,
    @RestrictionName10 nvarchar(50) = NULL,
    @RestrictionValue10 nvarchar(255) = NULL
AS
BEGIN
    DECLARE @Active int
    DECLARE @Site nvarchar(255)
    DECLARE @Location nvarchar(255)
    DECLARE @Branch nvarchar(255)
    DECLARE @Organisation nvarchar(255)
    DECLARE @Brand nvarchar(255)
    DECLARE @Category nvarchar(255)
    DECLARE @Model nvarchar(255)
    DECLARE @SparePart nvarchar(255)
    DECLARE @Trainer nvarchar(255)
    DECLARE @Assessor nvarchar(255)
    DECLARE @Search nvarchar(257)
    SET @msg = ''
    SET @Search = '%' + ISNULL(@SearchText, '') + '%'
    SET @Active = CASE WHEN @RestrictionName1 IN ('Active', 'Active1')
          OR @RestrictionName2 IN ('Active', 'Active1')
          OR @RestrictionName3 IN ('Active', 'Active1')
          OR @RestrictionName4 IN ('Active', 'Active1')
          OR @RestrictionName5 IN ('Active', 'Active1')
          OR @RestrictionName6 IN ('Active', 'Active1')
          OR @RestrictionName7 IN ('Active', 'Active1')
          OR @RestrictionName8 IN ('Active', 'Active1')
          OR @RestrictionName9 IN ('Active', 'Active1')
          OR @RestrictionName10 IN ('Active', 'Active1')
        THEN 1 ELSE 0 END
    SET @Site = CASE
        WHEN @RestrictionName1 = 'Site' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Site' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Site' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Site' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Site' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Site' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Site' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Site' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Site' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Site' THEN @RestrictionValue10
        END
    SET @Location = CASE
        WHEN @RestrictionName1 = 'Location' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Location' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Location' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Location' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Location' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Location' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Location' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Location' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Location' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Location' THEN @RestrictionValue10
        END
    SET @Branch = CASE
        WHEN @RestrictionName1 = 'Branch' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Branch' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Branch' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Branch' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Branch' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Branch' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Branch' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Branch' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Branch' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Branch' THEN @RestrictionValue10
        END
    SET @Organisation = CASE
        WHEN @RestrictionName1 = 'Organisation' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Organisation' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Organisation' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Organisation' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Organisation' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Organisation' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Organisation' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Organisation' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Organisation' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Organisation' THEN @RestrictionValue10
        END
    SET @Brand = CASE
        WHEN @RestrictionName1 = 'Brand' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Brand' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Brand' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Brand' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Brand' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Brand' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Brand' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Brand' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Brand' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Brand' THEN @RestrictionValue10
        END
    SET @Category = CASE
        WHEN @RestrictionName1 = 'Category' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Category' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Category' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Category' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Category' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Category' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Category' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Category' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Category' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Category' THEN @RestrictionValue10
        END
    SET @Model = CASE
        WHEN @RestrictionName1 = 'Model' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Model' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Model' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Model' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Model' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Model' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Model' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Model' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Model' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Model' THEN @RestrictionValue10
        END
    SET @SparePart = CASE
        WHEN @RestrictionName1 = 'SparePart' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'SparePart' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'SparePart' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'SparePart' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'SparePart' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'SparePart' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'SparePart' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'SparePart' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'SparePart' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'SparePart' THEN @RestrictionValue10
        END
    SET @Trainer = CASE
        WHEN @RestrictionName1 = 'Trainer' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Trainer' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Trainer' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Trainer' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Trainer' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Trainer' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Trainer' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Trainer' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Trainer' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Trainer' THEN @RestrictionValue10
        END
    SET @Assessor = CASE
        WHEN @RestrictionName1 = 'Assessor' THEN @RestrictionValue1
        WHEN @RestrictionName2 = 'Assessor' THEN @RestrictionValue2
        WHEN @RestrictionName3 = 'Assessor' THEN @RestrictionValue3
        WHEN @RestrictionName4 = 'Assessor' THEN @RestrictionValue4
        WHEN @RestrictionName5 = 'Assessor' THEN @RestrictionValue5
        WHEN @RestrictionName6 = 'Assessor' THEN @RestrictionValue6
        WHEN @RestrictionName7 = 'Assessor' THEN @RestrictionValue7
        WHEN @RestrictionName8 = 'Assessor' THEN @RestrictionValue8
        WHEN @RestrictionName9 = 'Assessor' THEN @RestrictionValue9
        WHEN @RestrictionName10 = 'Assessor' THEN @RestrictionValue10
        END

    IF @LookupId = 1 -- DocumentType
    BEGIN
        SELECT DocumentTypeId AS Id, DocumentTypeShortName AS DisplayName, DocumentTypeCode AS Code FROM DocumentType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND DocumentTypeShortName LIKE @Search
        ORDER BY DocumentTypeShortName
        RETURN 0
    END

    IF @LookupId = 2 -- DocumentClass
    BEGIN
        SELECT DocumentClassId AS Id, DocumentClassShortName AS DisplayName, DocumentClassCode AS Code FROM DocumentClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND DocumentClassShortName LIKE @Search
        ORDER BY DocumentClassShortName
        RETURN 0
    END

    IF @LookupId = 5 -- Supplier
    BEGIN
        SELECT SupplierId AS Id, SupplierShortName AS DisplayName, SupplierCode AS Code FROM Supplier
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND SupplierShortName LIKE @Search
        ORDER BY SupplierShortName
        RETURN 0
    END

    IF @LookupId = 10 -- JobStatus
    BEGIN
        SELECT JobStatusId AS Id, JobStatusShortName AS DisplayName, JobStatusCode AS Code FROM JobStatus
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobStatusShortName LIKE @Search
        ORDER BY JobStatusShortName
        RETURN 0
    END

    IF @LookupId = 12 -- PPMSchedule
    BEGIN
        SELECT PPMScheduleId AS Id, PPMScheduleShortName AS DisplayName, PPMScheduleCode AS Code FROM PPMSchedule
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND PPMScheduleShortName LIKE @Search
        ORDER BY PPMScheduleShortName
        RETURN 0
    END

    IF @LookupId = 13 -- JobPriority
    BEGIN
        SELECT JobPriorityId AS Id, JobPriorityShortName AS DisplayName, JobPriorityCode AS Code FROM JobPriority
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobPriorityShortName LIKE @Search
        ORDER BY JobPriorityShortName
        RETURN 0
    END

    IF @LookupId = 20 -- Team
    BEGIN
        SELECT TeamId AS Id, TeamShortName AS DisplayName, TeamCode AS Code FROM Team
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND TeamShortName LIKE @Search
        ORDER BY TeamShortName
        RETURN 0
    END

    IF @LookupId = 23 -- EquipmentStatus
    BEGIN
        SELECT EquipmentStatusId AS Id, EquipmentStatusShortName AS DisplayName, EquipmentStatusCode AS Code FROM EquipmentStatus
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND EquipmentStatusShortName LIKE @Search
        ORDER BY EquipmentStatusShortName
        RETURN 0
    END

    IF @LookupId = 25 -- JobType
    BEGIN
        SELECT JobTypeId AS Id, JobTypeShortName AS DisplayName, JobTypeCode AS Code FROM JobType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTypeShortName LIKE @Search
        ORDER BY JobTypeShortName
        RETURN 0
    END

    IF @LookupId = 28 -- Salutation
    BEGIN
        SELECT SalutationId AS Id, SalutationShortName AS DisplayName, SalutationCode AS Code FROM Salutation
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND SalutationShortName LIKE @Search
        ORDER BY SalutationShortName
        RETURN 0
    END

    IF @LookupId = 29 -- PersonnelType
    BEGIN
        SELECT PersonnelTypeId AS Id, PersonnelTypeShortName AS DisplayName, PersonnelTypeCode AS Code FROM PersonnelType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND PersonnelTypeShortName LIKE @Search
        ORDER BY PersonnelTypeShortName
        RETURN 0
    END

    IF @LookupId = 30 -- RiskLevel
    BEGIN
        SELECT RiskLevelId AS Id, RiskLevelShortName AS DisplayName, RiskLevelCode AS Code FROM RiskLevel
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND RiskLevelShortName LIKE @Search
        ORDER BY RiskLevelShortName
        RETURN 0
    END

    IF @LookupId = 32 -- SupportLevel
    BEGIN
        SELECT SupportLevelId AS Id, SupportLevelShortName AS DisplayName, SupportLevelCode AS Code FROM SupportLevel
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND SupportLevelShortName LIKE @Search
        ORDER BY SupportLevelShortName
        RETURN 0
    END

    IF @LookupId = 39 -- JobTaskType
    BEGIN
        SELECT JobTaskTypeId AS Id, JobTaskTypeShortName AS DisplayName, JobTaskTypeCode AS Code FROM JobTaskType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTaskTypeShortName LIKE @Search
        ORDER BY JobTaskTypeShortName
        RETURN 0
    END

    IF @LookupId = 40 -- JobTaskStatus
    BEGIN
        SELECT JobTaskStatusId AS Id, JobTaskStatusShortName AS DisplayName, JobTaskStatusCode AS Code FROM JobTaskStatus
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTaskStatusShortName LIKE @Search
        ORDER BY JobTaskStatusShortName
        RETURN 0
    END

    IF @LookupId = 41 -- FaultType
    BEGIN
        SELECT FaultTypeId AS Id, FaultTypeShortName AS DisplayName, FaultTypeCode AS Code FROM FaultType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND FaultTypeShortName LIKE @Search
        ORDER BY FaultTypeShortName
        RETURN 0
    END

    IF @LookupId = 42 -- FaultCause
    BEGIN
        SELECT FaultCauseId AS Id, FaultCauseShortName AS DisplayName, FaultCauseCode AS Code FROM FaultCause
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND FaultCauseShortName LIKE @Search
        ORDER BY FaultCauseShortName
        RETURN 0
    END

    IF @LookupId = 45 -- SparePartCategory
    BEGIN
        SELECT SparePartCategoryId AS Id, SparePartCategoryShortName AS DisplayName, SparePartCategoryCode AS Code FROM SparePartCategory
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND SparePartCategoryShortName LIKE @Search
        ORDER BY SparePartCategoryShortName
        RETURN 0
    END

    IF @LookupId = 67 -- JobTypeClass
    BEGIN
        SELECT JobTypeClassId AS Id, JobTypeClassShortName AS DisplayName, JobTypeClassCode AS Code FROM JobTypeClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTypeClassShortName LIKE @Search
        ORDER BY JobTypeClassShortName
        RETURN 0
    END

    IF @LookupId = 68 -- JobStatusClass
    BEGIN
        SELECT JobStatusClassId AS Id, JobStatusClassShortName AS DisplayName, JobStatusClassCode AS Code FROM JobStatusClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobStatusClassShortName LIKE @Search
        ORDER BY JobStatusClassShortName
        RETURN 0
    END

    IF @LookupId = 69 -- JobTaskTypeClass
    BEGIN
        SELECT JobTaskTypeClassId AS Id, JobTaskTypeClassShortName AS DisplayName, JobTaskTypeClassCode AS Code FROM JobTaskTypeClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTaskTypeClassShortName LIKE @Search
        ORDER BY JobTaskTypeClassShortName
        RETURN 0
    END

    IF @LookupId = 70 -- JobTaskStatusClass
    BEGIN
        SELECT JobTaskStatusClassId AS Id, JobTaskStatusClassShortName AS DisplayName, JobTaskStatusClassCode AS Code FROM JobTaskStatusClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobTaskStatusClassShortName LIKE @Search
        ORDER BY JobTaskStatusClassShortName
        RETURN 0
    END

    IF @LookupId = 80 -- Customer
    BEGIN
        SELECT CustomerId AS Id, CustomerShortName AS DisplayName, CustomerCode AS Code FROM Customer
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND CustomerShortName LIKE @Search
        ORDER BY CustomerShortName
        RETURN 0
    END

    IF @LookupId = 93 -- StaffGrade
    BEGIN
        SELECT StaffGradeId AS Id, StaffGradeShortName AS DisplayName, StaffGradeCode AS Code FROM StaffGrade
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND StaffGradeShortName LIKE @Search
        ORDER BY StaffGradeShortName
        RETURN 0
    END

    IF @LookupId = 105 -- JobPriorityClass
    BEGIN
        SELECT JobPriorityClassId AS Id, JobPriorityClassShortName AS DisplayName, JobPriorityClassCode AS Code FROM JobPriorityClass
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND JobPriorityClassShortName LIKE @Search
        ORDER BY JobPriorityClassShortName
        RETURN 0
    END

    IF @LookupId = 115 -- SparePartJobStatus
    BEGIN
        SELECT SparePartJobStatusId AS Id, SparePartJobStatusShortName AS DisplayName, SparePartJobStatusCode AS Code FROM SparePartJobStatus
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND SparePartJobStatusShortName LIKE @Search
        ORDER BY SparePartJobStatusShortName
        RETURN 0
    END

    IF @LookupId = 94 -- CompetenceType
    BEGIN
        SELECT CompetenceTypeId AS Id, CompetenceTypeShortName AS DisplayName, CompetenceTypeCode AS Code FROM CompetenceType
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND CompetenceTypeShortName LIKE @Search
        ORDER BY CompetenceTypeShortName
        RETURN 0
    END

    IF @LookupId = 119 -- PersonnelCompetenceStatus
    BEGIN
        SELECT PersonnelCompetenceStatusId AS Id, PersonnelCompetenceStatusShortName AS DisplayName, PersonnelCompetenceStatusCode AS Code FROM PersonnelCompetenceStatus
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND PersonnelCompetenceStatusShortName LIKE @Search
        ORDER BY PersonnelCompetenceStatusShortName
        RETURN 0
    END

    IF @LookupId = 110 -- RiskLevelClass
    BEGIN
        SELECT RiskLevelClassId AS Id, RiskLevelClassShortName AS DisplayName, RiskLevelClassCode AS Code FROM RiskLevelClass
        WHERE RiskLevelClassShortName LIKE @Search
        ORDER BY RiskLevelClassShortName
        RETURN 0
    END
    IF @LookupId = 114 -- CompetenceGroup
    BEGIN
        SELECT CompetenceGroupId AS Id, CompetenceGroupShortName AS DisplayName, CompetenceGroupCode AS Code FROM CompetenceGroup
        WHERE (@Active = 0 OR ISNULL(Inactive, 0) = 0) AND CompetenceGroupShortName LIKE @Search
        ORDER BY CompetenceGroupShortName
        RETURN 0
    END
    IF @LookupId = 4 -- Model (restrictions Brand, Category)
    BEGIN
        SELECT m.ModelId AS Id, m.ModelShortName AS DisplayName, m.ModelCode AS Code, m.BrandId, m.CategoryId FROM Model m
        WHERE (@Active = 0 OR ISNULL(m.Inactive, 0) = 0) AND m.ModelShortName LIKE @Search
          AND (@Brand IS NULL OR m.BrandId = @Brand)
          AND (@Category IS NULL OR m.CategoryId = @Category)
        ORDER BY m.ModelShortName
        RETURN 0
    END
    IF @LookupId = 6 -- Category (restrictions Brand: categories of the brand's models; Model: the model's category)
    BEGIN
        SELECT c.CategoryId AS Id, c.CategoryShortName AS DisplayName, c.CategoryCode AS Code FROM Category c
        WHERE (@Active = 0 OR ISNULL(c.Inactive, 0) = 0) AND c.CategoryShortName LIKE @Search
          AND (@Brand IS NULL OR c.CategoryId IN (SELECT m.CategoryId FROM Model m WHERE m.BrandId = @Brand))
          AND (@Model IS NULL OR c.CategoryId IN (SELECT m.CategoryId FROM Model m WHERE m.ModelId = @Model))
        ORDER BY c.CategoryShortName
        RETURN 0
    END
    IF @LookupId = 14 -- Brand (restrictions Model: the model's brand; Category: brands with models in it)
    BEGIN
        SELECT b.BrandId AS Id, b.BrandShortName AS DisplayName, b.BrandCode AS Code FROM Brand b
        WHERE (@Active = 0 OR ISNULL(b.Inactive, 0) = 0) AND b.BrandShortName LIKE @Search
          AND (@Model IS NULL OR b.BrandId IN (SELECT m.BrandId FROM Model m WHERE m.ModelId = @Model))
          AND (@Category IS NULL OR b.BrandId IN (SELECT m.BrandId FROM Model m WHERE m.CategoryId = @Category))
        ORDER BY b.BrandShortName
        RETURN 0
    END
    IF @LookupId = 15 -- Site (restriction Location: the location's site)
    BEGIN
        SELECT s.SiteID AS Id, s.SiteShortName AS DisplayName, s.SiteCode AS Code FROM Site s
        WHERE (@Active = 0 OR ISNULL(s.Inactive, 0) = 0) AND s.SiteShortName LIKE @Search
          AND (@Location IS NULL OR s.SiteID IN (SELECT l.SiteId FROM Location l WHERE l.LocationId = @Location))
        ORDER BY s.SiteShortName
        RETURN 0
    END
    IF @LookupId = 16 -- Location (restrictions Site, Branch)
    BEGIN
        SELECT l.LocationId AS Id, l.LocationShortName AS DisplayName, l.LocationCode AS Code, l.SiteId, l.BranchId FROM Location l
        WHERE (@Active = 0 OR ISNULL(l.Inactive, 0) = 0) AND l.LocationShortName LIKE @Search
          AND (@Site IS NULL OR l.SiteId = @Site)
          AND (@Branch IS NULL OR l.BranchId = @Branch)
        ORDER BY l.LocationShortName
        RETURN 0
    END
    IF @LookupId = 17 -- Branch (restriction Organisation)
    BEGIN
        SELECT b.BranchId AS Id, b.BranchShortName AS DisplayName, b.BranchCode AS Code, b.OrganisationId FROM Branch b
        WHERE (@Active = 0 OR ISNULL(b.Inactive, 0) = 0) AND b.BranchShortName LIKE @Search
          AND (@Organisation IS NULL OR b.OrganisationId = @Organisation)
        ORDER BY b.BranchShortName
        RETURN 0
    END
    IF @LookupId = 26 -- Organisation (restriction Branch: the branch's organisation)
    BEGIN
        SELECT o.OrganisationID AS Id, o.OrganisationShortName AS DisplayName, o.OrganisationCode AS Code FROM Organisation o
        WHERE (@Active = 0 OR ISNULL(o.Inactive, 0) = 0) AND o.OrganisationShortName LIKE @Search
          AND (@Branch IS NULL OR o.OrganisationID IN (SELECT b.OrganisationId FROM Branch b WHERE b.BranchId = @Branch))
        ORDER BY o.OrganisationShortName
        RETURN 0
    END
    IF @LookupId = 18 -- Budget
    BEGIN
        SELECT b.BudgetId AS Id, b.BudgetShortName AS DisplayName, b.BudgetCode AS Code FROM Budget b
        WHERE (@Active = 0 OR ISNULL(b.Inactive, 0) = 0) AND b.BudgetShortName LIKE @Search
          AND (@Site IS NULL OR b.SiteId = @Site)
        ORDER BY b.BudgetShortName
        RETURN 0
    END
    IF @LookupId = 21 -- Personnel (restrictions Site, Location, Trainer, Assessor)
    BEGIN
        SELECT p.PersonnelId AS Id, p.PersonnelShortName AS DisplayName, p.PersonnelCode AS Code FROM Personnel p
        WHERE (@Active = 0 OR ISNULL(p.Inactive, 0) = 0) AND p.PersonnelShortName LIKE @Search
          AND (@Site IS NULL OR p.SiteId = @Site)
          AND (@Location IS NULL OR p.LocationId = @Location)
          AND (@Trainer IS NULL OR p.PersonnelId IN (SELECT k.PersonnelId FROM BRINERIA_ModelKeyTrainers k WHERE k.ModelId = @Trainer))
          AND (@Assessor IS NULL OR p.PersonnelId IN (SELECT k.PersonnelId FROM BRINERIA_ModelKeyTrainers k WHERE k.ModelId = @Assessor))
        ORDER BY p.PersonnelShortName
        RETURN 0
    END
    IF @LookupId = 43 -- Engineer
    BEGIN
        SELECT e.PersonnelId AS Id, e.PersonnelShortName AS DisplayName, e.PersonnelCode AS Code FROM vbEngineer e
        WHERE (@Active = 0 OR ISNULL(e.Inactive, 0) = 0) AND e.PersonnelShortName LIKE @Search
        ORDER BY e.PersonnelShortName
        RETURN 0
    END
    IF @LookupId = 97 -- Trainer (restriction Trainer or Assessor: competent trainers of that model)
    BEGIN
        SELECT p.PersonnelId AS Id, p.PersonnelShortName AS DisplayName, p.PersonnelCode AS Code FROM Personnel p
        WHERE p.IsTrainer = 1 AND (@Active = 0 OR ISNULL(p.Inactive, 0) = 0) AND p.PersonnelShortName LIKE @Search
          AND (@Trainer IS NULL OR p.PersonnelId IN (SELECT k.PersonnelId FROM BRINERIA_ModelKeyTrainers k WHERE k.ModelId = @Trainer))
          AND (@Assessor IS NULL OR p.PersonnelId IN (SELECT k.PersonnelId FROM BRINERIA_ModelKeyTrainers k WHERE k.ModelId = @Assessor))
        ORDER BY p.PersonnelShortName
        RETURN 0
    END
    IF @LookupId = 36 -- Asset: [0] id, [1] code, [2] serial number
    BEGIN
        SELECT a.EquipmentId AS Id, a.EquipmentCode, a.SerialNo, a.ModelShortName, a.LocationShortName FROM vbAsset a
        WHERE (@Active = 0 OR ISNULL(a.Inactive, 0) = 0)
          AND (a.EquipmentCode LIKE @Search OR a.SerialNo LIKE @Search)
          AND (@Site IS NULL OR a.SiteId = @Site)
          AND (@Location IS NULL OR a.LocationId = @Location)
          AND (@Model IS NULL OR a.ModelId = @Model)
        ORDER BY a.EquipmentCode
        RETURN 0
    END
    IF @LookupId = 49 -- Job: [0] id, [1] code, [2] asset code
    BEGIN
        SELECT j.JobId AS Id, j.JobCode, j.EquipmentCode, j.JobStatusShortName FROM vbJob j
        WHERE (@Active = 0 OR ISNULL(j.Inactive, 0) = 0) AND (j.JobCode LIKE @Search OR j.EquipmentCode LIKE @Search)
        ORDER BY j.JobCode
        RETURN 0
    END
    IF @LookupId = 46 -- SparePart: [0] id, [1] code, [2] name, [3] description, [4] stock, [5] supplier code, [6] part no, [7] group, [8] sub group
    BEGIN
        SELECT s.SparePartId AS Id, s.SparePartCode, s.SparePartShortName, s.SparePartDescription, s.Stock,
               su.SupplierCode, s.PartNo, c.SparePartCategoryShortName AS PartGroup, s.SubGroup
        FROM SparePart s
        LEFT JOIN Supplier su ON su.SupplierId = s.DefaultSupplierId
        LEFT JOIN SparePartCategory c ON c.SparePartCategoryId = s.SparePartCategoryId
        WHERE (@Active = 0 OR ISNULL(s.Inactive, 0) = 0)
          AND (s.SparePartCode LIKE @Search OR s.SparePartShortName LIKE @Search OR s.PartNo LIKE @Search)
        ORDER BY s.SparePartCode
        RETURN 0
    END
    IF @LookupId = 47 -- SparePartLocationLookup (restriction SparePart): [0] id, [1] bin, [5] location
    BEGIN
        SELECT x.SparePartLocationId AS Id, x.SparePartLocationShortName AS DisplayName, x.SparePartLocationCode AS Code, x.Stock, x.LocationId, l.LocationShortName
        FROM SparePartLocation x
        LEFT JOIN Location l ON l.LocationId = x.LocationId
        WHERE (@Active = 0 OR ISNULL(x.Inactive, 0) = 0) AND x.SparePartLocationShortName LIKE @Search
          AND (@SparePart IS NULL OR x.SparePartId = @SparePart)
        ORDER BY x.SparePartLocationShortName
        RETURN 0
    END
    SET @msg = 'No lookup ' + CAST(@LookupId AS varchar(10))
    SELECT CAST(NULL AS nvarchar(50)) AS Id, CAST(NULL AS nvarchar(255)) AS DisplayName WHERE 1 = 0
    RETURN 1
END
GO

-- qGetFilterListForView: saved filters of a view visible to a user. @Sharing (FilterShareType):
-- 0 the user's own, 1 shared by users of the user's group, 2 all shared, 3 shared by users of the user's team.
CREATE PROCEDURE qGetFilterListForView
    @ViewId int,
    @UserId nvarchar(50),
    @Sharing int
AS
BEGIN
    SELECT f.ExplorerFilterId, f.ExplorerFilterName, f.ExplorerFilterDescription, f.Shared, f.UserId, f.ViewId,
           f.Filter, f.FilterType, f.OutlookFieldName, f.OutlookComparator
    FROM ExplorerFilter f
    WHERE f.ViewId = @ViewId
      AND ((@Sharing = 0 AND f.UserId = @UserId)
        OR (@Sharing = 1 AND f.Shared = 1 AND f.UserId IN (SELECT g2.UserId FROM UserGrouplk g2
                WHERE g2.GroupId IN (SELECT g1.GroupId FROM UserGrouplk g1 WHERE g1.UserId = @UserId)))
        OR (@Sharing = 2 AND f.Shared = 1)
        OR (@Sharing = 3 AND f.Shared = 1 AND f.UserId IN (SELECT u2.UserId FROM [User] u2
                INNER JOIN Personnel p2 ON p2.PersonnelId = u2.PersonnelId
                WHERE p2.TeamId IN (SELECT p1.TeamId FROM [User] u1 INNER JOIN Personnel p1 ON p1.PersonnelId = u1.PersonnelId
                                    WHERE u1.UserId = @UserId))))
    ORDER BY f.ExplorerFilterName
END
GO

-- qGetGridColumnsByView: Id (ExplorerGridColumn.Id as text) and heading of a view's columns.
-- @Mode 1: the user's chosen columns (ExplorerGridUserColumn, else everyone's default); any other mode:
-- every column of the view that is not hidden.
CREATE PROCEDURE qGetGridColumnsByView
    @ViewId int,
    @Mode int,
    @UserId nvarchar(50) = NULL
AS
BEGIN
    DECLARE @Count int
    IF @Mode = 1
    BEGIN
        SELECT @Count = COUNT(*) FROM ExplorerGridUserColumn WHERE UserId = @UserId AND ViewId = @ViewId
        IF @Count > 0
        BEGIN
            SELECT CAST(c.Id AS nvarchar(50)) AS Id, ISNULL(u.ColumnHeading, c.ColumnHeading) AS ColumnHeading
            FROM ExplorerGridUserColumn u
            INNER JOIN ExplorerGridColumn c ON CAST(c.Id AS nvarchar(50)) = u.ColumnId
            WHERE u.UserId = @UserId AND u.ViewId = @ViewId
            ORDER BY u.Ordinal
            RETURN 0
        END
        SELECT CAST(c.Id AS nvarchar(50)) AS Id, ISNULL(u.ColumnHeading, c.ColumnHeading) AS ColumnHeading
        FROM ExplorerGridUserColumn u
        INNER JOIN ExplorerGridColumn c ON CAST(c.Id AS nvarchar(50)) = u.ColumnId
        WHERE u.UserId IS NULL AND u.ViewId = @ViewId
        ORDER BY u.Ordinal
        RETURN 0
    END
    SELECT CAST(c.Id AS nvarchar(50)) AS Id, c.ColumnHeading
    FROM ExplorerGridColumn c
    WHERE c.ViewId = @ViewId AND ISNULL(c.Hide, 0) = 0
    ORDER BY c.Ordinal
    RETURN 0
END
GO

-- BRINERIA_qGetLinkedDocuments: documents linked to a record (ExplorerDocumentLink.EntityId = @Pk and
-- EntityTypeId = @EntityTypeId); for an asset (SQLView 5) also those linked to its model (IP2EntityType Model = 11).
CREATE PROCEDURE BRINERIA_qGetLinkedDocuments
    @SqlViewId int,
    @Pk nvarchar(50),
    @EntityTypeId int
AS
BEGIN
    DECLARE @ModelId nvarchar(50)
    SET @ModelId = NULL
    IF @SqlViewId = 5
    BEGIN
        SELECT @ModelId = ModelId FROM Equipment WHERE EquipmentID = @Pk
    END
    SELECT d.DocumentId, d.DocumentCode, d.DocumentShortName, dt.DocumentTypeShortName,
           d.DocumentLongName AS DocumentFullName, d.DocumentDescription, d.DocumentIssueDate, d.DocumentVersion,
           d.CreationDate, d.ModificationDate, d.Author, d.DocumentPath, d.DocumentLocation, dc.DocumentClassShortName,
           l.DocumentLinkId, d.IsWebDocument,
           CAST(CASE WHEN d.DocumentData IS NULL THEN 0 ELSE 1 END AS bit) AS EmbeddedDocument
    FROM ExplorerDocumentLink l
    INNER JOIN ExplorerDocument d ON d.DocumentId = l.DocumentId
    LEFT JOIN DocumentType dt ON dt.DocumentTypeId = d.DocumentTypeId
    LEFT JOIN DocumentClass dc ON dc.DocumentClassId = d.DocumentClassId
    WHERE ISNULL(d.Inactive, 0) = 0
      AND ((l.EntityId = @Pk AND l.EntityTypeId = @EntityTypeId)
        OR (@ModelId IS NOT NULL AND l.EntityId = @ModelId AND l.EntityTypeId = 11))
    ORDER BY d.DocumentCode
END
GO

-- qGetLinkedDocuments: the same list (DocumentService.GetDocumentLinks' other form).
CREATE PROCEDURE qGetLinkedDocuments
    @SqlViewId int,
    @Pk nvarchar(50),
    @EntityTypeId int
AS
BEGIN
    EXEC BRINERIA_qGetLinkedDocuments @SqlViewId, @Pk, @EntityTypeId
END
GO

-- pppJob_4_DeleteAll: removes every labour task of a job (@pk = JobId) before the edited list is saved again.
CREATE PROCEDURE pppJob_4_DeleteAll
    @pk nvarchar(50),
    @Msg varchar(1024) = NULL OUTPUT
AS
BEGIN
    DELETE FROM JobTask WHERE JobId = @pk
    SET @Msg = ''
    RETURN 0
END
GO

-- pppJob_4: adds one labour task to a job. @Pk and @JobId both carry the job id.
CREATE PROCEDURE pppJob_4
    @Pk nvarchar(50),
    @UserId nvarchar(50) = NULL,
    @Msg varchar(1024) = NULL OUTPUT,
    @JobId nvarchar(50) = NULL,
    @JobTaskNo float = NULL,
    @JobTaskStatusId nvarchar(50) = NULL,
    @JobTaskTypeId nvarchar(50) = NULL,
    @TaskStartDate datetime = NULL,
    @TaskEndDate datetime = NULL,
    @PersonnelId nvarchar(50) = NULL,
    @Hours float = NULL,
    @JobTaskDescription nvarchar(max) = NULL,
    @HourlyRate money = NULL,
    @HourlyRateVAT float = NULL,
    @Billable bit = NULL,
    @TravelHours float = NULL,
    @Mileage float = NULL
AS
BEGIN
    DECLARE @Count int
    DECLARE @JobTaskId nvarchar(50)
    SET @Msg = ''
    IF @JobId IS NULL
    BEGIN
        SET @JobId = @Pk
    END
    SELECT @Count = COUNT(*) FROM Job WHERE JobId = @JobId
    IF @Count = 0
    BEGIN
        SET @Msg = 'Job not found'
        RETURN 1
    END
    IF @JobTaskNo IS NULL
    BEGIN
        SELECT @JobTaskNo = ISNULL(MAX(JobTaskNo), 0) + 1 FROM JobTask WHERE JobId = @JobId
    END
    SET @JobTaskId = CAST(NEWID() AS nvarchar(50))
    INSERT INTO JobTask (JobTaskId, JobId, JobTaskNo, JobTaskStatusId, JobTaskTypeId, DoneById, JobTaskDescription,
                         TaskStartDate, TaskEndDate, Hours, HourlyRate, HourlyRateVAT, Billable, TravelHours, Mileage,
                         CreatedById, CreationDate)
    VALUES (@JobTaskId, @JobId, @JobTaskNo, @JobTaskStatusId, @JobTaskTypeId, @PersonnelId, @JobTaskDescription,
            @TaskStartDate, @TaskEndDate, @Hours, @HourlyRate, @HourlyRateVAT, @Billable, @TravelHours, @Mileage,
            @UserId, GETDATE())
    RETURN 0
END
GO

-- pppJob_6_DeleteAll: removes every spare part of a job (@pk = JobId) before the edited list is saved again.
CREATE PROCEDURE pppJob_6_DeleteAll
    @pk nvarchar(50),
    @Msg varchar(1024) = NULL OUTPUT
AS
BEGIN
    DELETE FROM SparePartJob WHERE JobId = @pk
    SET @Msg = ''
    RETURN 0
END
GO

-- pppJob_6: adds one spare part to a job; without @SparePartId it is a non-stock part named @NonStockPart.
CREATE PROCEDURE pppJob_6
    @Pk nvarchar(50),
    @UserId nvarchar(50) = NULL,
    @Msg varchar(1024) = NULL OUTPUT,
    @JobId nvarchar(50) = NULL,
    @SparePartId nvarchar(50) = NULL,
    @NonStockPart nvarchar(255) = NULL,
    @SparePartLocationId nvarchar(50) = NULL,
    @Quantity int = NULL,
    @UnitPrice money = NULL,
    @UnitPriceVAT float = NULL,
    @OrderNo nvarchar(50) = NULL,
    @Notes nvarchar(max) = NULL,
    @DateUsed datetime = NULL,
    @BudgetId nvarchar(50) = NULL,
    @SparePartJobStatusId nvarchar(50) = NULL,
    @RecommendStock bit = NULL,
    @Billable bit = NULL
AS
BEGIN
    DECLARE @Count int
    DECLARE @SparePartJobId nvarchar(50)
    SET @Msg = ''
    IF @JobId IS NULL
    BEGIN
        SET @JobId = @Pk
    END
    SELECT @Count = COUNT(*) FROM Job WHERE JobId = @JobId
    IF @Count = 0
    BEGIN
        SET @Msg = 'Job not found'
        RETURN 1
    END
    IF @SparePartId IS NOT NULL
    BEGIN
        SET @NonStockPart = NULL
    END
    SET @SparePartJobId = CAST(NEWID() AS nvarchar(50))
    INSERT INTO SparePartJob (SparePartJobId, SparePartId, JobId, NonStockPart, Quantity, SparePartLocationId, UnitPrice,
                              UnitPriceVAT, OrderNo, DateUsed, BudgetId, Notes, SparePartJobStatusId, RecommendStock, Billable,
                              CreatedById, CreationDate)
    VALUES (@SparePartJobId, @SparePartId, @JobId, @NonStockPart, @Quantity, @SparePartLocationId, @UnitPrice,
            @UnitPriceVAT, @OrderNo, @DateUsed, @BudgetId, @Notes, @SparePartJobStatusId, @RecommendStock, @Billable,
            @UserId, GETDATE())
    RETURN 0
END
GO

-- qGetModelInfo: defaults an asset takes from its model.
CREATE PROCEDURE qGetModelInfo
    @pk nvarchar(50)
AS
BEGIN
    SELECT m.BrandId, m.CategoryId, m.RiskLevelId, m.RBMLikelihood, m.RBMConsequence
    FROM Model m
    WHERE m.ModelId = @pk
END
GO

-- qGetLocationInfo: site, organisation (of the branch) and branch of a location.
CREATE PROCEDURE qGetLocationInfo
    @pk nvarchar(50)
AS
BEGIN
    SELECT l.SiteId, b.OrganisationId, l.BranchId
    FROM Location l
    LEFT JOIN Branch b ON b.BranchId = l.BranchId
    WHERE l.LocationId = @pk
END
GO

-- qGetJobEquipmentInfo: what a new job takes from its asset (@pk = EquipmentId).
CREATE PROCEDURE qGetJobEquipmentInfo
    @pk nvarchar(50)
AS
BEGIN
    SELECT a.BrandShortName, a.ModelShortName, a.CategoryShortName, a.OrganisationShortName, a.BranchShortName,
           a.SiteShortName, a.LocationShortName, a.SupportLevelId, a.JobPriorityId, a.PatientId, a.TechnicianId,
           a.LastSeenDate, a.WarrantyEndsDate, a.TeamId, a.BudgetId, a.CustomerId
    FROM vbAsset a
    WHERE a.EquipmentId = @pk
END
GO

-- BRINERIA_GetUserRestrictions: restriction SQL of a user for a SQLView ('' when none); typed adapter
-- BRINERIA_GetUserRestrictions.Get(userId, sqlViewId, ref restrictions).
CREATE PROCEDURE BRINERIA_GetUserRestrictions
    @UserId nvarchar(50),
    @SqlViewId int,
    @Restrictions nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET @Restrictions = ''
    SELECT @Restrictions = ISNULL(r.Restriction, '') FROM BRINERIA_UserRestriction r
    WHERE r.UserId = @UserId AND r.SqlViewId = @SqlViewId
    RETURN 0
END
GO

-- BRINERIA_GetBaseFiltersByUserId: the user's base filters of an explorer view (Filter, FilterType = FilterClass):
-- the user's default saved filters and the filter of the user's group (BRINERIAAssetFilter / BRINERIAJobFilter, SQL).
CREATE PROCEDURE BRINERIA_GetBaseFiltersByUserId
    @UserId nvarchar(50),
    @ViewId int
AS
BEGIN
    SELECT f.Filter, f.FilterType
    FROM ExplorerFilter f
    WHERE f.ViewId = @ViewId AND f.UserId = @UserId AND f.[Default] = 1 AND f.Filter IS NOT NULL
    UNION ALL
    SELECT CASE WHEN @ViewId = 98 THEN g.BRINERIAAssetFilter ELSE g.BRINERIAJobFilter END AS Filter, 5 AS FilterType
    FROM UserGrouplk ug
    INNER JOIN [Group] g ON g.GroupId = ug.GroupId
    WHERE ug.UserId = @UserId
      AND ((@ViewId = 98 AND ISNULL(g.BRINERIAAssetFilter, '') <> '')
        OR (@ViewId = 111 AND ISNULL(g.BRINERIAJobFilter, '') <> ''))
END
GO

-- qBRINERIA_GetViewFieldExplorerMapping: the fields of an explorer view (ColumnId = ExplorerGridColumn.Id,
-- DataType as a SQL type name from ExplorerGridColumn.DataType: 1 float, 4 ntext, 7 datetime, 8 int, 9 bit, else nvarchar).
CREATE PROCEDURE qBRINERIA_GetViewFieldExplorerMapping
    @ViewId int,
    @ViewName nvarchar(128)
AS
BEGIN
    SELECT c.Id AS ColumnId, @ViewName AS ViewName, c.RawName AS FieldName, c.ColumnHeading,
           CASE c.DataType WHEN 1 THEN 'float' WHEN 4 THEN 'ntext' WHEN 7 THEN 'datetime' WHEN 8 THEN 'int'
                           WHEN 9 THEN 'bit' ELSE 'nvarchar' END AS DataType,
           ISNULL(c.IsPK, 0) AS IsPK
    FROM ExplorerGridColumn c
    WHERE c.ViewId = @ViewId
    ORDER BY c.Ordinal
END
GO

-- qBRINERIA_GetDefaultUserColumnsByView: the grid columns of a user for a view (typed adapter
-- ExplorerGridColumn.GetDefaultUserColumnsByView): the user's own rows, else everyone's default rows.
CREATE PROCEDURE qBRINERIA_GetDefaultUserColumnsByView
    @UserId nvarchar(50),
    @ViewId int
AS
BEGIN
    DECLARE @Count int
    SELECT @Count = COUNT(*) FROM ExplorerGridUserColumn WHERE UserId = @UserId AND ViewId = @ViewId
    IF @Count > 0
    BEGIN
        SELECT u.ColumnId, ISNULL(u.ColumnHeading, '') AS ColumnHeading, ISNULL(u.DisplayWidth, 0) AS DisplayWidth, u.Ordinal,
               ISNULL(u.CalculatedFieldDefinition, '') AS CalculatedFieldDefinition,
               ISNULL(u.CalculatedFieldPublicName, '') AS CalculatedFieldPublicName,
               ISNULL(u.CalculatedFieldColumnHeading, '') AS CalculatedFieldColumnHeading
        FROM ExplorerGridUserColumn u
        WHERE u.UserId = @UserId AND u.ViewId = @ViewId
        ORDER BY u.Ordinal
        RETURN 0
    END
    SELECT u.ColumnId, ISNULL(u.ColumnHeading, '') AS ColumnHeading, ISNULL(u.DisplayWidth, 0) AS DisplayWidth, u.Ordinal,
           ISNULL(u.CalculatedFieldDefinition, '') AS CalculatedFieldDefinition,
           ISNULL(u.CalculatedFieldPublicName, '') AS CalculatedFieldPublicName,
           ISNULL(u.CalculatedFieldColumnHeading, '') AS CalculatedFieldColumnHeading
    FROM ExplorerGridUserColumn u
    WHERE u.UserId IS NULL AND u.ViewId = @ViewId
    ORDER BY u.Ordinal
    RETURN 0
END
GO

-- qBRINERIA_GetSysFieldsByDBXEntityTypeId: public -> private field names of an entity type (typed adapter
-- SysFields.FillByDBXEntityTypeId).
CREATE PROCEDURE qBRINERIA_GetSysFieldsByDBXEntityTypeId
    @DBXEntityTypeId int
AS
BEGIN
    SELECT s.EntityId, s.PublicName_2, s.PrivateName_2
    FROM SysFields s
    WHERE s.EntityId = @DBXEntityTypeId
END
GO
