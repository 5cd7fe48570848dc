-- Equip database: small sample data (after 01-03). Sign-ins are listed in Database/README.md.
-- Passwords are stored as 001 UserService stores them (its SimpleEncrypt, seeded with the login's length).
-- ExplorerGridColumn rows are inserted first into an empty table, so their identity ids are 1-12 (assets)
-- and 13-24 (jobs); ExplorerGridUserColumn refers to them by those ids.

-- organisations, branches (services), sites, locations; AnnonymousLogin marks what anonymous visitors see
INSERT INTO Organisation (OrganisationID, OrganisationCode, OrganisationShortName, Inactive, Tel1) VALUES (N'ORG001', N'NHT', N'Northfield Health Trust', 0, N'01632 960001')
INSERT INTO Organisation (OrganisationID, OrganisationCode, OrganisationShortName, Inactive, Tel1) VALUES (N'ORG002', N'FWS', N'Fairway Services Ltd', 0, N'01632 960002')
GO

INSERT INTO Branch (BranchId, BranchCode, BranchShortName, OrganisationId, Inactive, AnnonymousLogin) VALUES (N'BRA001', N'CE', N'Clinical Engineering', N'ORG001', 0, 0)
INSERT INTO Branch (BranchId, BranchCode, BranchShortName, OrganisationId, Inactive, AnnonymousLogin) VALUES (N'BRA002', N'RAD', N'Radiology', N'ORG001', 0, 1)
INSERT INTO Branch (BranchId, BranchCode, BranchShortName, OrganisationId, Inactive, AnnonymousLogin) VALUES (N'BRA003', N'FS', N'Field Service', N'ORG002', 0, 0)
GO

INSERT INTO Site (SiteID, SiteCode, SiteShortName, Inactive, OrganisationId, Tel1, AnnonymousLogin) VALUES (N'SIT001', N'GEN', N'General Hospital', 0, N'ORG001', N'01632 960100', 0)
INSERT INTO Site (SiteID, SiteCode, SiteShortName, Inactive, OrganisationId, Tel1, AnnonymousLogin) VALUES (N'SIT002', N'NTH', N'North Clinic', 0, N'ORG001', N'01632 960200', 1)
INSERT INTO Site (SiteID, SiteCode, SiteShortName, Inactive, OrganisationId, Tel1, AnnonymousLogin) VALUES (N'SIT003', N'OLD', N'Old Annexe', 1, N'ORG001', NULL, 0)
GO

INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC001', N'W1', N'Ward 1', N'SIT001', N'BRA001', 0, 0, N'01632 960300')
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC002', N'W2', N'Ward 2', N'SIT001', N'BRA001', 0, 1, N'01632 960301')
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC003', N'ICU', N'Intensive Care', N'SIT001', N'BRA001', 0, 0, N'01632 960302')
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC004', N'XR', N'X-Ray', N'SIT001', N'BRA002', 0, 0, N'01632 960303')
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC005', N'OPD', N'Outpatients', N'SIT002', N'BRA001', 0, 0, N'01632 960304')
INSERT INTO Location (LocationId, LocationCode, LocationShortName, SiteId, BranchId, Inactive, AnnonymousLogin, Tel1) VALUES (N'LOC006', N'WS', N'Workshop', N'SIT001', N'BRA003', 0, 1, N'01632 960305')
GO

INSERT INTO Team (TeamId, TeamCode, TeamShortName, Inactive, Tel1) VALUES (N'TEA001', N'EBME', N'EBME Team', 0, N'01632 960500')
INSERT INTO Team (TeamId, TeamCode, TeamShortName, Inactive, Tel1) VALUES (N'TEA002', N'IMG', N'Imaging Team', 0, N'01632 960501')
GO

INSERT INTO Salutation (SalutationId, SalutationCode, SalutationShortName, Inactive) VALUES (N'SAL001', N'MR', N'Mr', 0)
INSERT INTO Salutation (SalutationId, SalutationCode, SalutationShortName, Inactive) VALUES (N'SAL002', N'MS', N'Ms', 0)
INSERT INTO Salutation (SalutationId, SalutationCode, SalutationShortName, Inactive) VALUES (N'SAL003', N'DR', N'Dr', 0)
GO

INSERT INTO PersonnelType (PersonnelTypeId, PersonnelTypeCode, PersonnelTypeShortName, Inactive) VALUES (N'PTY001', N'ENG', N'Engineer', 0)
INSERT INTO PersonnelType (PersonnelTypeId, PersonnelTypeCode, PersonnelTypeShortName, Inactive) VALUES (N'PTY002', N'CLN', N'Clinician', 0)
INSERT INTO PersonnelType (PersonnelTypeId, PersonnelTypeCode, PersonnelTypeShortName, Inactive) VALUES (N'PTY003', N'ADM', N'Administrator', 0)
GO

INSERT INTO StaffGrade (StaffGradeId, StaffGradeCode, StaffGradeShortName, Inactive) VALUES (N'SGR001', N'B5', N'Band 5', 0)
INSERT INTO StaffGrade (StaffGradeId, StaffGradeCode, StaffGradeShortName, Inactive) VALUES (N'SGR002', N'B6', N'Band 6', 0)
GO

-- personnel
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER001', N'P1001', N'Dana Demo', N'Dana', N'Demo', N'dana.demo@example.org', N'SIT001', N'LOC006', N'E1001', N'TEA001', 1, 1, 0, N'ORG001', N'BRA001', N'PTY001', N'01632 960701', N'07700 900701', 1, 0, 0, 0, NULL)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER002', N'P1002', N'Eric Engineer', N'Eric', N'Engineer', N'eric.engineer@example.org', N'SIT001', N'LOC006', N'E1002', N'TEA001', 1, 0, 0, N'ORG001', N'BRA001', N'PTY001', N'01632 960702', N'07700 900702', 1, 0, 0, 0, NULL)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER003', N'P1003', N'Ines Imaging', N'Ines', N'Imaging', N'ines.imaging@example.org', N'SIT001', N'LOC004', N'E1003', N'TEA002', 1, 1, 0, N'ORG001', N'BRA001', N'PTY001', N'01632 960703', N'07700 900703', 1, 0, 0, 0, NULL)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER004', N'P1004', N'Olga Oldhand', N'Olga', N'Oldhand', N'olga.oldhand@example.org', N'SIT001', N'LOC001', N'E1004', N'TEA001', 0, 0, 0, N'ORG001', N'BRA001', N'PTY002', N'01632 960704', N'07700 900704', 1, 0, 0, 0, NULL)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER005', N'P1005', N'Nora North', N'Nora', N'North', N'nora.north@example.org', N'SIT002', N'LOC005', N'E1005', N'TEA001', 0, 0, 0, N'ORG001', N'BRA001', N'PTY002', N'01632 960705', N'07700 900705', 1, 0, 0, 0, NULL)
INSERT INTO Personnel (PersonnelId, PersonnelCode, PersonnelShortName, FirstName, LastName, EMail, SiteId, LocationId, Payroll, TeamId, IsEngineer, IsTrainer, Inactive, OrganisationId, BranchId, PersonnelTypeId, Tel1, Mobile1, IsStaff, IsProfessional, MaternityLeave, LongTermLeave, DomainLogin) VALUES (N'PER006', N'P1006', N'Rick Reader', N'Rick', N'Reader', N'rick.reader@example.org', N'SIT001', N'LOC002', N'E1006', NULL, 0, 0, 0, N'ORG001', N'BRA001', N'PTY002', N'01632 960706', N'07700 900706', 1, 0, 0, 0, NULL)
GO

-- groups: rights to the asset and job pages, base filters
INSERT INTO [Group] (GroupId, GroupCode, GroupShortName, BRINERIACanSeeJobs, BRINERIACanSeeAssets, BRINERIACanAddJob, BRINERIACanAddAsset, BRINERIACanEditJob, BRINERIACanEditAsset, BRINERIAAssetFilter, BRINERIAJobFilter) VALUES (N'GRP001', N'WEB', N'Web users', 1, 1, 1, 1, 1, 1, N'ISNULL(Inactive, 0) = 0', NULL)
INSERT INTO [Group] (GroupId, GroupCode, GroupShortName, BRINERIACanSeeJobs, BRINERIACanSeeAssets, BRINERIACanAddJob, BRINERIACanAddAsset, BRINERIACanEditJob, BRINERIACanEditAsset, BRINERIAAssetFilter, BRINERIAJobFilter) VALUES (N'GRP002', N'VIEW', N'Viewers', 1, 1, 0, 0, 0, 0, NULL, NULL)
INSERT INTO [Group] (GroupId, GroupCode, GroupShortName, BRINERIACanSeeJobs, BRINERIACanSeeAssets, BRINERIACanAddJob, BRINERIACanAddAsset, BRINERIACanEditJob, BRINERIACanEditAsset, BRINERIAAssetFilter, BRINERIAJobFilter) VALUES (N'GRP003', N'NONE', N'No list access', 0, 0, 0, 0, 0, 0, NULL, NULL)
GO

-- users: demo/demo123 (active, personnel, admin), olduser/old123 (inactive), nopers/nopers1 (no personnel), norights/norights1 (no asset or job rights), north/north123 (restricted)
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin, UserGroupId, GroupId) VALUES (N'USR001', N'DEMO', N'demo', N'demo', N'1127968', N'PER001', 0, 1, N'GRP001', N'GRP001')
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin, UserGroupId, GroupId) VALUES (N'USR002', N'OLDUSER', N'olduser', N'olduser', N'6998467', N'PER004', 1, 0, N'GRP002', N'GRP002')
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin, UserGroupId, GroupId) VALUES (N'USR003', N'NOPERS', N'nopers', N'nopers', N'20128512', NULL, 0, 0, N'GRP002', N'GRP002')
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin, UserGroupId, GroupId) VALUES (N'USR004', N'NORIGHTS', N'norights', N'norights', N'8780452656', N'PER006', 0, 0, N'GRP003', N'GRP003')
INSERT INTO [User] (UserId, UserCode, UserShortName, LoginName, Password, PersonnelId, Inactive, IsUserAdmin, UserGroupId, GroupId) VALUES (N'USR005', N'NORTH', N'north', N'north', N'25008825', N'PER005', 0, 0, N'GRP002', N'GRP002')
GO

INSERT INTO UserGrouplk (UserId, GroupId) VALUES (N'USR001', N'GRP001')
INSERT INTO UserGrouplk (UserId, GroupId) VALUES (N'USR002', N'GRP002')
INSERT INTO UserGrouplk (UserId, GroupId) VALUES (N'USR003', N'GRP002')
INSERT INTO UserGrouplk (UserId, GroupId) VALUES (N'USR004', N'GRP003')
INSERT INTO UserGrouplk (UserId, GroupId) VALUES (N'USR005', N'GRP002')
GO

INSERT INTO BRINERIA_User (UserId, ShowAssets, ShowJobs, ShowServiceHistory) VALUES (N'USR001', 1, 1, 1)
INSERT INTO BRINERIA_User (UserId, ShowAssets, ShowJobs, ShowServiceHistory) VALUES (N'USR005', 1, 1, 0)
GO

-- north sees only North Clinic
INSERT INTO BRINERIA_UserRestriction (UserId, SqlViewId, Restriction) VALUES (N'USR005', 5, N'( SiteId = ''SIT002'' )')
INSERT INTO BRINERIA_UserRestriction (UserId, SqlViewId, Restriction) VALUES (N'USR005', 18, N'( SiteId = ''SIT002'' )')
GO

INSERT INTO Brand (BrandId, BrandCode, BrandShortName, Inactive, Tel1) VALUES (N'BRD001', N'PHI', N'Philips', 0, N'0800 000 001')
INSERT INTO Brand (BrandId, BrandCode, BrandShortName, Inactive, Tel1) VALUES (N'BRD002', N'GE', N'GE Healthcare', 0, N'0800 000 002')
INSERT INTO Brand (BrandId, BrandCode, BrandShortName, Inactive, Tel1) VALUES (N'BRD003', N'BAX', N'Baxter', 0, N'0800 000 003')
INSERT INTO Brand (BrandId, BrandCode, BrandShortName, Inactive, Tel1) VALUES (N'BRD004', N'WA', N'Welch Allyn', 0, N'0800 000 004')
GO

INSERT INTO Category (CategoryId, CategoryCode, CategoryShortName, Inactive) VALUES (N'CAT001', N'MON', N'Patient Monitor', 0)
INSERT INTO Category (CategoryId, CategoryCode, CategoryShortName, Inactive) VALUES (N'CAT002', N'PMP', N'Infusion Pump', 0)
INSERT INTO Category (CategoryId, CategoryCode, CategoryShortName, Inactive) VALUES (N'CAT003', N'XRY', N'X-Ray Unit', 0)
INSERT INTO Category (CategoryId, CategoryCode, CategoryShortName, Inactive) VALUES (N'CAT004', N'THM', N'Thermometer', 0)
GO

INSERT INTO RiskLevelClass (RiskLevelClassId, RiskLevelClassCode, RiskLevelClassShortName) VALUES (N'RLC001', N'H', N'High')
INSERT INTO RiskLevelClass (RiskLevelClassId, RiskLevelClassCode, RiskLevelClassShortName) VALUES (N'RLC002', N'M', N'Medium')
INSERT INTO RiskLevelClass (RiskLevelClassId, RiskLevelClassCode, RiskLevelClassShortName) VALUES (N'RLC003', N'L', N'Low')
GO

INSERT INTO RiskLevel (RiskLevelId, RiskLevelCode, RiskLevelShortName, Inactive, RiskLevelClassId) VALUES (N'RSK001', N'H', N'High risk', 0, N'RLC001')
INSERT INTO RiskLevel (RiskLevelId, RiskLevelCode, RiskLevelShortName, Inactive, RiskLevelClassId) VALUES (N'RSK002', N'M', N'Medium risk', 0, N'RLC002')
INSERT INTO RiskLevel (RiskLevelId, RiskLevelCode, RiskLevelShortName, Inactive, RiskLevelClassId) VALUES (N'RSK003', N'L', N'Low risk', 0, N'RLC003')
GO

-- models, brands, categories
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD001', N'MX450', N'IntelliVue MX450', N'BRD001', N'CAT001', N'RSK001', 4, 5, 0, 1, 12, 8, NULL)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD002', N'B40', N'B40 Monitor', N'BRD002', N'CAT001', N'RSK001', 4, 4, 0, 1, 12, 8, NULL)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD003', N'COLL', N'Colleague Pump', N'BRD003', N'CAT002', N'RSK001', 3, 5, 0, 1, 12, 8, NULL)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD004', N'SIGMA', N'Sigma Spectrum', N'BRD003', N'CAT002', N'RSK002', 3, 4, 0, 1, 12, 8, NULL)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD005', N'AMX4', N'AMX 4 Mobile X-Ray', N'BRD002', N'CAT003', N'RSK002', 2, 5, 0, 1, 12, 8, NULL)
INSERT INTO Model (ModelId, ModelCode, ModelShortName, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, Inactive, PPM, ServiceIntervalMonths, Life, ListPrice) VALUES (N'MOD006', N'SURE', N'SureTemp Plus', N'BRD004', N'CAT004', N'RSK003', 2, 1, 0, 1, 12, 8, NULL)
GO

INSERT INTO EquipmentStatus (EquipmentStatusId, EquipmentStatusCode, EquipmentStatusShortName, Inactive) VALUES (N'EST001', N'USE', N'In use', 0)
INSERT INTO EquipmentStatus (EquipmentStatusId, EquipmentStatusCode, EquipmentStatusShortName, Inactive) VALUES (N'EST002', N'REP', N'Under repair', 0)
INSERT INTO EquipmentStatus (EquipmentStatusId, EquipmentStatusCode, EquipmentStatusShortName, Inactive) VALUES (N'EST003', N'CON', N'Condemned', 0)
GO

INSERT INTO SupportLevel (SupportLevelId, SupportLevelCode, SupportLevelShortName, Inactive) VALUES (N'SUP001', N'IH', N'In-house', 0)
INSERT INTO SupportLevel (SupportLevelId, SupportLevelCode, SupportLevelShortName, Inactive) VALUES (N'SUP002', N'CON', N'Contract', 0)
GO

INSERT INTO Supplier (SupplierId, SupplierCode, SupplierShortName, Inactive, SupplierCode2, Tel1) VALUES (N'SUPP01', N'PHIL', N'Philips UK', 0, N'PH-UK', N'0800 100 001')
INSERT INTO Supplier (SupplierId, SupplierCode, SupplierShortName, Inactive, SupplierCode2, Tel1) VALUES (N'SUPP02', N'KES', N'Kestrel Supplies', 0, N'KS-01', N'0800 100 002')
GO

INSERT INTO Customer (CustomerId, CustomerCode, CustomerShortName, Inactive, Tel1) VALUES (N'CUS001', N'NHT', N'Northfield Health Trust', 0, N'01632 960001')
GO

INSERT INTO Budget (BudgetId, BudgetCode, BudgetShortName, SiteId, Inactive) VALUES (N'BUD001', N'B100', N'Maintenance', N'SIT001', 0)
INSERT INTO Budget (BudgetId, BudgetCode, BudgetShortName, SiteId, Inactive) VALUES (N'BUD002', N'B200', N'Capital', N'SIT001', 0)
GO

INSERT INTO PPMSchedule (PPMScheduleId, PPMScheduleCode, PPMScheduleShortName, Inactive) VALUES (N'PPM001', N'ANN', N'Annual service', 0)
GO

-- 20 assets (EQP020 is inactive and hidden by the Web users group filter)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP001', N'10001', N'A-0007', N'SNMX01037', N'MOD001', N'BRD001', N'CAT001', N'RSK001', 4, 5, N'EST001', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER002', N'SUPP01', N'CUS001', N'BUD001', N'2019-02-15T00:00:00', 625.0, 20.0, N'2021-02-15T00:00:00', N'2026-02-02T10:00:00', N'2026-01-01T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP002', N'10002', N'A-0014', N'SNB401074', N'MOD002', N'BRD002', N'CAT001', N'RSK001', 4, 4, N'EST001', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2020-03-15T00:00:00', 750.0, 20.0, N'2022-03-15T00:00:00', N'2026-03-03T10:00:00', N'2026-01-02T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP003', N'10003', N'A-0021', N'SNCO01111', N'MOD003', N'BRD003', N'CAT002', N'RSK001', 3, 5, N'EST001', N'SIT001', N'LOC003', N'BRA001', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2021-04-15T00:00:00', 875.0, 20.0, N'2023-04-15T00:00:00', N'2026-04-04T10:00:00', N'2026-01-03T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP004', N'10004', N'A-0028', N'SNSI01148', N'MOD004', N'BRD003', N'CAT002', N'RSK002', 3, 4, N'EST002', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2022-05-15T00:00:00', 1000.0, 20.0, N'2024-05-15T00:00:00', N'2026-05-05T10:00:00', N'2026-01-04T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP005', N'10005', N'A-0035', N'SNAM01185', N'MOD005', N'BRD002', N'CAT003', N'RSK002', 2, 5, N'EST001', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA002', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2023-06-15T00:00:00', 1125.0, 20.0, N'2025-06-15T00:00:00', N'2026-06-06T10:00:00', N'2026-01-05T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP006', N'10006', N'A-0042', N'SNSU01222', N'MOD006', N'BRD004', N'CAT004', N'RSK003', 2, 1, N'EST001', N'SIT001', N'LOC006', N'BRA003', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2024-07-15T00:00:00', 1250.0, 20.0, N'2026-07-15T00:00:00', N'2026-07-07T10:00:00', N'2026-01-06T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP007', N'10007', N'A-0049', N'SNMX01259', N'MOD001', N'BRD001', N'CAT001', N'RSK001', 4, 5, N'EST001', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER002', N'SUPP01', N'CUS001', N'BUD001', N'2018-08-15T00:00:00', 1375.0, 20.0, N'2020-08-15T00:00:00', N'2026-08-08T10:00:00', N'2026-01-07T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP008', N'10008', N'A-0056', N'SNB401296', N'MOD002', N'BRD002', N'CAT001', N'RSK001', 4, 4, N'EST001', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2019-09-15T00:00:00', 1500.0, 20.0, N'2021-09-15T00:00:00', N'2026-09-09T10:00:00', N'2026-01-08T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP009', N'10009', N'A-0063', N'SNCO01333', N'MOD003', N'BRD003', N'CAT002', N'RSK001', 3, 5, N'EST001', N'SIT001', N'LOC003', N'BRA001', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2020-10-15T00:00:00', 1625.0, 20.0, N'2022-10-15T00:00:00', N'2026-10-10T10:00:00', N'2026-01-09T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP010', N'10010', N'A-0070', N'SNSI01370', N'MOD004', N'BRD003', N'CAT002', N'RSK002', 3, 4, N'EST001', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2021-11-15T00:00:00', 1750.0, 20.0, N'2023-11-15T00:00:00', N'2026-11-11T10:00:00', N'2026-01-10T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP011', N'10011', N'A-0077', N'SNAM01407', N'MOD005', N'BRD002', N'CAT003', N'RSK002', 2, 5, N'EST002', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA002', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2022-12-15T00:00:00', 1875.0, 20.0, N'2024-12-15T00:00:00', N'2026-01-12T10:00:00', N'2026-01-11T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP012', N'10012', N'A-0084', N'SNSU01444', N'MOD006', N'BRD004', N'CAT004', N'RSK003', 2, 1, N'EST001', N'SIT001', N'LOC006', N'BRA003', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2023-01-15T00:00:00', 2000.0, 20.0, N'2025-01-15T00:00:00', N'2026-02-13T10:00:00', N'2026-01-12T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP013', N'10013', N'A-0091', N'SNMX01481', N'MOD001', N'BRD001', N'CAT001', N'RSK001', 4, 5, N'EST001', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER002', N'SUPP01', N'CUS001', N'BUD001', N'2024-02-15T00:00:00', 2125.0, 20.0, N'2026-02-15T00:00:00', N'2026-03-14T10:00:00', N'2026-01-13T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP014', N'10014', N'A-0098', N'SNB401518', N'MOD002', N'BRD002', N'CAT001', N'RSK001', 4, 4, N'EST001', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2018-03-15T00:00:00', 2250.0, 20.0, N'2020-03-15T00:00:00', N'2026-04-15T10:00:00', N'2026-01-14T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP015', N'10015', N'A-0105', N'SNCO01555', N'MOD003', N'BRD003', N'CAT002', N'RSK001', 3, 5, N'EST001', N'SIT001', N'LOC003', N'BRA001', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2019-04-15T00:00:00', 2375.0, 20.0, N'2021-04-15T00:00:00', N'2026-05-16T10:00:00', N'2026-01-15T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP016', N'10016', N'A-0112', N'SNSI01592', N'MOD004', N'BRD003', N'CAT002', N'RSK002', 3, 4, N'EST001', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2020-05-15T00:00:00', 2500.0, 20.0, N'2022-05-15T00:00:00', N'2026-06-17T10:00:00', N'2026-01-16T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP017', N'10017', N'A-0119', N'SNAM01629', N'MOD005', N'BRD002', N'CAT003', N'RSK002', 2, 5, N'EST001', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA002', N'PER002', N'SUPP02', N'CUS001', N'BUD001', N'2021-06-15T00:00:00', 2625.0, 20.0, N'2023-06-15T00:00:00', N'2026-07-18T10:00:00', N'2026-01-17T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP018', N'10018', N'A-0126', N'SNSU01666', N'MOD006', N'BRD004', N'CAT004', N'RSK003', 2, 1, N'EST001', N'SIT001', N'LOC006', N'BRA003', N'ORG001', N'SUP002', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2022-07-15T00:00:00', 2750.0, 20.0, N'2024-07-15T00:00:00', N'2026-08-19T10:00:00', N'2026-01-18T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP019', N'10019', N'A-0133', N'SNMX01703', N'MOD001', N'BRD001', N'CAT001', N'RSK001', 4, 5, N'EST001', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER002', N'SUPP01', N'CUS001', N'BUD001', N'2023-08-15T00:00:00', 2875.0, 20.0, N'2025-08-15T00:00:00', N'2026-09-20T10:00:00', N'2026-01-19T09:00:00', 0)
INSERT INTO Equipment (EquipmentID, EquipmentCode, AssetNo, SerialNo, ModelId, BrandId, CategoryId, RiskLevelId, RBMLikelihood, RBMConsequence, EquipmentStatusId, SiteId, LocationId, BranchId, OrganisationId, SupportLevelId, JobPriorityId, TeamId, TechnicianId, SupplierId, CustomerId, BudgetId, PurchaseDate, PurchasePrice, PurchasePriceVAT, WarrantyEndsDate, LastSeenDate, CreationDate, Inactive) VALUES (N'EQP020', N'10020', N'A-0140', N'SNB401740', N'MOD002', N'BRD002', N'CAT001', N'RSK001', 4, 4, N'EST003', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'SUP001', N'JPR002', N'TEA001', N'PER003', N'SUPP02', N'CUS001', N'BUD001', N'2024-09-15T00:00:00', 3000.0, 20.0, N'2026-09-15T00:00:00', N'2026-10-21T10:00:00', N'2026-01-20T09:00:00', 1)
GO

INSERT INTO JobStatusClass (JobStatusClassId, JobStatusClassCode, JobStatusClassShortName, Inactive) VALUES (N'JSC001', N'OPEN', N'Open', 0)
INSERT INTO JobStatusClass (JobStatusClassId, JobStatusClassCode, JobStatusClassShortName, Inactive) VALUES (N'JSC002', N'CLOSED', N'Closed', 0)
GO

INSERT INTO JobStatus (JobStatusId, JobStatusCode, JobStatusShortName, Inactive, JobStatusClassId) VALUES (N'JST001', N'NEW', N'Logged', 0, N'JSC001')
INSERT INTO JobStatus (JobStatusId, JobStatusCode, JobStatusShortName, Inactive, JobStatusClassId) VALUES (N'JST002', N'WIP', N'In progress', 0, N'JSC001')
INSERT INTO JobStatus (JobStatusId, JobStatusCode, JobStatusShortName, Inactive, JobStatusClassId) VALUES (N'JST003', N'WAIT', N'Awaiting parts', 0, N'JSC001')
INSERT INTO JobStatus (JobStatusId, JobStatusCode, JobStatusShortName, Inactive, JobStatusClassId) VALUES (N'JST004', N'DONE', N'Completed', 0, N'JSC002')
GO

INSERT INTO JobTypeClass (JobTypeClassId, JobTypeClassCode, JobTypeClassShortName, Inactive) VALUES (N'JTC001', N'PLAN', N'Planned', 0)
INSERT INTO JobTypeClass (JobTypeClassId, JobTypeClassCode, JobTypeClassShortName, Inactive) VALUES (N'JTC002', N'UNPL', N'Unplanned', 0)
GO

INSERT INTO JobType (JobTypeId, JobTypeCode, JobTypeShortName, Inactive, JobTypeClassId) VALUES (N'JTY001', N'PPM', N'Planned maintenance', 0, N'JTC001')
INSERT INTO JobType (JobTypeId, JobTypeCode, JobTypeShortName, Inactive, JobTypeClassId) VALUES (N'JTY002', N'REP', N'Repair', 0, N'JTC002')
INSERT INTO JobType (JobTypeId, JobTypeCode, JobTypeShortName, Inactive, JobTypeClassId) VALUES (N'JTY003', N'ACC', N'Acceptance test', 0, N'JTC001')
GO

INSERT INTO JobPriorityClass (JobPriorityClassId, JobPriorityClassCode, JobPriorityClassShortName, Inactive) VALUES (N'JPC001', N'URG', N'Urgent', 0)
INSERT INTO JobPriorityClass (JobPriorityClassId, JobPriorityClassCode, JobPriorityClassShortName, Inactive) VALUES (N'JPC002', N'STD', N'Standard', 0)
GO

INSERT INTO JobPriority (JobPriorityId, JobPriorityCode, JobPriorityShortName, Inactive, JobPriorityClassId) VALUES (N'JPR001', N'P1', N'Emergency', 0, N'JPC001')
INSERT INTO JobPriority (JobPriorityId, JobPriorityCode, JobPriorityShortName, Inactive, JobPriorityClassId) VALUES (N'JPR002', N'P2', N'Normal', 0, N'JPC002')
INSERT INTO JobPriority (JobPriorityId, JobPriorityCode, JobPriorityShortName, Inactive, JobPriorityClassId) VALUES (N'JPR003', N'P3', N'Low', 0, N'JPC002')
GO

INSERT INTO JobTaskStatusClass (JobTaskStatusClassId, JobTaskStatusClassCode, JobTaskStatusClassShortName, Inactive) VALUES (N'KSC001', N'OPEN', N'Open', 0)
INSERT INTO JobTaskStatusClass (JobTaskStatusClassId, JobTaskStatusClassCode, JobTaskStatusClassShortName, Inactive) VALUES (N'KSC002', N'DONE', N'Done', 0)
GO

INSERT INTO JobTaskStatus (JobTaskStatusId, JobTaskStatusCode, JobTaskStatusShortName, Inactive, JobTaskStatusClassId) VALUES (N'KST001', N'TODO', N'To do', 0, N'KSC001')
INSERT INTO JobTaskStatus (JobTaskStatusId, JobTaskStatusCode, JobTaskStatusShortName, Inactive, JobTaskStatusClassId) VALUES (N'KST002', N'DONE', N'Done', 0, N'KSC002')
GO

INSERT INTO JobTaskTypeClass (JobTaskTypeClassId, JobTaskTypeClassCode, JobTaskTypeClassShortName, Inactive) VALUES (N'KTC001', N'LAB', N'Labour', 0)
GO

INSERT INTO JobTaskType (JobTaskTypeId, JobTaskTypeCode, JobTaskTypeShortName, Inactive, JobTaskTypeClassId) VALUES (N'KTY001', N'INS', N'Inspection', 0, N'KTC001')
INSERT INTO JobTaskType (JobTaskTypeId, JobTaskTypeCode, JobTaskTypeShortName, Inactive, JobTaskTypeClassId) VALUES (N'KTY002', N'REP', N'Repair', 0, N'KTC001')
INSERT INTO JobTaskType (JobTaskTypeId, JobTaskTypeCode, JobTaskTypeShortName, Inactive, JobTaskTypeClassId) VALUES (N'KTY003', N'TRV', N'Travel', 0, N'KTC001')
GO

INSERT INTO FaultType (FaultTypeId, FaultTypeCode, FaultTypeShortName, Inactive) VALUES (N'FTY001', N'ELEC', N'Electrical', 0)
INSERT INTO FaultType (FaultTypeId, FaultTypeCode, FaultTypeShortName, Inactive) VALUES (N'FTY002', N'MECH', N'Mechanical', 0)
GO

INSERT INTO FaultCause (FaultCauseId, FaultCauseCode, FaultCauseShortName, Inactive) VALUES (N'FCA001', N'WEAR', N'Wear and tear', 0)
INSERT INTO FaultCause (FaultCauseId, FaultCauseCode, FaultCauseShortName, Inactive) VALUES (N'FCA002', N'MIS', N'Misuse', 0)
GO

-- 15 jobs across the year
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB001', N'20001', N'EQP004', N'JST002', N'JTY001', N'JPR002', N'SUP001', N'2026-06-04T08:11:00', N'2026-06-04T08:11:00', N'Radiographer', N'01632 960801', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Annual service due', N'2026-06-06T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC004', N'ORG001', N'BRA002', 0, N'2026-06-07T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive) VALUES (N'JOB002', N'20002', N'EQP007', N'JST001', N'JTY002', N'JPR002', N'SUP001', N'2026-11-05T08:12:00', N'2026-11-05T08:12:00', N'Porter', N'01632 960802', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER002', N'Screen flickers', N'2026-11-07T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC001', N'ORG001', N'BRA001', 0)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB003', N'20003', N'EQP010', N'JST003', N'JTY002', N'JPR002', N'SUP001', N'2026-04-06T08:13:00', N'2026-04-06T08:13:00', N'Nurse in charge', N'01632 960803', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Alarm does not sound', N'2026-04-08T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC004', N'ORG001', N'BRA002', 0, N'2026-04-09T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate, WorkEndDate, ClosedDate, WorkDone, FaultTypeId, FaultCauseId, PPMCarriedOut, FunctionalCheck, TechnicianHours, TechnicianRate, TechnicianRateVAT, PartsCost, PartsCostVAT, TotalJobCost, TotalJobCostVAT) VALUES (N'JOB004', N'20004', N'EQP013', N'JST004', N'JTY002', N'JPR002', N'SUP001', N'2026-09-07T08:14:00', N'2026-09-07T08:14:00', N'Ward sister', N'01632 960804', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER002', N'Battery will not charge', N'2026-09-09T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC001', N'ORG001', N'BRA001', 0, N'2026-09-10T10:00:00', N'2026-09-10T15:30:00', N'2026-09-10T16:00:00', N'Checked, tested and returned to service', N'FTY002', N'FCA001', 0, 1, 2.5, 45.0, 20.0, 85.0, 20.0, 197.5, 20.0)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB005', N'20005', N'EQP016', N'JST002', N'JTY002', N'JPR001', N'SUP001', N'2026-02-08T08:15:00', N'2026-02-08T08:15:00', N'Radiographer', N'01632 960805', N'SIT001', N'LOC004', N'BRA002', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Occlusion alarm on start', N'2026-02-10T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC004', N'ORG001', N'BRA002', 0, N'2026-02-11T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive) VALUES (N'JOB006', N'20006', N'EQP019', N'JST001', N'JTY002', N'JPR002', N'SUP001', N'2026-07-09T08:16:00', N'2026-07-09T08:16:00', N'Porter', N'01632 960806', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER002', N'Cracked housing', N'2026-07-11T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC001', N'ORG001', N'BRA001', 0)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB007', N'20007', N'EQP002', N'JST003', N'JTY001', N'JPR002', N'SUP001', N'2026-12-10T08:17:00', N'2026-12-10T08:17:00', N'Nurse in charge', N'01632 960807', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Annual service due', N'2026-12-12T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC002', N'ORG001', N'BRA001', 0, N'2026-12-13T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate, WorkEndDate, ClosedDate, WorkDone, FaultTypeId, FaultCauseId, PPMCarriedOut, FunctionalCheck) VALUES (N'JOB008', N'20008', N'EQP005', N'JST004', N'JTY002', N'JPR002', N'SUP001', N'2026-05-11T08:18:00', N'2026-05-11T08:18:00', N'Ward sister', N'01632 960808', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'PER001', N'TEA002', N'PER002', N'Reads 2 degrees low', N'2026-05-13T09:00:00', N'BUD001', N'CUS001', N'SIT002', N'LOC005', N'ORG001', N'BRA001', 0, N'2026-05-14T10:00:00', N'2026-05-14T15:30:00', N'2026-05-14T16:00:00', N'Checked, tested and returned to service', N'FTY002', N'FCA001', 0, 1)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB009', N'20009', N'EQP008', N'JST002', N'JTY002', N'JPR002', N'SUP001', N'2026-10-12T08:19:00', N'2026-10-12T08:19:00', N'Radiographer', N'01632 960809', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Tube warm-up error', N'2026-10-14T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC002', N'ORG001', N'BRA001', 0, N'2026-10-15T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive) VALUES (N'JOB010', N'20010', N'EQP011', N'JST001', N'JTY001', N'JPR001', N'SUP001', N'2026-03-13T08:20:00', N'2026-03-13T08:20:00', N'Porter', N'01632 960810', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'PER001', N'TEA002', N'PER002', N'Annual service due', N'2026-03-15T09:00:00', N'BUD001', N'CUS001', N'SIT002', N'LOC005', N'ORG001', N'BRA001', 0)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB011', N'20011', N'EQP014', N'JST003', N'JTY002', N'JPR002', N'SUP001', N'2026-08-14T08:21:00', N'2026-08-14T08:21:00', N'Nurse in charge', N'01632 960811', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Door latch broken', N'2026-08-16T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC002', N'ORG001', N'BRA001', 0, N'2026-08-17T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate, WorkEndDate, ClosedDate, WorkDone, FaultTypeId, FaultCauseId, PPMCarriedOut, FunctionalCheck) VALUES (N'JOB012', N'20012', N'EQP017', N'JST004', N'JTY003', N'JPR002', N'SUP001', N'2026-01-15T08:22:00', N'2026-01-15T08:22:00', N'Ward sister', N'01632 960812', N'SIT002', N'LOC005', N'BRA001', N'ORG001', N'PER001', N'TEA002', N'PER002', N'New delivery', N'2026-01-17T09:00:00', N'BUD001', N'CUS001', N'SIT002', N'LOC005', N'ORG001', N'BRA001', 0, N'2026-01-18T10:00:00', N'2026-01-18T15:30:00', N'2026-01-18T16:00:00', N'Checked, tested and returned to service', N'FTY002', N'FCA001', 0, 1)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB013', N'20013', N'EQP020', N'JST002', N'JTY002', N'JPR002', N'SUP001', N'2026-06-16T08:23:00', N'2026-06-16T08:23:00', N'Radiographer', N'01632 960813', N'SIT001', N'LOC002', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER003', N'Power supply fault', N'2026-06-18T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC002', N'ORG001', N'BRA001', 0, N'2026-06-19T10:00:00')
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive) VALUES (N'JOB014', N'20014', N'EQP003', N'JST001', N'JTY001', N'JPR002', N'SUP002', N'2026-11-17T08:24:00', N'2026-11-17T08:24:00', N'Porter', N'01632 960814', N'SIT001', N'LOC003', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER002', N'Annual service due', N'2026-11-19T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC003', N'ORG001', N'BRA001', 0)
INSERT INTO Job (JobId, JobCode, EquipmentId, JobStatusId, JobTypeId, JobPriorityId, SupportLevelId, CallDate, CreationDate, Caller, CallerTel, CallerSiteId, CallerLocationId, CallerBranchId, CallerOrganisationId, TakenById, TeamId, TechnicianId, ReportedFault, PlannedDate, BudgetId, CustomerId, SiteId, LocationId, OrganisationId, BranchId, Inactive, WorkStartDate) VALUES (N'JOB015', N'20015', N'EQP001', N'JST003', N'JTY002', N'JPR001', N'SUP001', N'2026-04-18T08:25:00', N'2026-04-18T08:25:00', N'Nurse in charge', N'01632 960815', N'SIT001', N'LOC001', N'BRA001', N'ORG001', N'PER001', N'TEA001', N'PER002', N'Intermittent ECG trace', N'2026-04-20T09:00:00', N'BUD001', N'CUS001', N'SIT001', N'LOC001', N'ORG001', N'BRA001', 0, N'2026-04-21T10:00:00')
GO

-- labour tasks on some jobs
INSERT INTO JobTask (JobTaskId, JobId, JobTaskNo, JobTaskStatusId, JobTaskTypeId, DoneById, JobTaskDescription, TaskStartDate, TaskEndDate, Hours, HourlyRate, HourlyRateVAT, Billable) VALUES (N'TSK001', N'JOB004', 1.0, N'KST002', N'KTY001', N'PER002', N'Visual inspection and electrical safety test', N'2026-09-10T10:00:00', N'2026-09-10T11:00:00', 1.0, 45.0, 20.0, 1)
INSERT INTO JobTask (JobTaskId, JobId, JobTaskNo, JobTaskStatusId, JobTaskTypeId, DoneById, JobTaskDescription, TaskStartDate, TaskEndDate, Hours, HourlyRate, HourlyRateVAT, Billable) VALUES (N'TSK002', N'JOB004', 2.0, N'KST002', N'KTY002', N'PER002', N'Replaced battery pack', N'2026-09-10T11:00:00', N'2026-09-10T12:30:00', 1.5, 45.0, 20.0, 1)
INSERT INTO JobTask (JobTaskId, JobId, JobTaskNo, JobTaskStatusId, JobTaskTypeId, DoneById, JobTaskDescription, TaskStartDate, Hours, HourlyRate, Billable) VALUES (N'TSK003', N'JOB002', 1.0, N'KST001', N'KTY002', N'PER003', N'Fault finding on display', N'2026-11-08T10:00:00', 2.0, 50.0, 0)
INSERT INTO JobTask (JobTaskId, JobId, JobTaskNo, JobTaskStatusId, JobTaskTypeId, DoneById, JobTaskDescription, TaskStartDate, TaskEndDate, Hours, HourlyRate, HourlyRateVAT, Billable, TravelHours, Mileage) VALUES (N'TSK004', N'JOB008', 1.0, N'KST002', N'KTY001', N'PER002', N'Annual service', N'2026-05-14T10:00:00', N'2026-05-14T12:00:00', 2.0, 45.0, 20.0, 1, 1.0, 12.0)
GO

INSERT INTO SparePartCategory (SparePartCategoryId, SparePartCategoryCode, SparePartCategoryShortName, Inactive) VALUES (N'SPC001', N'BAT', N'Batteries', 0)
INSERT INTO SparePartCategory (SparePartCategoryId, SparePartCategoryCode, SparePartCategoryShortName, Inactive) VALUES (N'SPC002', N'CAB', N'Cables', 0)
GO

-- spare parts, their bins, statuses
INSERT INTO SparePart (SparePartId, SparePartCode, PartNo, SparePartShortName, SparePartDescription, BrandId, DefaultSupplierId, SparePartCategoryId, SubGroup, Stock, EffectivePrice, EffectivePriceVAT, TeamId, SiteId, Units, Inactive) VALUES (N'SPA001', N'SP1001', N'PN-BAT-450', N'Battery pack MX450', N'Li-ion battery for MX450 monitors', N'BRD001', N'SUPP01', N'SPC001', N'Monitor', 12, 85.0, 20.0, N'TEA001', N'SIT001', N'each', 0)
INSERT INTO SparePart (SparePartId, SparePartCode, PartNo, SparePartShortName, SparePartDescription, BrandId, DefaultSupplierId, SparePartCategoryId, SubGroup, Stock, EffectivePrice, EffectivePriceVAT, TeamId, SiteId, Units, Inactive) VALUES (N'SPA002', N'SP1002', N'PN-ECG-5', N'ECG lead set 5-lead', N'5-lead ECG patient cable', N'BRD001', N'SUPP01', N'SPC002', N'ECG', 30, 42.5, 20.0, N'TEA001', N'SIT001', N'each', 0)
INSERT INTO SparePart (SparePartId, SparePartCode, PartNo, SparePartShortName, SparePartDescription, BrandId, DefaultSupplierId, SparePartCategoryId, SubGroup, Stock, EffectivePrice, EffectivePriceVAT, TeamId, SiteId, Units, Inactive) VALUES (N'SPA003', N'SP1003', N'PN-PMP-DOOR', N'Pump door latch', N'Door latch assembly for Colleague pumps', N'BRD003', N'SUPP02', N'SPC002', N'Pump', 5, 18.0, 20.0, N'TEA001', N'SIT001', N'each', 0)
INSERT INTO SparePart (SparePartId, SparePartCode, PartNo, SparePartShortName, SparePartDescription, BrandId, DefaultSupplierId, SparePartCategoryId, SubGroup, Stock, EffectivePrice, EffectivePriceVAT, TeamId, SiteId, Units, Inactive) VALUES (N'SPA004', N'SP1004', N'PN-PROBE-C', N'Probe covers (box)', N'Box of 250 thermometer probe covers', N'BRD004', N'SUPP02', N'SPC002', N'Consumable', 40, 9.99, 20.0, N'TEA001', N'SIT001', N'each', 0)
GO

INSERT INTO SparePartLocation (SparePartLocationId, SparePartLocationCode, SparePartLocationShortName, SparePartId, LocationId, Stock, Inactive) VALUES (N'SPL001', N'BIN1', N'Bin A', N'SPA001', N'LOC006', 12, 0)
INSERT INTO SparePartLocation (SparePartLocationId, SparePartLocationCode, SparePartLocationShortName, SparePartId, LocationId, Stock, Inactive) VALUES (N'SPL002', N'BIN2', N'Bin B', N'SPA002', N'LOC006', 30, 0)
INSERT INTO SparePartLocation (SparePartLocationId, SparePartLocationCode, SparePartLocationShortName, SparePartId, LocationId, Stock, Inactive) VALUES (N'SPL003', N'BIN3', N'Bin C', N'SPA003', N'LOC006', 5, 0)
INSERT INTO SparePartLocation (SparePartLocationId, SparePartLocationCode, SparePartLocationShortName, SparePartId, LocationId, Stock, Inactive) VALUES (N'SPL004', N'BIN4', N'Bin D', N'SPA004', N'LOC006', 40, 0)
GO

INSERT INTO SparePartJobStatus (SparePartJobStatusId, SparePartJobStatusCode, SparePartJobStatusShortName, Inactive) VALUES (N'SJS001', N'USED', N'Used', 0)
INSERT INTO SparePartJobStatus (SparePartJobStatusId, SparePartJobStatusCode, SparePartJobStatusShortName, Inactive) VALUES (N'SJS002', N'ORD', N'On order', 0)
GO

-- spare parts on some jobs
INSERT INTO SparePartJob (SparePartJobId, SparePartId, JobId, Quantity, SparePartLocationId, UnitPrice, UnitPriceVAT, DateUsed, BudgetId, SparePartJobStatusId, Billable, RecommendStock) VALUES (N'SPJ001', N'SPA001', N'JOB004', 1, N'SPL001', 85.0, 20.0, N'2026-09-10T12:00:00', N'BUD001', N'SJS001', 1, 0)
INSERT INTO SparePartJob (SparePartJobId, SparePartId, JobId, Quantity, SparePartLocationId, UnitPrice, UnitPriceVAT, BudgetId, SparePartJobStatusId, Billable, RecommendStock) VALUES (N'SPJ002', N'SPA002', N'JOB002', 2, N'SPL002', 42.5, 20.0, N'BUD001', N'SJS002', 0, 1)
INSERT INTO SparePartJob (SparePartJobId, SparePartId, JobId, NonStockPart, Quantity, UnitPrice, UnitPriceVAT, BudgetId, SparePartJobStatusId, Billable, RecommendStock) VALUES (N'SPJ003', NULL, N'JOB002', N'Display ribbon cable', 1, 12.0, 20.0, N'BUD001', N'SJS002', 0, 0)
GO

INSERT INTO DocumentType (DocumentTypeId, DocumentTypeCode, DocumentTypeShortName, Inactive) VALUES (N'B62DCCC4-6410-462F-9E72-D951BD50FDF4', N'IMG', N'Model image', 0)
INSERT INTO DocumentType (DocumentTypeId, DocumentTypeCode, DocumentTypeShortName, Inactive) VALUES (N'DTY002', N'MAN', N'Manual', 0)
INSERT INTO DocumentType (DocumentTypeId, DocumentTypeCode, DocumentTypeShortName, Inactive) VALUES (N'DTY003', N'CERT', N'Certificate', 0)
GO

INSERT INTO DocumentClass (DocumentClassId, DocumentClassCode, DocumentClassShortName, Inactive) VALUES (N'DCL001', N'TECH', N'Technical', 0)
INSERT INTO DocumentClass (DocumentClassId, DocumentClassCode, DocumentClassShortName, Inactive) VALUES (N'DCL002', N'QA', N'Quality', 0)
GO

-- documents (file bytes) and their links
INSERT INTO ExplorerDocument (DocumentId, DocumentCode, DocumentShortName, DocumentLongName, DocumentTypeId, DocumentClassId, DocumentFileExtension, DocumentData, ControlledDocument, IsWebDocument, DocumentPath, Author, DocumentIssueDate, DocumentVersion, CreationDate, Inactive) VALUES (N'DOC001', N'D0001', N'MX450 service manual', N'MX450 service manual', N'DTY002', N'DCL001', N'.txt', 0x4D583435302073657276696365206D616E75616C0D0A5365652073656374696F6E203420666F722062617474657279207265706C6163656D656E742E0D0A, 0, 0, NULL, N'Dana Demo', N'2026-02-01T00:00:00', N'1', N'2026-02-01T09:00:00', 0)
INSERT INTO ExplorerDocument (DocumentId, DocumentCode, DocumentShortName, DocumentLongName, DocumentTypeId, DocumentClassId, DocumentFileExtension, DocumentData, ControlledDocument, IsWebDocument, DocumentPath, Author, DocumentIssueDate, DocumentVersion, CreationDate, Inactive) VALUES (N'DOC002', N'D0002', N'Electrical safety certificate EQP007', N'Electrical safety certificate EQP007', N'DTY003', N'DCL002', N'.txt', 0x456C656374726963616C2073616665747920746573742070617373656420323032362D30392D31302E0D0A, 0, 0, NULL, N'Dana Demo', N'2026-02-01T00:00:00', N'1', N'2026-02-01T09:00:00', 0)
INSERT INTO ExplorerDocument (DocumentId, DocumentCode, DocumentShortName, DocumentLongName, DocumentTypeId, DocumentClassId, DocumentFileExtension, DocumentData, ControlledDocument, IsWebDocument, DocumentPath, Author, DocumentIssueDate, DocumentVersion, CreationDate, Inactive) VALUES (N'DOC003', N'D0003', N'Job sheet 20004', N'Job sheet 20004', N'DTY003', N'DCL002', N'.txt', 0x4A6F622032303030343A2062617474657279207061636B207265706C616365642E0D0A, 0, 0, NULL, N'Dana Demo', N'2026-02-01T00:00:00', N'1', N'2026-02-01T09:00:00', 0)
INSERT INTO ExplorerDocument (DocumentId, DocumentCode, DocumentShortName, DocumentLongName, DocumentTypeId, DocumentClassId, DocumentFileExtension, DocumentData, ControlledDocument, IsWebDocument, DocumentPath, Author, DocumentIssueDate, DocumentVersion, CreationDate, Inactive) VALUES (N'DOC004', N'D0004', N'Manufacturer web page', N'Manufacturer web page', N'DTY002', N'DCL001', NULL, NULL, 0, 1, N'http://www.example.com/manuals', N'Dana Demo', N'2026-02-01T00:00:00', N'1', N'2026-02-01T09:00:00', 0)
GO

INSERT INTO ExplorerDocumentLink (DocumentLinkId, DocumentId, EntityId, EntityTypeId) VALUES (N'DLK001', N'DOC001', N'MOD001', 11)
INSERT INTO ExplorerDocumentLink (DocumentLinkId, DocumentId, EntityId, EntityTypeId) VALUES (N'DLK002', N'DOC002', N'EQP007', 4)
INSERT INTO ExplorerDocumentLink (DocumentLinkId, DocumentId, EntityId, EntityTypeId) VALUES (N'DLK003', N'DOC003', N'JOB004', 17)
INSERT INTO ExplorerDocumentLink (DocumentLinkId, DocumentId, EntityId, EntityTypeId) VALUES (N'DLK004', N'DOC004', N'EQP001', 4)
GO

-- quick filters ("look for ... in ..."): SQL criteria, {0} = the text searched for; ViewId = ExplorerView Asset 98 / Job 111
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Asset No', 98, 1, N'EquipmentCode LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Serial No', 98, 2, N'SerialNo LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Model', 98, 3, N'ModelShortName LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Location', 98, 4, N'LocationShortName LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Job No', 111, 1, N'JobCode LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Asset No', 111, 2, N'EquipmentCode LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Reported Fault', 111, 3, N'ReportedFault LIKE ''%{0}%''')
INSERT INTO ExplorerQFView (SearchIn, ViewId, Ordinal, Criteria) VALUES (N'Status', 111, 4, N'JobStatusShortName LIKE ''%{0}%''')
GO

-- the fields of the asset (ids 1-12) and job (ids 13-24) explorer views
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 1, N'Equipment Id', N'EquipmentId', N'EquipmentId', 0, 1, 1, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 2, N'Asset No', N'EquipmentCode', N'EquipmentCode', 0, 0, 0, 0, 1, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 3, N'Serial No', N'SerialNo', N'SerialNo', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 4, N'Model', N'ModelShortName', N'ModelShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 5, N'Brand', N'BrandShortName', N'BrandShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 6, N'Category', N'CategoryShortName', N'CategoryShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 7, N'Site', N'SiteShortName', N'SiteShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 8, N'Location', N'LocationShortName', N'LocationShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 9, N'Status', N'EquipmentStatusShortName', N'EquipmentStatusShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 10, N'Purchase Date', N'PurchaseDate', N'PurchaseDate', 0, 0, 0, 0, 0, 0, 7, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 11, N'Warranty Ends', N'WarrantyEndsDate', N'WarrantyEndsDate', 0, 0, 0, 0, 0, 0, 7, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (98, 12, N'Purchase Price', N'PurchasePrice', N'PurchasePrice', 0, 0, 0, 0, 0, 0, 1, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 1, N'Job Id', N'JobId', N'JobId', 0, 1, 1, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 2, N'Job No', N'JobCode', N'JobCode', 0, 0, 0, 0, 1, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 3, N'Asset No', N'EquipmentCode', N'EquipmentCode', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 4, N'Job Type', N'JobTypeShortName', N'JobTypeShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 5, N'Status', N'JobStatusShortName', N'JobStatusShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 6, N'Priority', N'JobPriorityShortName', N'JobPriorityShortName', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 7, N'Call Date', N'CallDate', N'CallDate', 0, 0, 0, 0, 0, 0, 7, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 8, N'Start Date', N'WorkStartDate', N'WorkStartDate', 0, 0, 0, 0, 0, 0, 7, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 9, N'End Date', N'WorkEndDate', N'WorkEndDate', 0, 0, 0, 0, 0, 0, 7, NULL)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 10, N'Technician', N'Technician', N'Technician', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 11, N'Location', N'AssetLocation', N'AssetLocation', 0, 0, 0, 0, 0, 0, 6, 50)
INSERT INTO ExplorerGridColumn (ViewId, Ordinal, ColumnHeading, XMLName, RawName, CanEdit, Hide, IsPK, IsRights, IsCode, IsName, DataType, DataTypeLength) VALUES (111, 12, N'Reported Fault', N'ReportedFault', N'ReportedFault', 0, 0, 0, 0, 0, 0, 4, NULL)
GO

-- grid columns: everyone's default (UserId NULL) and demo's own job columns with one calculated field
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'2', N'Asset No', 120, 1)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'3', N'Serial No', 120, 2)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'4', N'Model', 120, 3)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'5', N'Brand', 120, 4)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'8', N'Location', 120, 5)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'9', N'Status', 120, 6)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 98, N'10', N'Purchase Date', 120, 7)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'14', N'Job No', 120, 1)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'15', N'Asset No', 120, 2)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'16', N'Job Type', 120, 3)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'17', N'Status', 120, 4)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'19', N'Call Date', 120, 5)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'22', N'Technician', 120, 6)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (NULL, 111, N'24', N'Reported Fault', 120, 7)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'14', N'Job No', 120, 1)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'15', N'Asset No', 120, 2)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'17', N'Status', 120, 3)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'18', N'Priority', 120, 4)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'19', N'Call Date', 120, 5)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'20', N'Start Date', 120, 6)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'21', N'End Date', 120, 7)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal) VALUES (N'USR001', 111, N'22', N'Technician', 120, 8)
INSERT INTO ExplorerGridUserColumn (UserId, ViewId, ColumnId, ColumnHeading, DisplayWidth, Ordinal, CalculatedFieldDefinition, CalculatedFieldPublicName, CalculatedFieldColumnHeading) VALUES (N'USR001', 111, N'DaysOpen', N'', 80, 9, N'CASE WHEN vbJob.ClosedDate IS NULL THEN 1 ELSE 0 END', N'IsOpen', N'Open')
GO

-- public -> private field names for stored filters (DBXEntityType Asset 1183, Job 1196)
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Asset No', N'EquipmentCode')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Serial No', N'SerialNo')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Model', N'ModelShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Site', N'SiteShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Location', N'LocationShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1183, N'Status', N'EquipmentStatusShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1196, N'Job No', N'JobCode')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1196, N'Asset No', N'EquipmentCode')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1196, N'Status', N'JobStatusShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1196, N'Job Type', N'JobTypeShortName')
INSERT INTO SysFields (EntityId, PublicName_2, PrivateName_2) VALUES (1196, N'Call Date', N'CallDate')
GO

-- saved filters
INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, ExplorerFilterDescription, Shared, UserId, ViewId, Filter, FilterType, [Default]) VALUES (N'FLT001', N'Open jobs', N'Jobs not yet completed', 1, N'USR001', 111, N'[Status <> ''Completed'']', 4, 0)
INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, ExplorerFilterDescription, Shared, UserId, ViewId, Filter, FilterType, [Default]) VALUES (N'FLT002', N'My repairs', N'Repairs', 0, N'USR001', 111, N'JobTypeShortName = ''Repair''', 5, 0)
INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, ExplorerFilterDescription, Shared, UserId, ViewId, Filter, FilterType, [Default]) VALUES (N'FLT003', N'Monitors', N'Patient monitors only', 0, N'USR005', 98, N'[Model Like ''I%''] OR[Model Like ''B%'']', 4, 0)
GO

-- detail-page drop-downs: layout field (display text) -> ExplorerLookup, table and the key column written (ExplorerView Asset 98 / Job 111)
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 4, N'ModelShortName', N'Model', N'ModelId', N'ModelShortName', N'ModelId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 14, N'BrandShortName', N'Brand', N'BrandId', N'BrandShortName', N'BrandId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 6, N'CategoryShortName', N'Category', N'CategoryId', N'CategoryShortName', N'CategoryId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 15, N'SiteShortName', N'Site', N'SiteID', N'SiteShortName', N'SiteId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 16, N'LocationShortName', N'Location', N'LocationId', N'LocationShortName', N'LocationId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 26, N'OrganisationShortName', N'Organisation', N'OrganisationID', N'OrganisationShortName', N'OrganisationId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 17, N'BranchShortName', N'Branch', N'BranchId', N'BranchShortName', N'BranchId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 23, N'EquipmentStatusShortName', N'EquipmentStatus', N'EquipmentStatusId', N'EquipmentStatusShortName', N'EquipmentStatusId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 30, N'RiskLevelShortName', N'RiskLevel', N'RiskLevelId', N'RiskLevelShortName', N'RiskLevelId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 32, N'SupportLevelShortName', N'SupportLevel', N'SupportLevelId', N'SupportLevelShortName', N'SupportLevelId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 20, N'TeamShortName', N'Team', N'TeamId', N'TeamShortName', N'TeamId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 5, N'SupplierShortName', N'Supplier', N'SupplierId', N'SupplierShortName', N'SupplierId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (98, 43, N'Technician', N'vbEngineer', N'PersonnelId', N'PersonnelShortName', N'TechnicianId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 10, N'JobStatusShortName', N'JobStatus', N'JobStatusId', N'JobStatusShortName', N'JobStatusId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 25, N'JobTypeShortName', N'JobType', N'JobTypeId', N'JobTypeShortName', N'JobTypeId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 13, N'JobPriorityShortName', N'JobPriority', N'JobPriorityId', N'JobPriorityShortName', N'JobPriorityId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 32, N'SupportLevelShortName', N'SupportLevel', N'SupportLevelId', N'SupportLevelShortName', N'SupportLevelId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 20, N'TeamShortName', N'Team', N'TeamId', N'TeamShortName', N'TeamId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 43, N'Technician', N'vbEngineer', N'PersonnelId', N'PersonnelShortName', N'TechnicianId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 41, N'FaultTypeShortName', N'FaultType', N'FaultTypeId', N'FaultTypeShortName', N'FaultTypeId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 42, N'FaultCauseShortName', N'FaultCause', N'FaultCauseId', N'FaultCauseShortName', N'FaultCauseId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 18, N'BudgetShortName', N'Budget', N'BudgetId', N'BudgetShortName', N'BudgetId')
INSERT INTO BRINERIA_CustomControl (ExplorerViewId, ExplorerLookupId, MappingName, DataTable, PrimaryKey, DisplayName, UpdateForeignKey) VALUES (111, 21, N'CallerContact', N'Personnel', N'PersonnelId', N'PersonnelShortName', N'CallerContactId')
GO

-- options (OptionName = IP2OptionType member name)
INSERT INTO IP2Option (OptionId, OptionName, StringValue) VALUES (N'OPT034', N'Domain', N'EQUIP')
INSERT INTO IP2Option (OptionId, OptionName, StringValue) VALUES (N'OPT065', N'TNAUserGroupName', N'Web users')
INSERT INTO IP2Option (OptionId, OptionName, StringValue) VALUES (N'OPT066', N'TNAUserRoleName', N'TNA user')
GO

-- next-code counters (last code given per IP2EntityType)
INSERT INTO NextCode (EntityType, EntityName, Prefix, LastCode) VALUES (4, N'Asset', N'', 10020)
INSERT INTO NextCode (EntityType, EntityName, Prefix, LastCode) VALUES (17, N'Job', N'', 20015)
INSERT INTO NextCode (EntityType, EntityName, Prefix, LastCode) VALUES (12, N'Personnel', N'P', 1006)
GO

