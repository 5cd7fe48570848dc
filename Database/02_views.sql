-- Equip database: views (after 01_tables.sql).
-- Explorer views named by the code: vbAsset (ExplorerView.Asset, setting AssetDbObject), vbJob (ExplorerView.Job,
-- setting JobDbObject), vbDocument, vbSparePart, vsCompetenceGroupTNA; detail views vbAssetWeb, vbJobWeb; vbEngineer.
-- Columns of EF-mapped views follow the EF store model; a column with no source in this schema is a typed NULL.

-- jobs: the explorer view of ExplorerView.Job (setting JobDbObject), EF entity vbJob; SiteId/LocationId/OrganisationId/BranchId are the job's own or else its asset's (anonymous-access filter)
CREATE VIEW vbJob AS
SELECT
    j.JobId,
    j.VisualInspection,
    j.EST,
    j.Calibration,
    j.FunctionalCheck,
    j.EquipmentUnavailable,
    j.Callout,
    j.PPMCarriedOut,
    j.XCharged,
    j.Invoiced,
    j.Billable,
    j.OwnerId,
    j.GroupId,
    j.OwnerRights,
    j.GroupRights,
    j.WorldRights,
    j.JobCode,
    j.JobStatusId,
    js.JobStatusShortName AS JobStatusShortName,
    js.JobStatusClassId AS JobStatusClassId,
    jsc.JobStatusClassShortName AS JobStatusClassShortName,
    j.JobPriorityId,
    jp.JobPriorityShortName AS JobPriorityShortName,
    jp.JobPriorityClassId AS JobPriorityClassId,
    jpc.JobPriorityClassShortName AS JobPriorityClassShortName,
    j.JobTypeId,
    jt.JobTypeShortName AS JobTypeShortName,
    jt.JobTypeClassId AS JobTypeClassId,
    jtc.JobTypeClassShortName AS JobTypeClassShortName,
    j.EquipmentId,
    e.EquipmentCode AS EquipmentCode,
    e.SerialNo AS SerialNo,
    e.AssetNo AS AssetNo,
    e.ConfigNo AS ConfigNo,
    es.EquipmentStatusShortName AS EquipmentStatusShortName,
    e.BrandId AS BrandId,
    b.BrandShortName AS BrandShortName,
    e.ModelId AS ModelId,
    m.ModelShortName AS ModelShortName,
    e.CategoryId AS CategoryId,
    c.CategoryShortName AS CategoryShortName,
    rl.RiskLevelShortName AS RiskLevelShortName,
    e.SiteId AS AssetSiteId,
    asi.SiteShortName AS AssetSite,
    e.LocationId AS AssetLocationId,
    alo.LocationShortName AS AssetLocation,
    e.OrganisationId AS AssetOrganisationId,
    aor.OrganisationShortName AS AssetOrganisation,
    e.BranchId AS AssetBranchId,
    abr.BranchShortName AS AssetBranch,
    j.SupportLevelId,
    sl.SupportLevelShortName AS SupportLevelShortName,
    j.CreationDate,
    j.CallDate,
    j.TakenById,
    tb.PersonnelShortName AS TakenBy,
    j.Caller,
    j.CallerTel,
    j.CallerEMail,
    j.CallerRef,
    j.DecontamCertNo,
    j.CallerContactId,
    cc.PersonnelShortName AS CallerContact,
    j.CallerSiteId,
    csi.SiteShortName AS CallerSite,
    j.CallerLocationId,
    clo.LocationShortName AS CallerLocation,
    j.CallerOrganisationId,
    cor.OrganisationShortName AS CallerProvider,
    j.CallerBranchId,
    cbr.BranchShortName AS CallerBranch,
    j.TechContactId,
    tc.PersonnelShortName AS TechContact,
    j.TeamId,
    te.TeamShortName AS TeamShortName,
    te.TeamCode AS TeamCode,
    j.ReportedFault,
    j.WorkDone,
    j.FaultFound,
    j.AssetCondition,
    j.PlannedDate,
    j.ResponseDate,
    j.PossessionDate,
    j.WorkStartDate,
    j.WorkEndDate,
    j.ClosedDate,
    j.ReturnToCallerDate,
    j.WarrantyEndDate,
    j.TechnicianId,
    tp.PersonnelShortName AS Technician,
    j.TechnicianHours,
    j.AssistantId,
    ap.PersonnelShortName AS Assistant,
    j.AssistantHours,
    j.SupervisorId,
    sp.PersonnelShortName AS Supervisor,
    j.SupervisionHours,
    j.OvertimeHours,
    j.PPMScheduleId,
    pps.PPMScheduleShortName AS PPMScheduleShortName,
    j.MeterReading,
    j.FaultTypeId,
    ft.FaultTypeShortName AS FaultTypeShortName,
    j.FaultCauseId,
    fc.FaultCauseShortName AS FaultCauseShortName,
    j.TechnicianRate,
    j.TechnicianRateVAT,
    j.TechnicianCost,
    j.TechnicianCostVAT,
    j.AssistantRate,
    j.AssistantRateVAT,
    j.AssistantCost,
    j.AssistantCostVAT,
    j.SupervisorRate,
    j.SupervisorRateVAT,
    j.SupervisorCost,
    j.SupervisorCostVAT,
    j.TaskCost,
    j.TaskCostVAT,
    j.AdditionalLabourCost,
    j.AdditionalLabourCostVAT,
    j.TotalLabourCost,
    j.TotalLabourCostVAT,
    j.PartsCost,
    j.PartsCostVAT,
    j.MiscellaneousCost,
    j.MiscellaneousCostVAT,
    j.MiscellaneousCostNotes,
    j.TotalTravelCost,
    j.TotalTravelCostVAT,
    j.FixedTravelCost,
    j.FixedTravelCostVAT,
    j.Mileage,
    j.VehicleCode,
    j.MileageRate,
    j.MileageRateVAT,
    j.MileageCost,
    j.MileageCostVAT,
    j.TravelHours,
    j.HourlyTravelRate,
    j.HourlyTravelRateVAT,
    j.HourlyTravelCost,
    j.HourlyTravelCostVAT,
    j.TotalJobCost,
    j.TotalJobCostVAT,
    j.OEMJobSheetNo,
    j.ContractId,
    CAST(NULL AS nvarchar(50)) AS ContractCode,
    j.ContractorId,
    su.SupplierShortName AS Contractor,
    j.ApprovedBy,
    j.QuotationNo,
    j.QuotationDate,
    j.OrderNo,
    j.OrderDate,
    j.DeliveryNo,
    j.DeliveryDate,
    j.InvoiceNo,
    j.InvoiceDate,
    j.InvoiceAmount,
    j.InvoiceAmountVAT,
    j.InvoicePaymentDate,
    j.AcceptanceTestDate,
    j.AcceptanceById,
    CAST(NULL AS nvarchar(255)) AS AcceptedBy,
    j.Contractor2Id,
    CAST(NULL AS nvarchar(255)) AS Contractor2,
    j.ApprovedBy2,
    j.QuotationNo2,
    j.QuotationDate2,
    j.OrderNo2,
    j.OrderDate2,
    j.DeliveryNo2,
    j.DeliveryDate2,
    j.InvoiceNo2,
    j.InvoiceDate2,
    j.InvoiceAmount2,
    j.InvoiceAmount2VAT,
    j.InvoicePaymentDate2,
    j.AcceptanceTestDate2,
    j.AcceptanceBy2Id,
    CAST(NULL AS nvarchar(255)) AS AcceptedBy2,
    j.Contractor3Id,
    CAST(NULL AS nvarchar(255)) AS Contractor3,
    j.ApprovedBy3,
    j.QuotationNo3,
    j.QuotationDate3,
    j.OrderNo3,
    j.OrderDate3,
    j.DeliveryNo3,
    j.DeliveryDate3,
    j.InvoiceNo3,
    j.InvoiceDate3,
    j.InvoiceAmount3,
    j.InvoiceAmount3VAT,
    j.InvoicePaymentDate3,
    j.AcceptanceTestDate3,
    j.AcceptanceBy3Id,
    CAST(NULL AS nvarchar(255)) AS AcceptedBy3,
    j.BudgetId,
    bu.BudgetCode AS BudgetCode,
    bu.BudgetShortName AS BudgetShortName,
    j.Budget2Id,
    bu2.BudgetCode AS Budget2Code,
    bu2.BudgetShortName AS Budget2ShortName,
    j.JobNotes,
    j.CustomerId,
    cu.CustomerShortName AS CustomerShortName,
    j.CustomerContractId,
    CAST(NULL AS nvarchar(50)) AS CustomerContractCode,
    j.CustomerOrderNo,
    j.HazardId,
    CAST(NULL AS nvarchar(50)) AS HazardCode,
    j.Miscellaneous,
    j.JobSort,
    j.JobGroupId,
    CAST(NULL AS nvarchar(255)) AS JobGroupShortName,
    j.CheckedById,
    ck.PersonnelShortName AS CheckedBy,
    j.PCDowntime,
    j.PatientId,
    CAST(NULL AS nvarchar(50)) AS PatientCode,
    CAST(NULL AS nvarchar(255)) AS PatientName,
    CAST(NULL AS nvarchar(306)) AS PatientDetails,
    j.DispatchId,
    CAST(NULL AS nvarchar(50)) AS DispatchCode,
    j.Courier1Id,
    CAST(NULL AS nvarchar(255)) AS Courier1,
    j.Courier1OrderNo,
    j.Courier1TrackingNo,
    j.Courier1From,
    j.Courier1To,
    j.Courier1Cost,
    j.Courier1CostVAT,
    j.Courier1CallDate,
    j.Courier1DispatchDate,
    j.Courier1DeliveryDate,
    j.Courier1PaymentDate,
    j.Courier2Id,
    CAST(NULL AS nvarchar(255)) AS Courier2,
    j.Courier2OrderNo,
    j.Courier2TrackingNo,
    j.Courier2From,
    j.Courier2To,
    j.Courier2Cost,
    j.Courier2CostVAT,
    j.Courier2CallDate,
    j.Courier2DispatchDate,
    j.Courier2DeliveryDate,
    j.Courier2PaymentDate,
    CAST(NULL AS int) AS Red,
    CAST(NULL AS int) AS Amber,
    CAST(NULL AS int) AS Green,
    j.Inactive,
    alo.Path AS LocationIdPath,
    CAST(NULL AS ntext) AS BranchIdPath,
    CAST(NULL AS ntext) AS SiteIdPath,
    CAST(NULL AS nvarchar(255)) AS ClassificationShortName,
    j.EstimatedHours,
    j.EstimatedCost,
    ISNULL(j.SiteId, e.SiteId) AS SiteId,
    ISNULL(j.LocationId, e.LocationId) AS LocationId,
    ISNULL(j.OrganisationId, e.OrganisationId) AS OrganisationId,
    ISNULL(j.BranchId, e.BranchId) AS BranchId,
    j.ModificationDate AS ModificationDate
FROM Job j
LEFT JOIN Equipment e ON e.EquipmentID = j.EquipmentId
LEFT JOIN Model m ON m.ModelId = e.ModelId
LEFT JOIN Brand b ON b.BrandId = e.BrandId
LEFT JOIN Category c ON c.CategoryId = e.CategoryId
LEFT JOIN EquipmentStatus es ON es.EquipmentStatusId = e.EquipmentStatusId
LEFT JOIN RiskLevel rl ON rl.RiskLevelId = e.RiskLevelId
LEFT JOIN JobStatus js ON js.JobStatusId = j.JobStatusId
LEFT JOIN JobStatusClass jsc ON jsc.JobStatusClassId = js.JobStatusClassId
LEFT JOIN JobPriority jp ON jp.JobPriorityId = j.JobPriorityId
LEFT JOIN JobPriorityClass jpc ON jpc.JobPriorityClassId = jp.JobPriorityClassId
LEFT JOIN JobType jt ON jt.JobTypeId = j.JobTypeId
LEFT JOIN JobTypeClass jtc ON jtc.JobTypeClassId = jt.JobTypeClassId
LEFT JOIN Site asi ON asi.SiteID = e.SiteId
LEFT JOIN Location alo ON alo.LocationId = e.LocationId
LEFT JOIN Organisation aor ON aor.OrganisationID = e.OrganisationId
LEFT JOIN Branch abr ON abr.BranchId = e.BranchId
LEFT JOIN SupportLevel sl ON sl.SupportLevelId = j.SupportLevelId
LEFT JOIN Personnel tb ON tb.PersonnelId = j.TakenById
LEFT JOIN Personnel cc ON cc.PersonnelId = j.CallerContactId
LEFT JOIN Site csi ON csi.SiteID = j.CallerSiteId
LEFT JOIN Location clo ON clo.LocationId = j.CallerLocationId
LEFT JOIN Organisation cor ON cor.OrganisationID = j.CallerOrganisationId
LEFT JOIN Branch cbr ON cbr.BranchId = j.CallerBranchId
LEFT JOIN Personnel tc ON tc.PersonnelId = j.TechContactId
LEFT JOIN Team te ON te.TeamId = j.TeamId
LEFT JOIN Personnel tp ON tp.PersonnelId = j.TechnicianId
LEFT JOIN Personnel ap ON ap.PersonnelId = j.AssistantId
LEFT JOIN Personnel sp ON sp.PersonnelId = j.SupervisorId
LEFT JOIN PPMSchedule pps ON pps.PPMScheduleId = j.PPMScheduleId
LEFT JOIN FaultType ft ON ft.FaultTypeId = j.FaultTypeId
LEFT JOIN FaultCause fc ON fc.FaultCauseId = j.FaultCauseId
LEFT JOIN Supplier su ON su.SupplierId = j.ContractorId
LEFT JOIN Budget bu ON bu.BudgetId = j.BudgetId
LEFT JOIN Budget bu2 ON bu2.BudgetId = j.Budget2Id
LEFT JOIN Customer cu ON cu.CustomerId = j.CustomerId
LEFT JOIN Personnel ck ON ck.PersonnelId = j.CheckedById
GO

-- one job for the job detail page and for a new asset raised from a job
CREATE VIEW vbJobWeb AS
SELECT
    v.JobId,
    v.VisualInspection,
    v.EST,
    v.Calibration,
    v.FunctionalCheck,
    v.EquipmentUnavailable,
    v.Callout,
    v.PPMCarriedOut,
    v.XCharged,
    v.Invoiced,
    v.Billable,
    v.OwnerId,
    v.GroupId,
    v.OwnerRights,
    v.GroupRights,
    v.WorldRights,
    v.JobCode,
    v.JobStatusId,
    v.JobStatusShortName,
    v.JobStatusClassId,
    v.JobStatusClassShortName,
    v.JobPriorityId,
    v.JobPriorityShortName,
    v.JobPriorityClassId,
    v.JobPriorityClassShortName,
    v.JobTypeId,
    v.JobTypeShortName,
    v.JobTypeClassId,
    v.JobTypeClassShortName,
    v.EquipmentId,
    v.EquipmentCode,
    v.SerialNo,
    v.AssetNo,
    v.ConfigNo,
    v.EquipmentStatusShortName,
    v.BrandId,
    v.BrandShortName,
    v.ModelId,
    v.ModelShortName,
    v.CategoryId,
    v.CategoryShortName,
    v.RiskLevelShortName,
    v.AssetSiteId,
    v.AssetSite,
    v.AssetLocationId,
    v.AssetLocation,
    v.AssetOrganisationId,
    v.AssetOrganisation,
    v.AssetBranchId,
    v.AssetBranch,
    v.SupportLevelId,
    v.SupportLevelShortName,
    v.CreationDate,
    v.CallDate,
    v.TakenById,
    v.TakenBy,
    v.Caller,
    v.CallerTel,
    v.CallerEMail,
    v.CallerRef,
    v.DecontamCertNo,
    v.CallerContactId,
    v.CallerContact,
    v.CallerSiteId,
    v.CallerSite,
    v.CallerLocationId,
    v.CallerLocation,
    v.CallerOrganisationId,
    v.CallerProvider,
    v.CallerBranchId,
    v.CallerBranch,
    v.TechContactId,
    v.TechContact,
    v.TeamId,
    v.TeamShortName,
    v.TeamCode,
    v.ReportedFault,
    v.WorkDone,
    v.FaultFound,
    v.AssetCondition,
    v.PlannedDate,
    v.ResponseDate,
    v.PossessionDate,
    v.WorkStartDate,
    v.WorkEndDate,
    v.ClosedDate,
    v.ReturnToCallerDate,
    v.WarrantyEndDate,
    v.TechnicianId,
    v.Technician,
    v.TechnicianHours,
    v.AssistantId,
    v.Assistant,
    v.AssistantHours,
    v.SupervisorId,
    v.Supervisor,
    v.SupervisionHours,
    v.OvertimeHours,
    v.PPMScheduleId,
    v.PPMScheduleShortName,
    v.MeterReading,
    v.FaultTypeId,
    v.FaultTypeShortName,
    v.FaultCauseId,
    v.FaultCauseShortName,
    v.TechnicianRate,
    v.TechnicianRateVAT,
    v.TechnicianCost,
    v.TechnicianCostVAT,
    v.AssistantRate,
    v.AssistantRateVAT,
    v.AssistantCost,
    v.AssistantCostVAT,
    v.SupervisorRate,
    v.SupervisorRateVAT,
    v.SupervisorCost,
    v.SupervisorCostVAT,
    v.TaskCost,
    v.TaskCostVAT,
    v.AdditionalLabourCost,
    v.AdditionalLabourCostVAT,
    v.TotalLabourCost,
    v.TotalLabourCostVAT,
    v.PartsCost,
    v.PartsCostVAT,
    v.MiscellaneousCost,
    v.MiscellaneousCostVAT,
    v.MiscellaneousCostNotes,
    v.TotalTravelCost,
    v.TotalTravelCostVAT,
    v.FixedTravelCost,
    v.FixedTravelCostVAT,
    v.Mileage,
    v.VehicleCode,
    v.MileageRate,
    v.MileageRateVAT,
    v.MileageCost,
    v.MileageCostVAT,
    v.TravelHours,
    v.HourlyTravelRate,
    v.HourlyTravelRateVAT,
    v.HourlyTravelCost,
    v.HourlyTravelCostVAT,
    v.TotalJobCost,
    v.TotalJobCostVAT,
    v.OEMJobSheetNo,
    v.ContractId,
    v.ContractCode,
    v.ContractorId,
    v.Contractor,
    v.ApprovedBy,
    v.QuotationNo,
    v.QuotationDate,
    v.OrderNo,
    v.OrderDate,
    v.DeliveryNo,
    v.DeliveryDate,
    v.InvoiceNo,
    v.InvoiceDate,
    v.InvoiceAmount,
    v.InvoiceAmountVAT,
    v.InvoicePaymentDate,
    v.AcceptanceTestDate,
    v.AcceptanceById,
    v.AcceptedBy,
    v.Contractor2Id,
    v.Contractor2,
    v.ApprovedBy2,
    v.QuotationNo2,
    v.QuotationDate2,
    v.OrderNo2,
    v.OrderDate2,
    v.DeliveryNo2,
    v.DeliveryDate2,
    v.InvoiceNo2,
    v.InvoiceDate2,
    v.InvoiceAmount2,
    v.InvoiceAmount2VAT,
    v.InvoicePaymentDate2,
    v.AcceptanceTestDate2,
    v.AcceptanceBy2Id,
    v.AcceptedBy2,
    v.Contractor3Id,
    v.Contractor3,
    v.ApprovedBy3,
    v.QuotationNo3,
    v.QuotationDate3,
    v.OrderNo3,
    v.OrderDate3,
    v.DeliveryNo3,
    v.DeliveryDate3,
    v.InvoiceNo3,
    v.InvoiceDate3,
    v.InvoiceAmount3,
    v.InvoiceAmount3VAT,
    v.InvoicePaymentDate3,
    v.AcceptanceTestDate3,
    v.AcceptanceBy3Id,
    v.AcceptedBy3,
    v.BudgetId,
    v.BudgetCode,
    v.BudgetShortName,
    v.Budget2Id,
    v.Budget2Code,
    v.Budget2ShortName,
    v.JobNotes,
    v.CustomerId,
    v.CustomerShortName,
    v.CustomerContractId,
    v.CustomerContractCode,
    v.CustomerOrderNo,
    v.HazardId,
    v.HazardCode,
    v.Miscellaneous,
    v.JobSort,
    v.JobGroupId,
    v.JobGroupShortName,
    v.CheckedById,
    v.CheckedBy,
    v.PCDowntime,
    v.PatientId,
    v.PatientCode,
    v.PatientName,
    v.PatientDetails,
    v.DispatchId,
    v.DispatchCode,
    v.Courier1Id,
    v.Courier1,
    v.Courier1OrderNo,
    v.Courier1TrackingNo,
    v.Courier1From,
    v.Courier1To,
    v.Courier1Cost,
    v.Courier1CostVAT,
    v.Courier1CallDate,
    v.Courier1DispatchDate,
    v.Courier1DeliveryDate,
    v.Courier1PaymentDate,
    v.Courier2Id,
    v.Courier2,
    v.Courier2OrderNo,
    v.Courier2TrackingNo,
    v.Courier2From,
    v.Courier2To,
    v.Courier2Cost,
    v.Courier2CostVAT,
    v.Courier2CallDate,
    v.Courier2DispatchDate,
    v.Courier2DeliveryDate,
    v.Courier2PaymentDate,
    v.Red,
    v.Amber,
    v.Green,
    v.Inactive,
    v.LocationIdPath,
    v.BranchIdPath,
    v.SiteIdPath,
    v.ClassificationShortName,
    v.EstimatedHours,
    v.EstimatedCost,
    v.SiteId,
    v.LocationId,
    v.OrganisationId,
    v.BranchId,
    v.ModificationDate,
    si.SiteShortName AS SiteShortName,
    lo.LocationShortName AS LocationShortName,
    o.OrganisationShortName AS OrganisationShortName,
    br.BranchShortName AS BranchShortName,
    e.EquipmentDescription AS EquipmentDescription
FROM vbJob v
LEFT JOIN Equipment e ON e.EquipmentID = v.EquipmentId
LEFT JOIN Site si ON si.SiteID = v.SiteId
LEFT JOIN Location lo ON lo.LocationId = v.LocationId
LEFT JOIN Organisation o ON o.OrganisationID = v.OrganisationId
LEFT JOIN Branch br ON br.BranchId = v.BranchId
GO

-- assets: the explorer view of ExplorerView.Asset (setting AssetDbObject); key EquipmentId, name EquipmentCode
CREATE VIEW vbAsset AS
SELECT
    e.EquipmentID AS EquipmentId,
    e.EquipmentCode,
    e.AssetNo,
    e.SerialNo,
    e.ConfigNo,
    e.EquipmentDescription,
    e.ModelId,
    m.ModelShortName,
    e.BrandId,
    b.BrandShortName,
    e.CategoryId,
    c.CategoryShortName,
    e.EquipmentStatusId,
    es.EquipmentStatusShortName,
    e.RiskLevelId,
    rl.RiskLevelShortName,
    e.RBMLikelihood,
    e.RBMConsequence,
    e.SiteId,
    si.SiteShortName,
    e.LocationId,
    lo.LocationShortName,
    e.OrganisationId,
    o.OrganisationShortName,
    e.BranchId,
    br.BranchShortName,
    e.SiteId AS AssetSiteId, e.LocationId AS AssetLocationId, e.BranchId AS AssetBranchId,
    e.SupportLevelId,
    sl.SupportLevelShortName,
    e.JobPriorityId,
    jp.JobPriorityShortName,
    e.TeamId,
    te.TeamShortName,
    e.TechnicianId,
    tp.PersonnelShortName AS Technician,
    e.SupplierId,
    su.SupplierShortName,
    e.CustomerId,
    cu.CustomerShortName,
    e.BudgetId,
    bu.BudgetShortName,
    e.PatientId,
    e.PurchaseDate,
    e.PurchasePrice,
    e.PurchasePriceVAT,
    e.InstallationDate,
    e.WarrantyEndsDate,
    e.LastSeenDate,
    e.ReplacementDate,
    e.EquipmentNotes,
    e.CreationDate,
    e.ModificationDate,
    e.Inactive
FROM Equipment e
LEFT JOIN Model m ON m.ModelId = e.ModelId
LEFT JOIN Brand b ON b.BrandId = e.BrandId
LEFT JOIN Category c ON c.CategoryId = e.CategoryId
LEFT JOIN EquipmentStatus es ON es.EquipmentStatusId = e.EquipmentStatusId
LEFT JOIN RiskLevel rl ON rl.RiskLevelId = e.RiskLevelId
LEFT JOIN Site si ON si.SiteID = e.SiteId
LEFT JOIN Location lo ON lo.LocationId = e.LocationId
LEFT JOIN Organisation o ON o.OrganisationID = e.OrganisationId
LEFT JOIN Branch br ON br.BranchId = e.BranchId
LEFT JOIN SupportLevel sl ON sl.SupportLevelId = e.SupportLevelId
LEFT JOIN JobPriority jp ON jp.JobPriorityId = e.JobPriorityId
LEFT JOIN Team te ON te.TeamId = e.TeamId
LEFT JOIN Personnel tp ON tp.PersonnelId = e.TechnicianId
LEFT JOIN Supplier su ON su.SupplierId = e.SupplierId
LEFT JOIN Customer cu ON cu.CustomerId = e.CustomerId
LEFT JOIN Budget bu ON bu.BudgetId = e.BudgetId
GO

-- one asset for the asset detail page and for a new job raised from an asset (Asset* names as in vbJob)
CREATE VIEW vbAssetWeb AS
SELECT
    v.EquipmentId,
    v.EquipmentCode,
    v.AssetNo,
    v.SerialNo,
    v.ConfigNo,
    v.EquipmentDescription,
    v.ModelId,
    v.ModelShortName,
    v.BrandId,
    v.BrandShortName,
    v.CategoryId,
    v.CategoryShortName,
    v.EquipmentStatusId,
    v.EquipmentStatusShortName,
    v.RiskLevelId,
    v.RiskLevelShortName,
    v.RBMLikelihood,
    v.RBMConsequence,
    v.SiteId,
    v.SiteShortName,
    v.LocationId,
    v.LocationShortName,
    v.OrganisationId,
    v.OrganisationShortName,
    v.BranchId,
    v.BranchShortName,
    v.SupportLevelId,
    v.SupportLevelShortName,
    v.JobPriorityId,
    v.JobPriorityShortName,
    v.TeamId,
    v.TeamShortName,
    v.TechnicianId,
    v.Technician,
    v.SupplierId,
    v.SupplierShortName,
    v.CustomerId,
    v.CustomerShortName,
    v.BudgetId,
    v.BudgetShortName,
    v.PatientId,
    v.PurchaseDate,
    v.PurchasePrice,
    v.PurchasePriceVAT,
    v.InstallationDate,
    v.WarrantyEndsDate,
    v.LastSeenDate,
    v.ReplacementDate,
    v.EquipmentNotes,
    v.CreationDate,
    v.ModificationDate,
    v.Inactive,
    v.SiteId AS AssetSiteId,
    v.SiteShortName AS AssetSite,
    v.LocationId AS AssetLocationId,
    v.LocationShortName AS AssetLocation,
    v.OrganisationId AS AssetOrganisationId,
    v.OrganisationShortName AS AssetOrganisation,
    v.BranchId AS AssetBranchId,
    v.BranchShortName AS AssetBranch
FROM vbAsset v
GO

-- engineers (ExplorerLookup Engineer / Engineers; contact telephone)
CREATE VIEW vbEngineer AS
SELECT
    p.PersonnelId,
    p.PersonnelCode,
    p.PersonnelShortName,
    p.FirstName,
    p.LastName,
    p.Tel1,
    p.Mobile1,
    p.EMail,
    p.TeamId,
    p.Inactive
FROM Personnel p
WHERE p.IsEngineer = 1
GO

-- documents: the explorer view of ExplorerView.Document
CREATE VIEW vbDocument AS
SELECT
    d.DocumentId,
    d.DocumentCode,
    d.DocumentShortName,
    d.DocumentLongName,
    d.DocumentDescription,
    d.DocumentTypeId,
    dt.DocumentTypeShortName,
    d.DocumentClassId,
    dc.DocumentClassShortName,
    d.DocumentIssueDate,
    d.DocumentVersion,
    d.Author,
    d.DocumentPath,
    d.DocumentLocation,
    d.DocumentFileExtension,
    d.IsWebDocument,
    d.CreationDate,
    d.ModificationDate,
    d.Inactive
FROM ExplorerDocument d
LEFT JOIN DocumentType dt ON dt.DocumentTypeId = d.DocumentTypeId
LEFT JOIN DocumentClass dc ON dc.DocumentClassId = d.DocumentClassId
GO

-- labour tasks with their job (EF JobTask)
CREATE VIEW vbJobTask AS
SELECT
    k.JobTaskId,
    k.JobId,
    j.JobCode AS JobCode,
    j.JobStatusId AS JobStatusId,
    js.JobStatusShortName AS JobStatusShortName,
    js.JobStatusClassId AS JobStatusClassId,
    jsc.JobStatusClassShortName AS JobStatusClassShortName,
    j.JobTypeId AS JobTypeId,
    jt.JobTypeShortName AS JobTypeShortName,
    jt.JobTypeClassId AS JobTypeClassId,
    jtc.JobTypeClassShortName AS JobTypeClassShortName,
    j.EquipmentId AS EquipmentId,
    e.EquipmentCode AS EquipmentCode,
    e.SerialNo AS SerialNo,
    e.BrandId AS BrandId,
    b.BrandShortName AS BrandShortName,
    e.ModelId AS ModelId,
    m.ModelShortName AS ModelShortName,
    e.CategoryId AS CategoryId,
    c.CategoryShortName AS CategoryShortName,
    j.CallDate AS CallDate,
    j.WorkStartDate AS WorkStartDate,
    j.WorkEndDate AS WorkEndDate,
    j.ClosedDate AS ClosedDate,
    j.TechnicianId AS TechnicianId,
    tp.PersonnelShortName AS JobTechnician,
    k.JobTaskNo,
    k.JobTaskStatusId,
    ks.JobTaskStatusShortName AS JobTaskStatusShortName,
    ks.JobTaskStatusClassId AS JobTaskStatusClassId,
    ksc.JobTaskStatusClassShortName AS JobTaskStatusClassShortName,
    k.JobTaskTypeId,
    kt.JobTaskTypeShortName AS JobTaskTypeShortName,
    kt.JobTaskTypeClassId AS JobTaskTypeClassId,
    ktc.JobTaskTypeClassShortName AS JobTaskTypeClassShortName,
    k.DoneById,
    db.PersonnelShortName AS DoneBy,
    k.JobTaskDescription,
    k.TaskStartDate,
    k.TaskEndDate,
    k.Hours,
    k.HourlyRate,
    k.HourlyRateVAT,
    k.TravelHours,
    k.Mileage,
    k.Billable,
    CAST(NULL AS nvarchar(max)) AS SiteIdPath
FROM JobTask k
LEFT JOIN Job j ON j.JobId = k.JobId
LEFT JOIN Equipment e ON e.EquipmentID = j.EquipmentId
LEFT JOIN Model m ON m.ModelId = e.ModelId
LEFT JOIN Brand b ON b.BrandId = e.BrandId
LEFT JOIN Category c ON c.CategoryId = e.CategoryId
LEFT JOIN JobStatus js ON js.JobStatusId = j.JobStatusId
LEFT JOIN JobStatusClass jsc ON jsc.JobStatusClassId = js.JobStatusClassId
LEFT JOIN JobType jt ON jt.JobTypeId = j.JobTypeId
LEFT JOIN JobTypeClass jtc ON jtc.JobTypeClassId = jt.JobTypeClassId
LEFT JOIN JobTaskStatus ks ON ks.JobTaskStatusId = k.JobTaskStatusId
LEFT JOIN JobTaskStatusClass ksc ON ksc.JobTaskStatusClassId = ks.JobTaskStatusClassId
LEFT JOIN JobTaskType kt ON kt.JobTaskTypeId = k.JobTaskTypeId
LEFT JOIN JobTaskTypeClass ktc ON ktc.JobTaskTypeClassId = kt.JobTaskTypeClassId
LEFT JOIN Personnel tp ON tp.PersonnelId = j.TechnicianId
LEFT JOIN Personnel db ON db.PersonnelId = k.DoneById
GO

-- spare parts of a job with their names (EF SparePartJobView)
CREATE VIEW BRINERIA_SparePartJob AS
SELECT
    x.SparePartJobId,
    x.SparePartId,
    x.JobId,
    sp.SparePartCode AS SparePartCode,
    sp.PartNo AS PartNo,
    ISNULL(sp.SparePartShortName, x.NonStockPart) AS SparePartShortName,
    x.Quantity,
    x.SparePartLocationId,
    spl.SparePartLocationShortName AS Bin,
    x.UnitPrice,
    x.UnitPriceVAT,
    CAST(x.UnitPrice * x.Quantity AS money) AS Total,
    CAST(x.UnitPrice * x.Quantity * (1 + ISNULL(x.UnitPriceVAT, 0) / 100) AS float) AS TotalGross,
    x.OrderNo,
    x.DateUsed,
    x.BudgetId,
    bu.BudgetShortName AS BudgetShortName,
    x.Notes,
    x.SparePartJobStatusId,
    st.SparePartJobStatusShortName AS SparePartJobStatusShortName,
    x.RecommendStock,
    x.Billable
FROM SparePartJob x
LEFT JOIN SparePart sp ON sp.SparePartId = x.SparePartId
LEFT JOIN SparePartLocation spl ON spl.SparePartLocationId = x.SparePartLocationId
LEFT JOIN Budget bu ON bu.BudgetId = x.BudgetId
LEFT JOIN SparePartJobStatus st ON st.SparePartJobStatusId = x.SparePartJobStatusId
GO

-- spare parts with their names (EF vbSparePart; explorer view of ExplorerView.SparePart)
CREATE VIEW vbSparePart AS
SELECT
    sp.SparePartId,
    sp.OwnerId,
    sp.GroupId,
    sp.OwnerRights,
    sp.GroupRights,
    sp.WorldRights,
    sp.SparePartCode,
    sp.PartNo,
    sp.SparePartShortName,
    sp.SparePartDescription,
    sp.SparePartNotes,
    sp.BrandId,
    b.BrandShortName AS BrandShortName,
    sp.DefaultSupplierId,
    su.SupplierShortName AS SupplierShortName,
    sp.Stock,
    sp.QtyOnOrder,
    sp.MinStock,
    sp.MaxStock,
    sp.ReorderStockLevel,
    sp.ShelfLife,
    sp.PackSize,
    sp.Units,
    sp.EffectivePrice,
    sp.EffectivePriceVAT,
    sp.PriceMarkup,
    sp.DefaultJobCharge,
    sp.SparePartCategoryId,
    pc.SparePartCategoryShortName AS SparePartCategoryShortName,
    sp.TeamId,
    te.TeamShortName AS TeamShortName,
    sp.Consumable,
    sp.Chargeable,
    sp.Traceable,
    sp.QuantityInUse,
    sp.SiteId,
    si.SiteShortName AS SiteShortName,
    sp.Inactive
FROM SparePart sp
LEFT JOIN Brand b ON b.BrandId = sp.BrandId
LEFT JOIN Supplier su ON su.SupplierId = sp.DefaultSupplierId
LEFT JOIN SparePartCategory pc ON pc.SparePartCategoryId = sp.SparePartCategoryId
LEFT JOIN Team te ON te.TeamId = sp.TeamId
LEFT JOIN Site si ON si.SiteID = sp.SiteId
GO

-- models with their names (EF vbModel)
CREATE VIEW vbModel AS
SELECT
    m.ModelId,
    CAST(m.ExpenditureType AS nvarchar(50)) AS ExpenditureType,
    m.ModelCode,
    m.ModelShortName,
    m.GTIN,
    m.CatalogueNo,
    m.ModelLongName,
    m.ModelDescription,
    m.ModelNotes,
    m.BrandId,
    b.BrandShortName AS BrandShortName,
    b.BrandCode AS BrandCode,
    m.CategoryId,
    c.CategoryShortName AS CategoryShortName,
    c.CategoryCode AS CategoryCode,
    m.CENumber,
    m.CEMarked,
    m.PPM,
    m.ProtectionTypeId,
    CAST(NULL AS nvarchar(255)) AS ProtectionTypeShortName,
    m.ElectricalClassId,
    CAST(NULL AS nvarchar(255)) AS ElectricalClassShortName,
    m.HasBattery,
    m.PPQId,
    CAST(NULL AS nvarchar(255)) AS PPQShortName,
    m.Life,
    m.Accessories,
    m.ListPrice,
    m.ListPriceDate,
    m.WarrantyPeriod,
    m.ReplacementCost,
    m.DepreciationPeriod,
    m.LifecycleCost,
    m.AnnualMaintenanceCost,
    m.PPMFixedPrice,
    m.PPMFixedPriceVAT,
    m.FullyCompPPMFixedPrice,
    m.FullyCompPPMFixedPriceVAT,
    m.LeadTime,
    m.TeamId,
    te.TeamShortName AS TeamShortName,
    te.TeamCode AS TeamCode,
    m.ParentId,
    pm.ModelShortName AS Parent,
    pm.ModelCode AS ParentCode,
    m.EndOfLife,
    m.DecontamActionId,
    CAST(NULL AS nvarchar(255)) AS DecontamActionShortName,
    m.MajorServiceTime,
    m.MinorServiceTime,
    m.OtherServiceTime,
    m.ServiceIntervalMonths,
    m.PPMTemplateId,
    CAST(NULL AS nvarchar(255)) AS TemplateShortName,
    m.PreferredPPMScheduleId,
    pps.PPMScheduleShortName AS PPMScheduleShortName,
    m.RiskLevelId,
    rl.RiskLevelShortName AS RiskLevelShortName,
    rl.RiskLevelClassId AS RiskLevelClassId,
    rlc.RiskLevelClassShortName AS RiskLevelClassShortName,
    m.RBMLikelihood,
    m.RBMConsequence,
    CAST(m.RBMLikelihood * m.RBMConsequence AS int) AS RBMValue,
    m.TrainingRiskId,
    CAST(NULL AS nvarchar(255)) AS TrainingRisk,
    CAST(NULL AS nvarchar(50)) AS TrainingRiskClassId,
    CAST(NULL AS nvarchar(255)) AS TrainingRiskClass,
    m.TrainingValidityMonths,
    m.DeviceAdminGroupId,
    CAST(NULL AS nvarchar(255)) AS DeviceAdminGroupShortName,
    m.SinglePatientUse,
    m.PatientData,
    m.IsTestEquipment,
    m.TechnologyId,
    CAST(NULL AS nvarchar(255)) AS TechnologyShortName,
    m.SynchWithRFID,
    m.Inactive
FROM Model m
LEFT JOIN Brand b ON b.BrandId = m.BrandId
LEFT JOIN Category c ON c.CategoryId = m.CategoryId
LEFT JOIN Team te ON te.TeamId = m.TeamId
LEFT JOIN Model pm ON pm.ModelId = m.ParentId
LEFT JOIN PPMSchedule pps ON pps.PPMScheduleId = m.PreferredPPMScheduleId
LEFT JOIN RiskLevel rl ON rl.RiskLevelId = m.RiskLevelId
LEFT JOIN RiskLevelClass rlc ON rlc.RiskLevelClassId = rl.RiskLevelClassId
GO

-- personnel with their names (EF vbPersonnel)
CREATE VIEW vbPersonnel AS
SELECT
    p.PersonnelId,
    p.OwnerId,
    p.GroupId,
    CAST(NULL AS smallint) AS OwnerRights,
    CAST(NULL AS smallint) AS GroupRights,
    CAST(NULL AS smallint) AS WorldRights,
    p.PersonnelCode,
    p.SalutationId,
    sa.SalutationShortName AS SalutationShortName,
    sa.SalutationCode AS SalutationCode,
    p.FirstName,
    p.MiddleName,
    p.LastName,
    p.PersonnelShortName,
    p.PersonnelLongName,
    p.PersonnelDescription,
    p.PersonnelNotes,
    p.PersonnelTypeId,
    pt.PersonnelTypeShortName AS PersonnelTypeShortName,
    pt.PersonnelTypeCode AS PersonnelTypeCode,
    p.OrganisationId,
    o.OrganisationShortName AS OrganisationShortName,
    o.OrganisationCode AS OrganisationCode,
    p.BranchId,
    br.BranchShortName AS BranchShortName,
    br.BranchCode AS BranchCode,
    p.SiteId,
    si.SiteShortName AS SiteShortName,
    si.SiteCode AS SiteCode,
    p.LocationId,
    lo.LocationShortName AS LocationShortName,
    lo.LocationCode AS LocationCode,
    p.TeamId,
    te.TeamShortName AS TeamShortName,
    te.TeamCode AS TeamCode,
    p.IsStaff,
    CAST(NULL AS money) AS TravelCost,
    CAST(NULL AS money) AS MileageCost,
    p.LabourCost,
    CAST(NULL AS money) AS AssistantCost,
    CAST(NULL AS money) AS SupervisorCost,
    p.ManagerId,
    mg.PersonnelShortName AS Manager,
    mg.PersonnelCode AS ManagerCode,
    p.TrainingManagerId,
    tm.PersonnelShortName AS TrainingManager,
    CAST(NULL AS ntext) AS Address,
    CAST(NULL AS nvarchar(50)) AS PostCode,
    CAST(NULL AS nvarchar(255)) AS URL,
    p.EMail,
    p.Tel1,
    p.Extn1,
    p.Mobile1,
    CAST(NULL AS nvarchar(50)) AS Tel2,
    CAST(NULL AS nvarchar(20)) AS Extn2,
    CAST(NULL AS nvarchar(50)) AS Mobile2,
    CAST(NULL AS nvarchar(50)) AS Fax,
    CAST(NULL AS nvarchar(50)) AS Bleep,
    CAST(NULL AS ntext) AS Contact1,
    CAST(NULL AS ntext) AS Contact2,
    CAST(NULL AS ntext) AS Contact3,
    p.Payroll,
    p.DomainLogin,
    p.StartDate,
    p.LeavingDate,
    p.StaffGradeId,
    sg.StaffGradeShortName AS StaffGradeShortName,
    p.IsProfessional,
    p.IsTrainer,
    CAST(NULL AS float) AS WholeTimeEquivalent,
    CAST(NULL AS float) AS TargetHours,
    CAST(NULL AS float) AS AnnualLeave,
    p.MaternityLeave,
    p.LongTermLeave,
    CAST(NULL AS bigint) AS DTCLastJobCode,
    CAST(NULL AS bigint) AS DTCLastEquipmentCode,
    CAST(NULL AS int) AS DTCMaxJobs,
    CAST(NULL AS int) AS DTCMaxEquipment,
    p.Inactive,
    CAST(NULL AS ntext) AS SiteIdPath
FROM Personnel p
LEFT JOIN Salutation sa ON sa.SalutationId = p.SalutationId
LEFT JOIN PersonnelType pt ON pt.PersonnelTypeId = p.PersonnelTypeId
LEFT JOIN Organisation o ON o.OrganisationID = p.OrganisationId
LEFT JOIN Branch br ON br.BranchId = p.BranchId
LEFT JOIN Site si ON si.SiteID = p.SiteId
LEFT JOIN Location lo ON lo.LocationId = p.LocationId
LEFT JOIN Team te ON te.TeamId = p.TeamId
LEFT JOIN Personnel mg ON mg.PersonnelId = p.ManagerId
LEFT JOIN Personnel tm ON tm.PersonnelId = p.TrainingManagerId
LEFT JOIN StaffGrade sg ON sg.StaffGradeId = p.StaffGradeId
GO

-- models of a competence group (EF vsCompetenceGroupModel)
CREATE VIEW vsCompetenceGroupModel AS
SELECT
    x.CompetenceGroupModelId AS Pk,
    x.CompetenceGroupId AS ScheduleParentKey,
    x.ModelId AS ScheduleChildKey,
    g.CompetenceGroupCode AS CompetenceGroupCode,
    g.CompetenceGroupShortName AS CompetenceGroupShortName,
    g.CompetenceGroupDescription AS CompetenceGroupDescription,
    b.BrandShortName AS BrandShortName,
    m.ModelShortName AS ModelShortName,
    c.CategoryShortName AS CategoryShortName,
    rl.RiskLevelShortName AS RiskLevelShortName
FROM CompetenceGroupModel x
LEFT JOIN CompetenceGroup g ON g.CompetenceGroupId = x.CompetenceGroupId
LEFT JOIN Model m ON m.ModelId = x.ModelId
LEFT JOIN Brand b ON b.BrandId = m.BrandId
LEFT JOIN Category c ON c.CategoryId = m.CategoryId
LEFT JOIN RiskLevel rl ON rl.RiskLevelId = m.RiskLevelId
GO

-- competence matrix items (EF vsCompetenceGroupTNA; explorer view of ExplorerView.CompetenceMatrixItem); CompetenceGroupTNAId holds a GUID
CREATE VIEW vsCompetenceGroupTNA AS
SELECT
    t.CompetenceGroupId,
    t.PersonnelId,
    ISNULL(p.IsProfessional, 0) AS IsProfessional,
    ISNULL(p.MaternityLeave, 0) AS MaternityLeave,
    ISNULL(p.LongTermLeave, 0) AS LongTermLeave,
    CAST(0 AS bit) AS ProfessionalsCanSelfCertify,
    CAST(t.CompetenceGroupTNAId AS uniqueidentifier) AS PK,
    g.CompetenceGroupCode AS CompetenceGroupCode,
    g.CompetenceGroupShortName AS CompetenceGroupShortName,
    g.Validity AS Validity,
    m.TrainingValidityMonths AS TrainingValidityMonths,
    p.Payroll AS [Employee No],
    p.PersonnelShortName AS PersonnelShortName,
    p.FirstName AS FirstName,
    p.MiddleName AS MiddleName,
    p.LastName AS LastName,
    p.StaffGradeId AS StaffGradeId,
    sg.StaffGradeShortName AS StaffGradeShortName,
    p.SiteId AS SiteId,
    si.SiteShortName AS SiteShortName,
    p.LocationId AS LocationId,
    lo.LocationShortName AS LocationShortName,
    p.BranchId AS BranchId,
    br.BranchShortName AS BranchShortName,
    m.BrandId AS BrandId,
    b.BrandShortName AS BrandShortName,
    t.ModelId,
    m.ModelShortName AS ModelShortName,
    m.CategoryId AS CategoryId,
    c.CategoryShortName AS CategoryShortName,
    m.RiskLevelId AS RiskLevelId,
    rl.RiskLevelShortName AS RiskLevelShortName,
    rl.RiskLevelClassId AS RiskLevelClassId,
    CAST(NULL AS nvarchar(50)) AS PolicyCompetenceTypeId,
    CAST(NULL AS nvarchar(255)) AS PolicyCompetenceType,
    CAST(NULL AS nvarchar(50)) AS PolicyCompetenceTypeClassId,
    CAST(NULL AS nvarchar(50)) AS PolicyCompetenceMethodId,
    CAST(NULL AS nvarchar(255)) AS PolicyCompetenceMethod,
    g.TrainingId AS TrainingId,
    CAST(NULL AS nvarchar(255)) AS TrainingShortName,
    t.RequiredCompetenceTypeId,
    rct.CompetenceTypeShortName AS RequiredCompetenceType,
    rct.CompetenceTypeClassId AS RequiredCompetenceTypeClassId,
    t.AttainedCompetenceTypeId,
    act.CompetenceTypeShortName AS AttainedCompetenceType,
    act.CompetenceTypeClassId AS AttainedCompetenceTypeClassId,
    t.Trained,
    t.TrainingDate,
    t.TrainerId,
    tr.PersonnelShortName AS Trainer,
    t.SelfCertified,
    t.AssessmentDate,
    t.AssessorId,
    asr.PersonnelShortName AS Assessor,
    t.CertificationDate AS DeclarationDate,
    t.VerificationDate,
    t.RefresherTrainingDate,
    CAST(NULL AS datetime) AS RefresherTrainingDate2,
    t.PersonnelCompetenceStatusId,
    pcs.PersonnelCompetenceStatusShortName AS PersonnelCompetenceStatusShortName,
    pcs.PersonnelCompetenceStatusClassId AS PersonnelCompetenceStatusClassId,
    CAST(NULL AS bit) AS SelfCertifyHighRisk,
    CAST(NULL AS bit) AS SelfCertifyMediumRisk,
    CAST(NULL AS bit) AS SelfCertifyLowRisk,
    CAST(CASE WHEN ISNULL(t.Competent, 0) = 0 AND t.TrainingDate IS NULL THEN 1 ELSE 0 END AS int) AS Red,
    CAST(CASE WHEN ISNULL(t.Competent, 0) = 0 AND t.TrainingDate IS NOT NULL THEN 1 ELSE 0 END AS int) AS Amber,
    CAST(CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END AS int) AS Green,
    CAST(CASE WHEN t.Inactive = 1 THEN 1 ELSE 0 END AS int) AS Inactive
FROM CompetenceGroupTNA t
LEFT JOIN CompetenceGroup g ON g.CompetenceGroupId = t.CompetenceGroupId
LEFT JOIN Personnel p ON p.PersonnelId = t.PersonnelId
LEFT JOIN StaffGrade sg ON sg.StaffGradeId = p.StaffGradeId
LEFT JOIN Site si ON si.SiteID = p.SiteId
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
LEFT JOIN PersonnelCompetenceStatus pcs ON pcs.PersonnelCompetenceStatusId = t.PersonnelCompetenceStatusId
GO

-- personnel with their training account (EF BRINERIA_TrainingUserManagement); TrainingAccountStatus = the account's InActive flag
CREATE VIEW BRINERIA_TrainingUserManagement AS
SELECT
    p.PersonnelId,
    p.PersonnelShortName,
    p.Payroll AS ESRNumber,
    lo.LocationShortName AS LocationShortName,
    p.EMail,
    tu.InActive AS TrainingAccountStatus,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM BRINERIACompetenceGroupManagers gm WHERE gm.PersonnelId = p.PersonnelId AND ISNULL(gm.Inactive, 0) = 0) THEN 1 ELSE 0 END AS bit) AS IsManager
FROM Personnel p
LEFT JOIN Location lo ON lo.LocationId = p.LocationId
LEFT JOIN BRINERIA_TrainingUser tu ON tu.PersonnelId = p.PersonnelId
GO

-- TNA progress per person and competence group (EF BRINERIA_UserSummaryForSimple)
CREATE VIEW BRINERIA_UserSummaryForSimple AS
SELECT
    gp.PersonnelId,
    gp.CompetenceGroupId,
    g.CompetenceGroupShortName,
    p.PersonnelShortName AS Name,
    CAST(COUNT(t.CompetenceGroupTNAId) AS int) AS TrainingItems,
    CAST(SUM(CASE WHEN t.CertificationDate IS NOT NULL THEN 1 ELSE 0 END) AS int) AS DeclarationComplete,
    CAST(CASE WHEN COUNT(t.CompetenceGroupTNAId) = 0 THEN 0 ELSE 100.0 * SUM(CASE WHEN t.CertificationDate IS NOT NULL THEN 1 ELSE 0 END) / COUNT(t.CompetenceGroupTNAId) END AS decimal(18,2)) AS DeclarationPercent,
    CAST(SUM(CASE WHEN t.AssessmentDate IS NOT NULL THEN 1 ELSE 0 END) AS int) AS VerificationComplete,
    CAST(CASE WHEN COUNT(t.CompetenceGroupTNAId) = 0 THEN 0 ELSE 100.0 * SUM(CASE WHEN t.AssessmentDate IS NOT NULL THEN 1 ELSE 0 END) / COUNT(t.CompetenceGroupTNAId) END AS decimal(18,2)) AS VerificationPercent,
    CAST(SUM(CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END) AS int) AS Competent,
    CAST(CASE WHEN COUNT(t.CompetenceGroupTNAId) = 0 THEN 0 ELSE 100.0 * SUM(CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END) / COUNT(t.CompetenceGroupTNAId) END AS decimal(18,2)) AS CompetentPercent
FROM CompetenceGroupPersonnel gp
LEFT JOIN CompetenceGroup g ON g.CompetenceGroupId = gp.CompetenceGroupId
LEFT JOIN Personnel p ON p.PersonnelId = gp.PersonnelId
LEFT JOIN CompetenceGroupTNA t ON t.CompetenceGroupId = gp.CompetenceGroupId AND t.PersonnelId = gp.PersonnelId AND ISNULL(t.Inactive, 0) = 0
WHERE ISNULL(gp.Inactive, 0) = 0
GROUP BY gp.PersonnelId, gp.CompetenceGroupId, g.CompetenceGroupShortName, p.PersonnelShortName
GO

-- TNA progress per competence group (TrainingTNAReportService)
CREATE VIEW BRINERIA_CompGroupSummaryForSimple AS
SELECT
    g.CompetenceGroupId,
    g.CompetenceGroupShortName,
    COUNT(DISTINCT t.PersonnelId) AS Staff,
    COUNT(t.CompetenceGroupTNAId) AS TrainingItems,
    SUM(CASE WHEN t.CertificationDate IS NOT NULL THEN 1 ELSE 0 END) AS DeclarationComplete,
    SUM(CASE WHEN t.AssessmentDate IS NOT NULL THEN 1 ELSE 0 END) AS VerificationComplete,
    SUM(CASE WHEN t.Competent = 1 THEN 1 ELSE 0 END) AS Competent
FROM CompetenceGroup g
LEFT JOIN CompetenceGroupTNA t ON t.CompetenceGroupId = g.CompetenceGroupId AND ISNULL(t.Inactive, 0) = 0
WHERE ISNULL(g.Inactive, 0) = 0
GROUP BY g.CompetenceGroupId, g.CompetenceGroupShortName
GO

-- competent trainers per model (PersonnelService)
CREATE VIEW BRINERIA_ModelKeyTrainers AS
SELECT
    t.ModelId,
    m.ModelShortName,
    t.PersonnelId,
    p.PersonnelShortName AS TrainerName,
    p.EMail
FROM CompetenceGroupTNA t
INNER JOIN Personnel p ON p.PersonnelId = t.PersonnelId
LEFT JOIN Model m ON m.ModelId = t.ModelId
WHERE p.IsTrainer = 1 AND t.Competent = 1 AND ISNULL(t.Inactive, 0) = 0
GO

-- users with their web settings and layouts (typed adapter WebLayoutUser)
CREATE VIEW WebLayoutUser AS
SELECT
    u.UserId,
    u.LoginName,
    p.PersonnelShortName AS UserName,
    bu.ShowAssets,
    bu.ShowJobs,
    bu.ShowServiceHistory,
    bu.AssetDetailsLayoutId,
    al.WebLayoutName AS AssetDetailsLayoutName,
    bu.JobDetailsLayoutId,
    jl.WebLayoutName AS JobDetailsLayoutName
FROM [User] u
LEFT JOIN Personnel p ON p.PersonnelId = u.PersonnelId
LEFT JOIN BRINERIA_User bu ON bu.UserId = u.UserId
LEFT JOIN BRINERIA_WebLayout al ON al.WebLayoutId = bu.AssetDetailsLayoutId
LEFT JOIN BRINERIA_WebLayout jl ON jl.WebLayoutId = bu.JobDetailsLayoutId
GO
