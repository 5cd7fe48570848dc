/*
 * Numbers lookup lists from 1 to 122, with 7, 51, 74 and 98 unused. There is no None or 0 member,
 * so an unset ExplorerLookup holds 0, which has no name and prints as "0".
 */
namespace zalveRen.Core.Ixveren
{
   public enum ExplorerLookup
    {
        DocumentType=1,
        DocumentClass=2,
        Document=3,
        Model=4,
        Supplier=5,
        Category=6,
        /// <summary>
        /// The jump to 8 leaves 7 unused, so casting 7 gives a value that Enum.IsDefined rejects.
        /// </summary>
        EquipmentClass=8,
        LocationType=9,
        /// <summary>
        /// The same names carry other numbers in other enums: JobStatus is 10 here, 19 in
        /// IP2StaticData and 45 in IP2EntityType. A cast between these enums therefore lands on a
        /// different entry, and a lookup by name is the only link between them.
        /// </summary>
        JobStatus=10,
        LibraryStatus=11,
        PPMSchedule=12,
        JobPriority=13,
        Brand=14,
        Site=15,
        Location=16,
        Branch=17,
        Budget=18,
        PPQ=19,
        Team=20,
        Personnel=21,
        ContractType=22,
        EquipmentStatus=23,
        Contract=24,
        JobType=25,
        Organisation=26,
        SupplierType=27,
        Salutation=28,
        PersonnelType=29,
        RiskLevel=30,
        ContaminationRiskLevel=31,
        SupportLevel=32,
        Project=33,
        OwnershipType=34,
        DecontamAction=35,
        Asset=36,
        TestEquipment=37,
        TestSoftware=38,
        JobTaskType=39,
        JobTaskStatus=40,
        FaultType=41,
        FaultCause=42,
        Engineer=43,
        JobTemplate=44,
        SparePartCategory=45,
        SparePart=46,
        SparePartLocationLookup=47,
        RequisitionStatus=48,
        Job=49,
        Requisition=50,
        /// <summary>
        /// LoanRequest jumps to 52 after Requisition at 50, so 51 has no name.
        /// </summary>
        LoanRequest=52,
        LoanType=53,
        LoanStatus=54,
        AssetCondition=55,
        LoanRequestStatus=56,
        RequisitionLineLookup=57,
        TrainingStatus = 58
        , TrainingType = 59
        , TrainingEventStatus = 60
        , Training = 61
        ,HazardStatus = 62
        , EquipmentStatusClass = 63
        , LoanRequestStatusClass = 64
        , Loan=65
        , LoanStatusClass=66
        , JobTypeClass = 67
        , JobStatusClass = 68
        , JobTaskTypeClass = 69
        , JobTaskStatusClass = 70
        , Delivery = 71
        , Hazard = 72
        , TrainingEvent = 73
        , DecontamEvent = 75
        , PersonnelTypeClass = 76
        , ContactType = 77
        , DebtType = 78
        , VAT = 79
        , Customer = 80
        , ContractLevel1 = 81
        , Invoice = 82
        , ContractClass = 83
        , CustomerContract = 84
        , Lease = 85
        , ContractLevel2 = 86
        , InvoiceLineStatus = 87
        , InvoiceLineType = 88
        , InvoicePeriod = 89
        , HazardStatusClass = 90
        , RequisitionStatusClass = 91
        , CustomerContractType = 92
        , StaffGrade = 93
        , CompetenceType = 94
        , Competence = 95
        , StaffBand1 = 96
        , Trainer = 97
        , CompetenceAward = 99
        , HazardType = 100
        , StaffBand2 = 101
        , ReplacementReason = 102
        , JobGroup = 103
        , ModelEvent = 104
        , JobPriorityClass = 105
        , IGEventType = 106
        , InvoiceStatus = 107
        , MaintenanceEventType = 108
        , CostCentre = 109
        , RiskLevelClass = 110
        , ContractStatusClass = 111
        , Filter = 112
        ,SkillLevel = 113
        ,CompetenceGroup = 114
        , SparePartJobStatus = 115
        , Patient = 116
        , PressureUlcerGrade = 117
        , DecommissionRequest = 118
        , PersonnelCompetenceStatus = 119
        , CompetenceMethod = 120
        , CompetenceTypeClass = 121
        , SparePartJobStatusClass = 122
       


    }
}
