/*
 * Numbers the same entity kinds from 1, with None as 0, with no gaps up to StaffGrade at 47. The
 * trailing comma after StaffGrade is legal C# and adds no member.
 */
namespace zalveRen.Core.Ixveren
{
    public enum DSXEntityType
    {
        None=0,
        /// <summary>
        /// Document is 1 here but 1181 in DBXEntityType, while Asset is 2 here and 1183 there, so
        /// no single constant converts one enum into the other.
        /// </summary>
        Document=1,
        Asset=2,
        Organisation=3,
        Site=4,
        Branch=5,
        Location=6,
        Brand=7,
        Category=8,
        Model=9,
        Personnel=10,
        Supplier=11,
        Budget=12,
        PPQ=13,
        DecontamEvent=14,
        Job=15,
        JobTest=16,
        JobTask=17,
        PPMSchedule=18,
        PPMScheduleItem=19,
        Contract=20,
        ContractScheduleItem=21,
        SparePart=22,
        SparePartSupplier=23,
        SparePartLocation=24,
        SparePartJob=25,
        SparePartAudit=26,
        Requisition=27,
        RequisitionLine=28,
        Delivery=29,
        DeliveryLine=30,
        Loan=31,
        LoanRequest=32,
        Training=33, 
        TrainingEvent=34, 
        TrainingEventAttendance=35,
        Hazard=36
        , SparePartModel=37
        , HazardAssetLink2=38
        , SupplierContact = 39
        , Customer = 40
        , CustomerContract = 41
        , CustomerContractScheduleItem = 42
        , Invoice = 43
        , InvoicePeriod = 44

        , Lease = 45

        ,ContractLevel = 46

        , StaffGrade = 47

        ,

        
    }
}
