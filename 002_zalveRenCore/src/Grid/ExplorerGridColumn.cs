/*
 * Property bag for one explorer grid column definition: its view, ordinal, heading, XML and raw
 * names, data type and length, and flags for editing, hiding, lookup, key, rights, code and name.
 */
using System.Linq;
using zalveRen.Core.Data.dsEquipTableAdapters;
using zalveRen.Core.Ixveren;

namespace zalveRen.Core.Grid
{
    public class ExplorerGridColumn
    {

        public int Id { get; set; }
        public int ViewId { get; set; }
        public int Ordinal {get;set;}
        public string ColumnHeading {get;set;}
        public string XMLName {get;set;}
        /// <summary>
        /// The nullable flags can be left unset, which is distinct from false.
        /// </summary>
        public bool? CanEdit {get;set;}
        public bool? Hide {get;set;}
        public int? Lookup {get;set;}
        public string RawName {get;set;}
        public bool? IsPK {get;set;}
        public bool? IsRights {get;set;}
        public bool? IsCode {get;set;}
        public bool? IsName {get;set;}
        public int? DataType { get; set; }
        public int? DataTypeLength { get; set; }

    }
}
