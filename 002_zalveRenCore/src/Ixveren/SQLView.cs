/*
 * Sparse view ids with None as 0, so an unset value is None.
 */
namespace zalveRen.Core.Ixveren
{
    public enum SQLView
    {
        None=0,
        Asset=5,
        Model=12,
        Job = 18
        , CompetenceMatrixItem = 178


    }
}
