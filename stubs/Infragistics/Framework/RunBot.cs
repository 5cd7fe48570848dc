// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the per-control helper ("run bot") that carries design mode, the style helper, the user agent
// and the client-state plumbing hooks, and the app-styling role types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>A control that has a run bot.</summary>
    public interface IControlMain
    {
        RunBot RunBot { get; }
    }

    /// <summary>What the server knows of the requesting browser.</summary>
    public class ClientUserAgent
    {
        private readonly string _userAgent;

        public ClientUserAgent(string userAgent)
        {
            _userAgent = userAgent ?? "";
        }

        public bool IsIE6
        {
            get { return _userAgent.IndexOf("MSIE 6.", StringComparison.Ordinal) >= 0; }
        }

        public bool IsWebCrawler()
        {
            string agent = _userAgent.ToLowerInvariant();
            return agent.Contains("bot") || agent.Contains("crawler") || agent.Contains("spider") || agent.Contains("slurp");
        }
    }

    /// <summary>
    /// Helper owned by a control. The stand-in has no client object model: the client-state hooks
    /// are the extension points subclasses override, and only design mode, the style helper, the
    /// user agent and the extra-attribute writer carry behaviour.
    /// </summary>
    public class RunBot
    {
        private readonly IControlMain _owner;
        private StyleBot _styleBot;
        private object[] _props;
        private readonly Dictionary<string, object> _clientOnlyProperties = new Dictionary<string, object>();
        internal bool _loadClientDataCalled;

        public RunBot(IControlMain owner)
        {
            _owner = owner;
        }

        public Control Control
        {
            get { return _owner as Control; }
        }

        public bool DesignMode
        {
            get { return Control != null && Control.Site != null && Control.Site.DesignMode; }
        }

        public StyleBot StyleBot
        {
            get
            {
                if (_styleBot == null)
                {
                    _styleBot = CreateStyleBot();
                    AppStyleInfo info = AppStyleInfo();
                    if (info != null)
                    {
                        _styleBot.Register(info);
                    }
                }
                return _styleBot;
            }
        }

        public ClientUserAgent UserAgent
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return new ClientUserAgent(context == null ? null : context.Request.UserAgent);
            }
        }

        public bool IsCallback
        {
            get { return Control != null && Control.Page != null && Control.Page.IsCallback; }
        }

        public bool LoadViewStateCalled { get; set; }

        public bool SetClientDataCalled { get; set; }

        protected virtual int PropCount
        {
            get { return 0; }
        }

        protected virtual bool DeferLoadPostDataProcessing
        {
            get { return false; }
        }

        protected virtual bool SupportsAjaxIndicator
        {
            get { return false; }
        }

        protected virtual StyleBot CreateStyleBot()
        {
            return new StyleBot();
        }

        protected virtual AppStyleInfo AppStyleInfo()
        {
            return null;
        }

        /// <summary>Queues an extra attribute ("data-" + name) for the next tag the writer begins.</summary>
        public void AddXAttribute(HtmlTextWriter writer, string name, string value)
        {
            writer.AddAttribute("data-" + name, value);
        }

        public ScriptReference ResolveScriptReference(string resourceName, string obfuscatedResourceName, string fileName)
        {
            ScriptReference reference = new ScriptReference();
            reference.Name = resourceName;
            reference.Path = fileName;
            return reference;
        }

        protected void SetValue(int index, object value)
        {
            if (_props == null)
            {
                _props = new object[PropCount];
            }
            _props[index] = value;
        }

        protected void WriteClientOnlyProperty(string name, object value)
        {
            _clientOnlyProperties[name] = value;
        }

        protected internal virtual void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
        {
        }

        protected virtual void RegisterScripts(List<ScriptReference> scriptReferences)
        {
        }

        public virtual void RegisterScriptDescriptors()
        {
        }

        public virtual void HandlePreRender()
        {
        }

        protected virtual void SaveClientProperties()
        {
        }

        protected virtual void SaveClientObjects(ArrayList propertyObjectList)
        {
        }

        protected virtual void SaveClientCollections(ArrayList collectionList)
        {
        }

        protected virtual void WriteAdditionalClientProperties(StringBuilder builder)
        {
        }

        protected virtual int LoadClientObjects(object[] objects)
        {
            return 0;
        }

        protected virtual void LoadClientObjectsTransactionList()
        {
        }

        protected virtual bool HasOtherCollectionData()
        {
            return false;
        }

        protected virtual void LoadClientCollections(object[] collections)
        {
        }

        protected virtual void LoadClientCollectionsTransactionList(object[] collections)
        {
        }

        protected virtual void LoadAdditionalClientState(object state)
        {
        }

        protected internal virtual bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            _loadClientDataCalled = true;
            return false;
        }

        protected internal virtual void HandleRaisePostDataChangedEvent()
        {
            RaisePostDataChangedEvent();
        }

        protected virtual void RaisePostDataChangedEvent()
        {
        }
    }
}

namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>A styling role (pager, page link, ...). The owner assigns its Index.</summary>
    public class RoleInfo
    {
        public RoleInfo(string name, int defaultStyleIndex, string selector, int priority)
        {
            Name = name;
            Index = -1;
        }

        public string Name { get; private set; }
        public int Index { get; set; }

        public RoleInfo Clone()
        {
            return (RoleInfo)MemberwiseClone();
        }
    }

    public class AppStyleInfo
    {
        public AppStyleInfo(string control, string cssFile, string cssPrefix, RoleInfo[] roles)
        {
            CssPrefix = cssPrefix;
            Roles = roles;
        }

        public string CssPrefix { get; private set; }
        public RoleInfo[] Roles { get; private set; }
    }

    public static class StyleInfoCatalog
    {
        public const string SelectorStyleSetNamePlaceHolder = "{StyleSetName}";
    }

    /// <summary>Builds class attributes: the class of a role (prefix + role name) plus the user's class.</summary>
    public class StyleBot
    {
        private readonly Dictionary<int, string> _roleClasses = new Dictionary<int, string>();

        public void Register(AppStyleInfo info)
        {
            foreach (RoleInfo role in info.Roles)
            {
                if (role != null && role.Index >= 0)
                {
                    _roleClasses[role.Index] = info.CssPrefix + role.Name;
                }
            }
        }

        public void RegisterRole(RoleInfo role, string cssPrefix)
        {
            _roleClasses[role.Index] = cssPrefix + role.Name;
        }

        public string GetStyleClassString(int roleIndex, string cssClass)
        {
            string roleClass;
            _roleClasses.TryGetValue(roleIndex, out roleClass);
            return (roleClass + " " + cssClass).Trim();
        }
    }
}
