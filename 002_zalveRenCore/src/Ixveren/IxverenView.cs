/*
 * Maps explorer views and SQL views to a database view name and a primary key column, explorer
 * views also to a primary display column, and converts between the two view enums. Each mapping is
 * a switch; a value it does not list falls through to null for names or None for enums.
 */
using System;

namespace zalveRen.Core.Ixveren
{
    public class IxverenView
    {
        /// <summary>
        /// Document and SparePart exist only as explorer views; the SQLView methods below list just
        /// Asset, Job and CompetenceMatrixItem.
        /// </summary>
        public static string GetViewObjectName(ExplorerView explorerView)
        {
            switch (explorerView)
            {
                case ExplorerView.Document: { return "vbDocument"; }
                case ExplorerView.Asset: { return "vbAsset"; }
                case ExplorerView.Job: { return "vbJob"; }
                case ExplorerView.SparePart: { return "vbSparePart"; }
                case ExplorerView.CompetenceMatrixItem: { return "vsCompetenceGroupTNA"; }
            }
            return null;
        }

        /// <summary>
        /// Inverse of GetViewObjectName(ExplorerView); matching is case-sensitive, and an unknown
        /// or null name gives None without throwing, since a switch on a null string matches no
        /// case.
        /// </summary>
        public static ExplorerView GetExplorerViewFromViewObjectName(String viewName)
        {
            switch (viewName)
            {
                case "vbDocument": { return ExplorerView.Document; }
                case "vbAsset": { return ExplorerView.Asset; }
                case "vbJob": { return ExplorerView.Job; }
                case "vbSparePart": { return ExplorerView.SparePart; }
                case "vsCompetenceGroupTNA": { return ExplorerView.CompetenceMatrixItem; }
            }
            return ExplorerView.None;
        }

        /// <summary>
        /// Pairs with GetViewObjectName: the asset view vbAsset is keyed by EquipmentId, while
        /// CompetenceMatrixItem uses Pk.
        /// </summary>
        public static string GetPrimaryKeyColumnName(ExplorerView explorerView)
        {
            switch (explorerView)
            {
                case ExplorerView.Document: { return "DocumentId"; }
                case ExplorerView.Asset: { return "EquipmentId"; }
                case ExplorerView.Job: { return "JobId"; }
                case ExplorerView.SparePart: { return "SparePartId"; }
                case ExplorerView.CompetenceMatrixItem: { return "Pk"; }
            }
            return null;
        }

        /// <summary>
        /// The display column beside each key, such as JobCode for vbJob; CompetenceMatrixItem uses
        /// ModelShortName.
        /// </summary>
        public static string GetPrimaryFieldColumnName(ExplorerView explorerView)
        {
            switch (explorerView)
            {
                case ExplorerView.Document: { return "DocumentCode"; }
                case ExplorerView.Asset: { return "EquipmentCode"; }
                case ExplorerView.Job: { return "JobCode"; }
                case ExplorerView.SparePart: { return "SparePartCode"; }
                case ExplorerView.CompetenceMatrixItem: { return "ModelShortName"; }
            }
            return null;
        }

        /// <summary>
        /// Gives the same names as the ExplorerView overload for the three shared views, so the two
        /// overloads have to change together.
        /// </summary>
        public static string GetViewObjectName(SQLView sqlView)
        {
            switch (sqlView)
            {
                case SQLView.Asset: { return "vbAsset"; }
                case SQLView.Job: { return "vbJob"; }
                case SQLView.CompetenceMatrixItem: { return "vsCompetenceGroupTNA"; }
            }
            return null;
        }

        public static string GetPrimaryKeyColumnName(SQLView sqlView)
        {
            switch (sqlView)
            {
                case SQLView.Asset: { return "EquipmentId"; }
                case SQLView.Job: { return "JobId"; }
                case SQLView.CompetenceMatrixItem: { return "Pk"; }
            }
            return null;
        }

        /// <summary>
        /// GetExplorerView and GetSqlView are inverses for Asset, Job and CompetenceMatrixItem;
        /// Document or SparePart give SQLView.None.
        /// </summary>
        public static ExplorerView GetExplorerView(SQLView sqlView)
        {
            switch (sqlView)
            {
                case SQLView.Asset: { return ExplorerView.Asset; }
                case SQLView.Job: { return ExplorerView.Job; }
                case SQLView.CompetenceMatrixItem: { return ExplorerView.CompetenceMatrixItem; }
            }
            return ExplorerView.None;
        }

        public static SQLView GetSqlView(ExplorerView explorerView)
        {
            switch (explorerView)
            {
                case ExplorerView.Asset: { return SQLView.Asset; }
                case ExplorerView.Job: { return SQLView.Job; }
                case ExplorerView.CompetenceMatrixItem: { return SQLView.CompetenceMatrixItem; }
            }
            return SQLView.None;
        }
    }
}
