/*
 * Carries a grid's ColumnFilters to server-side handlers before and after filtering. Only the
 * before-phase class has a settable Cancel flag.
 */
using System;
using System.Web.UI;
using Infragistics.Shared;

namespace Infragistics.Web.UI.GridControls
{
    public class FilteringEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to false and changes only through the Cancel setter.
        /// </summary>
        private bool _cancel;

        private ColumnFilters _columnFilters;

        /// <summary>
        /// Stores the collection exactly as passed, with no null check or copy.
        /// </summary>
        public FilteringEventArgs(ColumnFilters columnFilters)
        {
            this._columnFilters = columnFilters;
        }

        public ColumnFilters ColumnFilters
        {
            get
            {
                return this._columnFilters;
            }
        }

        public bool Cancel
        {
            get 
            {
                return this._cancel;

            }
            set
            { 
                this._cancel = value; 
            }
        }
    }

    /// <summary>
    /// Same read-only ColumnFilters holder as FilteringEventArgs, but with no Cancel flag.
    /// </summary>
    public class FilteredEventArgs : EventArgs
    {
        private ColumnFilters _columnFilters;


        public FilteredEventArgs(ColumnFilters columnFilters)
        {
            this._columnFilters = columnFilters;
        }

        public ColumnFilters ColumnFilters
        {
            get
            {
                return this._columnFilters;
            }
        }
    }


}
