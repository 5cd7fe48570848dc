/*
 * None is 0, so an unset filter class reads as None.
 */
namespace zalveRen.Core.Ixveren
{
   public enum FilterClass
    {
        None=0,
        DSX=1,
        Outlook=2,
        QueryBuilder=3,
        AdvQueryBuilder=4,
        SQL=5,
        ExplorerAnonymousFilter=6
    }
}
