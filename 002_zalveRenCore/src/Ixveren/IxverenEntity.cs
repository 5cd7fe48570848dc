/*
 * Converts entity names and values between the DBX, DSX, IP2, ExplorerView and SQLView enums. The
 * string overloads parse by member name ignoring case, so "asset" and "Asset" give the same
 * member; Enum.Parse throws ArgumentException for an unknown name and ArgumentNullException for
 * null.
 */
using System;
using System.Web;

namespace zalveRen.Core.Ixveren
{
    public class IxverenEntity
    {
        #region Methods

        public static DBXEntityType GetDBXEntityType(string entityName)
        {
            // Enum.Parse also accepts a numeric string such as "3" and returns that value even
            // when no member has it.
            return (DBXEntityType)Enum.Parse(typeof(DBXEntityType), entityName, true);
        }

        public static DSXEntityType GetDSXEntityType(string entityName)
        {
            return (DSXEntityType)Enum.Parse(typeof(DSXEntityType), entityName, true);
        }

        public static IP2EntityType GetIP2EntityType(string entityName)
        {
            return (IP2EntityType)Enum.Parse(typeof(IP2EntityType), entityName, true);
        }

        public static ExplorerView GetExplorerView(string entityName)
        {
            return (ExplorerView)Enum.Parse(typeof(ExplorerView), entityName, true);
        }

        public static SQLView GetSqlView(string entityName)
        {
            return (SQLView)Enum.Parse(typeof(SQLView), entityName, true);
        }

        /// <summary>
        /// Only Asset, Job and CompetenceMatrixItem map across and any other value gives None;
        /// GetIP2EntityType below is the exact reverse for those three.
        /// </summary>
        public static ExplorerView GetExplorerView(IP2EntityType entityType)
        {
            switch (entityType)
            {
                case IP2EntityType.Asset: { return ExplorerView.Asset; }
                case IP2EntityType.Job: { return ExplorerView.Job; }
                case IP2EntityType.CompetenceMatrixItem: { return ExplorerView.CompetenceMatrixItem; }
            }
            return ExplorerView.None;
        }

        public static IP2EntityType GetIP2EntityType(ExplorerView explorerView)
        {
            switch (explorerView)
            {
                case ExplorerView.Asset: { return IP2EntityType.Asset; }
                case ExplorerView.Job: { return IP2EntityType.Job; }
                case ExplorerView.CompetenceMatrixItem: { return IP2EntityType.CompetenceMatrixItem; }
            }
            return IP2EntityType.None;
        }

        #endregion
    }
}
