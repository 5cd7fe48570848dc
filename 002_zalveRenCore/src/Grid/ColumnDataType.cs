/*
 * Holds two separate numberings for grid column kinds.
 */
using System;
using System.Web;

namespace zalveRen.Core.Grid
{
    public enum ColumnDataType
    {
        id = 0,
        info = 1,
        text = 2,
        datetime = 3,
        number = 4,
        boolean = 5,
        hidden = 6,
        calculated = 7,

    /// <summary>
    /// The @ lets the keyword string be a member name; ToString gives "string".
    /// </summary>
    @string = 8

    }

    /// <summary>
    /// Members are not declared in numeric order: Float is 1 and Integer is 8.
    /// </summary>
    public enum DBXDataType
    {
        None = 0,
        Integer = 8,
        Float = 1,
        Boolean = 9,
        LongDate = 2,
        ShortDate = 3,
        DateTime = 7,
        Memo = 4,
        Char = 5,
        VarChar = 6

    }
}
