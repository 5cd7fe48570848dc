/*
 * Numbers entity kinds from System at 0 upward. None, Instance, Report and the two user defined
 * field kinds take -1 to -5, and ParentSite takes -99.
 */
using System.Threading.Tasks;

namespace zalveRen.Core.Ixveren
{
    public enum IP2EntityType
    {
        /// <summary>
        /// Because None is -1 rather than 0, an unset IP2EntityType is System. Enum.GetValues sorts
        /// by unsigned magnitude, so these negative members come after every positive one.
        /// </summary>
        None = -1,
        Instance = -2, 
        Report = -3, 
        UserDefinedField = -4, 
        UserDefinedFieldValue = -5, 
        System = 0,
        Domain = 1,
        Document = 2,
        DocumentLink = 3,
        /// <summary>
        /// Asset is 4 here, against 2 in DSXEntityType and 1183 in DBXEntityType; the numbering is
        /// this enum's own.
        /// </summary>
        Asset = 4,
        Brand = 5,
        Organisation = 6,
        Site = 7,
        Branch = 8,
        Location = 9,
        Category = 10,
        Model = 11,
        Personnel = 12,
        Supplier = 13,
        Budget = 14,
        PPQ = 15,
        DecontamEvent = 16,
        Job = 17,
        JobTest = 18,
        JobTask = 19,
        PPMSchedule = 20,
        PPMScheduleItem = 21,
        Template = 22,
        Contract = 23,
        ContractScheduleItem = 24,
        SparePart = 25,
        SparePartSupplier = 26,
        SparePartLocation = 27,
        SparePartJob = 28,
        SparePartAudit = 29,
        Requisition = 30,
        RequisitionLine = 31,
        Delivery = 32,
        DeliveryLine = 33,
        Loan = 34,
        LoanRequest = 35,
        Training = 36,
        TrainingModelLink = 37,
        TrainingEvent = 38,
        TrainingEventAttendance = 39,
        Hazard = 40,
        HazardModelLink = 41,
        HazardAssetLink = 42,
        JobType = 43,
        JobTypeClass = 44,
        JobStatus = 45,
        JobStatusClass = 46,
        DocumentClass = 47,
        DocumentType = 48,
        ContractType = 49,
        JobPriority = 50,
        LocationType = 51,
        AssetStatus = 52,
        AssetStatusClass = 53,
        LoanStatus = 54,
        LoanStatusClass = 55,
        TaskStatus = 56,
        TaskStatusClass = 57,
        FaultType = 58,
        FaultCause = 59,
        TaskType = 60,
        TaskTypeClass = 61,
        SparePartCategory = 62,
        TrainingType = 63,
        TrainingStatus = 64,
        HazardStatus = 65,
        RequisitionStatus = 66,
        LoanRequestStatus = 67,
        LoanRequestStatusClass = 68,
        TrainingEventStatus = 69,
        AssetClass = 70,
        AssetCondition=71,
        AssetLibraryStatus=72,
        LoanType=73,
        OwnershipType=74,
        SupportLevel =75,
        Project=76,
        ContaminationRisk=77,
        RiskLevel=78,
        Team=79,
        DecontaminationAction=80,
        PersonnelTypeClass=81,
        SupplierType=82,
        Salutation=83,
        PersonnelType=84,
        TestSoftware=85,
        OrderStatusClass=86,
        HazardStatusClass=87,
        SparePartModel=88,
        HazardAssetLink2=89,
        SupplierContact=90,
        ContactType=91,
        Customer=92,
        DebtType=93,
        VATCode=94,
        /// <summary>
        /// From here on, the numbers skip 98, 114, 135, 148 to 154, 164 and 180, and they are not
        /// declared in order. For example, CompetenceGroup and its three relatives at 160 to 163
        /// come before BudgetExpenditureItem at 136, and ParentSite at -99 sits between 177 and
        /// 178. C# does not reject a repeated value, so a new member needs a check against the
        /// entire list, not only the last line.
        /// </summary>
        CustomerContract=95
        , ContractLevel = 96
        , CustomerContractScheduleItem = 97
        , Invoice = 99
        , InvoiceJobScheduleItem = 100
        , InvoicePeriod = 101
        , Lease = 102
        , LeaseScheduleItem = 103
        , BudgetStatus = 104
        , InvoiceStatus = 105
        , InvoiceLineStatus = 106
        , InvoiceLineType = 107
        , InvoiceLineItem = 108
        , InvoiceType = 109
        , InvoiceTypeClass = 110
        , SparePartAuditEvent = 111
        , SparePartAuditEventClass = 112
        , HazardActionFrequency = 113
        , InvoiceStatusClass = 115
        , ContractTypeClass = 116
        , LeaseStatus = 117
        , BudgetStatusClass = 118
        , InvoiceLineTypeClass = 119
        , InvoiceLineStatusClass = 120
        , ElectricalProtectionType = 121
        , ElectricalClass = 122
        , BranchType = 123
        , BudgetType = 124
        , BudgetTypeClass = 125
        , HazardType = 126
        , CustomerContractType = 127
        , StaffGrade = 128
        , StaffBand = 129
        , CompetenceType = 130
        , Competence = 131
        , CompetenceRequirement = 132
        , CompetenceAward = 133
        , CompetenceMatrixItem = 134
        , CompetenceGroup = 160
        , CompetenceGroupPersonnel = 161
        , CompetenceGroupModel = 162
        ,CompetenceGroupTNA = 163

        , BudgetExpenditureItem = 136
        , ReplacementReason = 137
        , InvoiceScheduleItem = 138
        , JobGroup = 139
        , InformationEvent = 140
        , InformationEventType = 141
        , JobPriorityClass = 142
        , ModelEvent = 143
        , EquipmentEvent = 144

        , RiskLevelClass = 145
        , AssetLocationHistoryItem = 146
        , ContractStatusClass = 147
        , CommissionRequest = 155
        , CommissionRequestStatus = 156
        , SkillLevel = 157
        , PersonnelSkillLevel = 158,

        /// <summary>
        /// At 159, this follows PersonnelSkillLevel at 158 and sits just below the CompetenceGroup
        /// block at 160, which is declared further up.
        /// </summary>
        JobCheckListItem = 159
        , LoanDeliveryList = 165
        , LoanCollectionList = 166
        , LoanDeliveryListItem = 167 
        , LoanCollectionListItem = 168
        , CompetenceTypeClass = 169
        , PPMScheduleModel = 170
        ,SparePartUseStatus = 171
        , SparePartUseStatusClass = 172
        , CommissionRequestItem = 173
        , DecommissionRequestStatus = 174
        , DecommissionRequest = 175
        , DecommissionRequestItem = 176
        , Patient = 177
        , ParentSite = -99
        , PressureUlcerGrade = 178
        , TNAItemStatus = 179
        , ModelStaffGradeCompetence = 181
        ,User = 100


    }
}
