/*
 * Sparse view ids with None as 0, so an unset value is None.
 */
namespace zalveRen.Core.Ixveren
{
   public enum ExplorerView
    {
        None=0,
        Document=97,
        Asset=98, 
        Job=111,
        SparePart=120,
        CompetenceMatrixItem = 149



    }
}
