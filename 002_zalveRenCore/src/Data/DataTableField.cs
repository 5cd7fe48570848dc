/*
 * Describes one data field by its name, its data type as text and a short maximum length.
 */
namespace zalveRen.Core.Data
{
    public class DataTableField
    {
        public string FieldName { get; set; }

        public string DataType { get; set; }

        public short MaxLength { get; set; }

    }
}
