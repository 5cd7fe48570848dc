/*
 * This enum is internal, so it can be used only within this assembly. A cast from FilterOp keeps
 * its meaning only for 0 to 5: Op_Like is 6, but FilterOp.Like is 7.
 */
namespace zalveRen.Core.Ixveren
{
    internal enum Operators
    {
        Op_NotEq = 0,
        Op_GtEq = 1,
        Op_LtEq = 2,
        Op_Eq = 3,
        Op_Lt = 4,
        Op_Gt = 5,
        Op_Like = 6,
        Op_UnLike = 7,
        Op_OneOf = 8,
        Op_NoneOf = 9,
        Op_IsNull = 10,
        Op_IsNotNull = 11,
        Op_Between = 12,
        Op_None = 13,
        Op_StartsLike = 14,
        Op_EndsLike = 15,
        Op_IsTrue = 16,
        Op_IsFalse = 17
    }
}
