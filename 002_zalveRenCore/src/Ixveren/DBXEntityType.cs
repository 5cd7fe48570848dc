/*
 * Numbers entity kinds from Domain at 1180 upward, with None as 0. Later members are not in
 * numeric order: CompetenceGroup at 1240 is declared before BudgetExpenditureItem at 1234, and
 * 1238 is unused. C# accepts a repeated enum value without any error, so any new number must be
 * checked against the whole list rather than just the last line.
 */
namespace zalveRen.Core.Ixveren
{
    public enum DBXEntityType
    {
        None=0,
        /// <summary>
        /// Domain and DocumentLink have no counterpart in DSXEntityType, so the names that follow
        /// carry different numbers there.
        /// </summary>
        Domain=1180,
        Document=1181,
        DocumentLink=1182,
        Asset=1183,
        Organisation=1184,
        Site=1185,
        Branch=1186,
        Location=1187,
        Brand=1188,
        Category=1189,
        Model=1190,
        Personnel=1191,
        Supplier=1192,
        Budget=1193,
        PPQ=1194,
        DecontamEvent=1195,
        Job=1196,
        JobTest=1197,
        JobTask=1198,
        PPMSchedule=1199,
        PPMScheduleItem=1200,
        Contract=1201,
        ContractScheduleItem=1202,
        SparePart=1203,
        SparePartSupplier=1204,
        SparePartLocation=1205,
        SparePartJob=1206,
        SparePartAudit=1207,
        Requisition=1208,
        RequisitionLine=1209,
        Delivery=1210,
        DeliveryLine=1211,
        Loan=1212,
        LoanRequest=1213,
        Training=1214, 
        TrainingEvent=1215, 
        TrainingEventAttendance=1216,
        Hazard=1217
        , SparePartModel = 1218
        , HazardAssetLink2 = 1219
        , SupplierContact = 1220
        , Customer = 1221
        , CustomerContract = 1222
        , CustomerContractScheduleItem = 1223
        , Invoice = 1224
        , InvoicePeriod = 1225

        , Lease = 1226
        , LeaseScheduleItem = 1227


        , ContractLevel = 1228

        , InvoiceLIneType = 1229
        , StaffGrade = 1230
        , Competence = 1231
        , CompetenceAward = 1232
        , CompetenceMatrixItem = 1233
        , CompetenceGroup = 1240

        , BudgetExpenditureItem = 1234
        , InvoiceScheduleItem = 1235
        , Project = 1236
        , InformationEvent = 1237
        , CommissionRequest = 1239
        , LoanDeliveryList = 1241
        , LoanColelctionList= 1242
        , DecommissionRequest = 1243
        , Patient = 1244
        

    }
}
