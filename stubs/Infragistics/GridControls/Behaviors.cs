// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the grid behaviour framework (behaviour base, collections, the grid's hook events, behaviour
// interfaces and delegates, client-event bases).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
    public interface IGridBehavior
    {
        int GetRoleCount();
        RoleInfo GetRoleInfo(int index);
        void OnAction(string actionType, object id, object value, object tag);
    }

    public interface IGridBehaviorContainer
    {
        GridBehaviorCollection Behaviors { get; }
    }

    public interface IBehaviorInterface
    {
    }

    public interface IHierarchicalBehavior
    {
    }

    /// <summary>A behaviour with templates that the grid instantiates in its OnInit.</summary>
    public interface ITemplateBehavior
    {
        void InstantiateTemplates();
    }

    public interface IPaging
    {
        event PageIndexChangingHandler PageIndexChanging;
        int CurrentPageSize { get; }
    }

    public interface IRecordOffsetIndex
    {
        int RecordOffsetIndex { get; }
    }

    public interface IBand
    {
        bool BandHasBehaviors { get; }
        GridBehaviors Behaviors { get; }
    }

    public interface IInheritableBehavior
    {
        void CopyBandEvents(IBand band);
    }

    public delegate void PageIndexChangedHandler(object sender, PagingEventArgs e);
    public delegate void PageIndexChangingHandler(object sender, PagingEventArgs e);
    public delegate void RowsRequestedHandler(object sender, VirtualScrollingEventArgs e);

    public class PagingEventArgs : EventArgs
    {
        public PagingEventArgs(int oldPageIndex)
        {
        }
    }

    public enum PagerAppearance
    {
        Top,
        Bottom,
        Both
    }

    public enum PagerMode
    {
        Numeric,
        NumericFirstLast,
        NextPrevious,
        NextPreviousFirstLast
    }

    public enum ScrollingMode
    {
        Virtual = 0
    }

    /// <summary>
    /// Base of grid behaviours. A behaviour belongs to the grid of the collection it is added to;
    /// the grid loads it (OnLoad) once the grid is initialized, routes commands to it and keeps its
    /// stored values in view state.
    /// </summary>
    [ParseChildren(true)]
    public class GridBehavior : ObjectBase, IGridBehavior
    {
        private bool _enabled = true;
        private ClientEventsBase _clientEvents;
        private readonly Dictionary<string, object> _clientOnlyProperties = new Dictionary<string, object>();
        internal bool _loaded;

        public virtual string Name
        {
            get { return GetType().Name; }
        }

        [DefaultValue(true)]
        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [Browsable(false)]
        public WebDataGrid Grid { get; internal set; }

        [Browsable(false)]
        public GridBehaviorCollection OwnerCollection { get; internal set; }

        [Browsable(false)]
        public RunBot ControlRunBot
        {
            get { return Grid == null ? null : Grid.RunBot; }
        }

        [Browsable(false)]
        public ClientEventsBase ClientEvents
        {
            get
            {
                if (_clientEvents == null)
                {
                    _clientEvents = CreateClientEvents();
                }
                return _clientEvents;
            }
        }

        protected virtual ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEventsBase(Grid, IsTrackingViewState);
        }

        protected virtual bool RequiresDataBinding
        {
            get { return false; }
        }

        protected virtual void OnLoad()
        {
        }

        protected virtual void OnUnload()
        {
        }

        protected virtual void RegisterScripts(List<ScriptReference> scriptReferences)
        {
        }

        protected virtual int GetRoleCount()
        {
            return 0;
        }

        protected virtual RoleInfo GetRoleInfo(int index)
        {
            return null;
        }

        protected virtual void SaveClientProperties()
        {
        }

        protected virtual void WriteClientOnlyProperty(string name, object value)
        {
            _clientOnlyProperties[name] = value;
        }

        protected virtual void OnAction(string actionType, object id, object value, object tag)
        {
        }

        protected virtual void OnCallbackCreated(CallbackObject callbackObject)
        {
        }

        protected virtual void OnCallbackRender(CallbackObject callbackObject, StringBuilder responseJSONString)
        {
        }

        protected virtual bool OnItemCommand(object source, HandleCommandEventArgs args)
        {
            return false;
        }

        /// <summary>The class attribute for one of this behaviour's roles plus the user's class.</summary>
        public string ResolveCssClass(string cssClass, int roleIndex)
        {
            return Grid.RunBot.StyleBot.GetStyleClassString(GetRoleInfo(roleIndex).Index, cssClass);
        }

        /// <summary>Raises the server events the behaviour queued while loading post data.</summary>
        public virtual void RaiseServerEvents()
        {
        }

        internal void Load()
        {
            if (!_loaded)
            {
                _loaded = true;
                OnLoad();
            }
        }

        internal void Unload()
        {
            if (_loaded)
            {
                _loaded = false;
                OnUnload();
            }
        }

        internal bool HandleCommand(object source, HandleCommandEventArgs args)
        {
            return OnItemCommand(source, args);
        }

        internal void AddScripts(List<ScriptReference> scriptReferences)
        {
            RegisterScripts(scriptReferences);
        }

        internal object SaveState()
        {
            return SaveViewState();
        }

        internal void LoadState(object state)
        {
            LoadViewState(state);
        }

        internal void StartTracking()
        {
            TrackViewState();
        }

        int IGridBehavior.GetRoleCount()
        {
            return GetRoleCount();
        }

        RoleInfo IGridBehavior.GetRoleInfo(int index)
        {
            return GetRoleInfo(index);
        }

        void IGridBehavior.OnAction(string actionType, object id, object value, object tag)
        {
            OnAction(actionType, id, value, tag);
        }
    }

    /// <summary>Behaviours of one owner (a grid, band or container behaviour).</summary>
    public class GridBehaviorCollection : Collection<GridBehavior>
    {
        public GridBehaviorCollection(object owner)
        {
            Owner = owner;
        }

        public object Owner { get; private set; }

        public int GetRoleCount()
        {
            int count = 0;
            foreach (GridBehavior behavior in this)
            {
                count += ((IGridBehavior)behavior).GetRoleCount();
            }
            return count;
        }

        public GridBehavior GetBehavior(string name)
        {
            foreach (GridBehavior behavior in this)
            {
                if (behavior.Name == name)
                {
                    return behavior;
                }
            }
            return null;
        }

        public T GetBehaviorByInterface<T>() where T : class
        {
            foreach (GridBehavior behavior in this)
            {
                T found = behavior as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T GetBehavior<T>() where T : GridBehavior
        {
            return GetBehaviorByInterface<T>();
        }

        protected override void InsertItem(int index, GridBehavior item)
        {
            base.InsertItem(index, item);
            item.OwnerCollection = this;
            item.Grid = Owner as WebDataGrid;
            WebDataGrid grid = Owner as WebDataGrid;
            if (grid != null)
            {
                grid.OnBehaviorAdded(item);
            }
        }
    }

    /// <summary>The behaviours of a grid, with typed access to the ones the grid knows.</summary>
    public class GridBehaviors : GridBehaviorCollection
    {
        public GridBehaviors(object owner) : base(owner)
        {
        }

        public Paging Paging
        {
            get { return GetBehavior<Paging>(); }
        }

        public Sorting Sorting
        {
            get { return GetBehavior<Sorting>(); }
        }

        public Filtering Filtering
        {
            get { return GetBehavior<Filtering>(); }
        }
    }

    /// <summary>The hook points through which behaviours take part in binding and rendering.</summary>
    public class GridBehaviorEvents
    {
        public delegate void BeforeContentRenderHandler(object sender, RenderEventArgs e);
        public delegate void AfterContentRenderHandler(object sender, RenderEventArgs e);
        public delegate void DataBindingHandler(object sender, EventArgs e);
        public delegate void DataBoundHandler(object sender, EventArgs e);
        public delegate void ResetToDefaultHandler(object sender, EventArgs e);
        public delegate void PartialResetToDefaultHandler(object sender, EventArgs e);
        public delegate void BehaviorsLoadedHandler(object sender, EventArgs e);
        public delegate void ScrollTopChangedHandler(object sender, int oldValue);

        private readonly WebDataGrid _grid;

        public GridBehaviorEvents(WebDataGrid grid)
        {
            _grid = grid;
        }

        public event BeforeContentRenderHandler BeforeContentRender;
        public event AfterContentRenderHandler AfterContentRender;
        public event DataBindingHandler DataBinding;
        public event DataBoundHandler DataBound;
        public event ResetToDefaultHandler ResetToDefault;
        public event PartialResetToDefaultHandler PartialResetToDefault;
        public event BehaviorsLoadedHandler BehaviorsLoaded;
        public event ScrollTopChangedHandler ScrollTopChanged;

        public void OnRegisterScripts(List<ScriptReference> scriptReferences)
        {
            foreach (GridBehavior behavior in _grid.Behaviors)
            {
                behavior.AddScripts(scriptReferences);
            }
        }

        public void OnRegisterScriptDescriptors()
        {
            // No behaviour has a client-side descriptor in the stand-in.
        }

        public void OnPreRender()
        {
            // Behaviours have no client state to prepare in the stand-in.
        }

        public void OnRenderingContent()
        {
            // Rows are always rendered by the grid itself, so there is nothing to prepare.
        }

        internal void OnBeforeContentRender(HtmlTextWriter writer)
        {
            if (BeforeContentRender != null)
            {
                BeforeContentRender(_grid, new RenderEventArgs(writer));
            }
        }

        internal void OnAfterContentRender(HtmlTextWriter writer)
        {
            if (AfterContentRender != null)
            {
                AfterContentRender(_grid, new RenderEventArgs(writer));
            }
        }

        internal void OnDataBinding()
        {
            if (DataBinding != null)
            {
                DataBinding(_grid, EventArgs.Empty);
            }
        }

        internal void OnDataBound()
        {
            if (DataBound != null)
            {
                DataBound(_grid, EventArgs.Empty);
            }
        }

        internal void OnPartialResetToDefault()
        {
            if (PartialResetToDefault != null)
            {
                PartialResetToDefault(_grid, EventArgs.Empty);
            }
        }

        internal void OnBehaviorsLoaded()
        {
            if (BehaviorsLoaded != null)
            {
                BehaviorsLoaded(_grid, EventArgs.Empty);
            }
        }

        internal void OnScrollTopChanged(int oldValue)
        {
            if (ScrollTopChanged != null)
            {
                ScrollTopChanged(_grid, oldValue);
            }
        }
    }

    /// <summary>Client events of a grid behaviour (the three base events only).</summary>
    public class BehaviorClientEventsBase : ClientEventsBase
    {
        public BehaviorClientEventsBase(WebDataGrid owner, bool trackViewState) : base(owner, trackViewState)
        {
        }
    }

    /// <summary>Client events of an editing behaviour: the base events plus the four editing events (IDs 3-6).</summary>
    public class EditableClientEvents : BehaviorClientEventsBase
    {
        protected const int NumberOfProperties = 7;

        public EditableClientEvents(WebDataGrid owner, bool trackViewState) : base(owner, trackViewState)
        {
        }
    }

    /// <summary>Client events of the paging behaviour (the base events; the pager raises no others here).</summary>
    public class PagingClientEvents : BehaviorClientEventsBase
    {
        public PagingClientEvents(WebDataGrid owner, Paging paging, bool trackViewState) : base(owner, trackViewState)
        {
        }
    }
}
