/*
 * Pairs a column id with its heading text, with no behaviour.
 */
using zalveRen.Core.Data;

namespace zalveRen.Core.Grid
{
    public class ColumnSchema
    {
        public string Id { get; set; }
        public string ColumnHeading { get; set; }
    }
}
