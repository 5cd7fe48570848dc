using System.Collections.Generic;

namespace zalveRen.Core.SelmeZas
{
    /// <summary>
    /// Contains a single asset record which consists of a list of string data fields
    /// </summary>
    public class AssetRecord
    {
        /// <summary>
        /// Fields are read by position, so their order must match the column order.
        /// </summary>
        public List<string> DataFields = new List<string>();
    }
}
