/*
 * NotEqual is 0, so an unset FilterOp means NotEqual, while Equal is 3.
 */
namespace zalveRen.Core.Ixveren
{
    public enum FilterOp
    {
        NotEqual = 0,
        GreaterThanOrEqual = 1,
        LessThanOrEqual = 2,
        Equal = 3,
        LessThan = 4,
        GreaterThan = 5,
        Unlike = 6,
        Like = 7,
        From = 8,
        IsNotEmpty = 9,
        IsEmpty = 10
    }
}
