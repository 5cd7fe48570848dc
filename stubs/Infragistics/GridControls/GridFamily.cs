// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// types of the hierarchical grid and of the vendor's client object model that 005 names. The
// application has no hierarchical grid, editor providers or client binding, so these only hold
// what 005 reads.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>Active-cell behaviour; the grid has no cell activation, so ActiveCell stays unset.</summary>
    public class Activation : GridBehavior
    {
        [Browsable(false)]
        public object ActiveCell { get; set; }
    }

    /// <summary>A child grid of a hierarchical grid row.</summary>
    public class ContainerGrid : WebDataGrid
    {
        internal bool _needToRaiseGrowRowInit;
        internal int _childGridsCount;
        internal int raisePostDataChangedEventChildCounter;

        [Browsable(false)]
        public IBand Band { get; set; }
    }

    /// <summary>A hierarchical grid: GridView is the grid of its top level.</summary>
    public class WebHierarchicalDataGrid : WebControl
    {
        private readonly WebDataGrid _gridView = new WebDataGrid();

        [Browsable(false)]
        public WebDataGrid GridView
        {
            get { return _gridView; }
        }
    }

    /// <summary>A level of a hierarchical grid, with the events its child grids inherit.</summary>
    public class Band
    {
        public static readonly object EventPageChangedID = new object();
        private readonly EventHandlerList _behaviorEvents = new EventHandlerList();

        public EventHandlerList BehaviorEvents
        {
            get { return _behaviorEvents; }
        }
    }

    public static class BaseGrid
    {
        public static readonly JavaScriptSerializer JavaScriptSerializer = new JavaScriptSerializer();
    }

    /// <summary>Server renderer; rows are rendered by the grid itself, so the transform copies its input.</summary>
    public class GridRenderer
    {
        public TextReader GenerateRecordsXsl(WebDataGrid grid)
        {
            return new StringReader(
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                "<xsl:template match=\"@*|node()\"><xsl:copy><xsl:apply-templates select=\"@*|node()\"/></xsl:copy></xsl:template>" +
                "</xsl:stylesheet>");
        }
    }

    /// <summary>Client-side renderer templates (empty: there is no client rendering).</summary>
    public class GridClientRenderer
    {
        public string GenerateRowTemplate()
        {
            return "";
        }

        public string GenerateEmptyRowsTemplate()
        {
            return "";
        }
    }

    public class GridStyleBot : StyleBot
    {
        public GridStyleBot(Control control, RunBot runBot)
        {
        }
    }

    public class HeaderLayout
    {
        public void LoadVisibleIndeciesFromClient()
        {
        }
    }

    public abstract class EditorProviderBase
    {
        public abstract WebControl GetEditor();
    }

    public class EditorProviderCollection : Collection<EditorProviderBase>
    {
    }

    public class ClientBinding
    {
    }

    public class ClientBindingCollection : Collection<ClientBinding>
    {
    }
}

namespace Infragistics.Web.UI.ListControls
{
    using System.Collections.Generic;
    using Infragistics.Web.UI.Framework.Data;

    /// <summary>Which client events of a drop-down post back.</summary>
    public class DropDownAutoPostBackFlags
    {
        public AutoPostBackFlag ValueChanged { get; set; }
        public AutoPostBackFlag SelectionChanged { get; set; }
    }

    public class WebDropDown : WebControl
    {
        private readonly DropDownAutoPostBackFlags _flags = new DropDownAutoPostBackFlags();

        public bool AutoPostBack { get; set; }

        public DropDownAutoPostBackFlags AutoPostBackFlags
        {
            get { return _flags; }
        }
    }

    public class ImageItem : CollectionUIObject
    {
    }

    public class ImageItemCollection : List<ImageItem>
    {
    }

    public class ImageItemEventArgs : EventArgs
    {
        public ImageItemEventArgs(ImageItem item)
        {
        }
    }

    public class WebImageViewer : WebControl
    {
        private readonly ImageItemCollection _items = new ImageItemCollection();
        private readonly DataBinding _imageItemBinding = new DataBinding();

        public event EventHandler<ImageItemEventArgs> ItemBound;
        public event EventHandler SelectedIndexChanged;

        public ImageItemCollection Items
        {
            get { return _items; }
        }

        public DataBinding ImageItemBinding
        {
            get { return _imageItemBinding; }
        }

        public bool HasSelectedIndexChanged
        {
            get { return SelectedIndexChanged != null; }
        }

        public CollectionUIObject CallCreateItem()
        {
            return new ImageItem();
        }

        public void CallOnItemBound(ImageItemEventArgs e)
        {
            if (ItemBound != null)
            {
                ItemBound(this, e);
            }
        }
    }
}

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>Which client events of a tree post back.</summary>
    public class DataTreeAutoPostBackFlags
    {
        public AutoPostBackFlag NodeClick { get; set; }
        public AutoPostBackFlag NodeEditingTextChanged { get; set; }
        public AutoPostBackFlag SelectionChanged { get; set; }
        public AutoPostBackFlag CheckBoxSelectionChanged { get; set; }
        public AutoPostBackFlag NodeExpanded { get; set; }
        public AutoPostBackFlag NodeCollapsed { get; set; }
        public AutoPostBackFlag NodeAdded { get; set; }
        public AutoPostBackFlag NodeRemoved { get; set; }
        public AutoPostBackFlag NodeDropped { get; set; }
    }

    public class WebDataTree : WebControl
    {
        private readonly DataTreeAutoPostBackFlags _flags = new DataTreeAutoPostBackFlags();

        public DataTreeAutoPostBackFlags AutoPostBackFlags
        {
            get { return _flags; }
        }
    }
}
