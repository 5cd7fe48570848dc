/*
 * Pie is 0, so an unset graph type reads as Pie.
 */
namespace zalveRen.Core.Domain.Graph_Presentation
{
    public enum GraphType
    {
        Pie = 0,
        Bar = 1
    }
}
