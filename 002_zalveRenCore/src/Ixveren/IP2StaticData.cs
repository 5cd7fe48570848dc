/*
 * Numbers static data lists from 1 to 106 with None as 0, leaving 34, 36, 53, 54 and 58 unused.
 */
using System.Web;

namespace zalveRen.Core.Ixveren
{
    public enum IP2StaticData
    {
        None = 0,
        EquipmentStatus = 1,
        LibraryStatus = 2,
        Team = 3,
        SupportLevel = 4,
        RiskLevel = 5,
        EquipmentClass = 6,
        OwnershipType = 7,
        ContaminationRisk = 8,
        Project = 9,
        LocationType = 10,
        SupplierType = 11,
        PersonnelType = 12,
        Salutation = 13,
        EquipmentStatusClass = 14,
        DecontaminationAction = 15,
        DocumentClass = 16,
        DocumentType = 17,
        JobType = 18, 
        JobStatus = 19,
        JobPriority = 20,
        FaultType = 21,
        FaultCause = 22, 
        JobTaskType = 23, 
        JobTaskStatus = 24,
        JobTypeClass = 25,
        JobStatusClass = 26,
        JobTaskTypeClass = 27,
        JobTaskStatusClass = 28,
        AssetCondition=29,
        ContractType=30,
        SparePartAuditEvent = 31, 
        SparePartAuditEventClass = 32,
        RequisitionStatus = 33,
        /// <summary>
        /// LoanStatus at 35 skips 34, and LoanType at 37 skips 36. Casting a skipped number gives a
        /// value with no name that Enum.IsDefined rejects.
        /// </summary>
        LoanStatus = 35,
        LoanType = 37,
        LoanRequestStatus = 38,
        LoanStatusClass = 39, 
        LoanRequestStatusClass = 40,
        RequisitionStatusClass = 41,
        SparePartCategory = 42,
        TrainingType = 43,
        TrainingStatus = 44,
        TrainingEventStatus = 45,
        HazardStatus = 46, 
        HazardActionFrequency = 47,
        PersonnelTypeClass = 48, 
        HazardStatusClass = 49,
        ContactType = 50, 
        DebtType = 51,
        VATCode = 52,
        /// <summary>
        /// InvoicePeriod jumps to 55 after VATCode at 52.
        /// </summary>
        InvoicePeriod = 55,
        InvoiceStatus = 56,
        InvoiceStatusClass = 57,
        ContractTypeClass =59,
        LeaseStatus=60,
        BudgetStatus=61,
        BudgetStatusClass=62,
        InvoiceLineType=63,
        InvoiceLineTypeClass=64,
        InvoiceLineStatus=65,
        InvoiceLineStatusClass=66,
        ProtectionType=67,
        ElectricalClass=68,
        InvoiceType=69,
        InvoiceTypeClass=70,
        UserGroup=71,
        BranchType=72,
        BudgetType=73,
        BudgetTypeClass=74,
        HazardType=75,
        CustomerContractType=76,
        StaffBand=77,
        CompetenceType=78,
        ContractStatus = 79,
        ReplacementReason = 80,
        IGEventType = 81,
        JobPriorityClass = 82,
        RiskLevelClass = 83,
        /// <summary>
        /// The same names carry different numbers across enums. StaffGrade is 105 here, 93 in
        /// ExplorerLookup and 128 in IP2EntityType, and CompetenceTypeClass is 97 here, 121 in
        /// ExplorerLookup and 169 in IP2EntityType.
        /// </summary>
        ContractStatusClass = 84
        , MaintenanceEventType = 85
        , MaintenanceEventTypeClass = 86
        , CostCentre =87
        ,SupplierStatus=88
        , Technology = 89
        , ReplacementPriority = 90
        ,DeviceAdminGroup=91
        , CommissionRequestStatus = 92
        ,SkillLevel=93
        ,Vehicle=94
        , LoanDeliveryListStatus = 95
        , LoanCollectionListStatus = 96
        ,CompetenceTypeClass = 97
        , SparePartJobStatus = 98
        , SparePartJobStatusClass = 99
        , DecommissionRequestStatus = 100
        , PressureUlcerGrade = 101
        , TNAItemStatus = 102
        , TNAItemStatusClass = 103
        , CompetenceMethod = 104
        , StaffGrade = 105
        , PersonnelCompetenceStatus = 106
    }
}
