/*
 * Personnel is 0, so an unset share type reads as Personnel.
 */
namespace zalveRen.Core.Ixveren
{
   public enum FilterShareType
    {
        Personnel=0,
        Group=1,
        Public=2,
        Team=3
    }
}
