// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// design-time attributes (they keep their resource key), version constants, shared enums and the
// namespaces the callers import.
using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.Web.UI
{
    /// <summary>Description given as a resource key; the key is kept and returned as it is.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key) : base(key) { }
    }

    /// <summary>Category given as a resource key; the key is kept and returned as it is.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string key) : base(key) { }
    }

    /// <summary>Display name given as a resource key; the key is kept and returned as it is.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Method)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key) : base(key) { }
    }

    /// <summary>Design-time marker: the designer switches to design view after the property is edited.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SwitchToDesignViewAttribute : Attribute
    {
        public SwitchToDesignViewAttribute(bool switchToDesignView)
        {
        }
    }

    /// <summary>Design-time marker: names and types of the arguments a client-side event handler gets.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Event)]
    public class ClientSideEventArgumentsAttribute : Attribute
    {
        public ClientSideEventArgumentsAttribute(params string[] arguments)
        {
        }
    }

    /// <summary>Version constants used in design-time editor type names.</summary>
    public static class Version
    {
        public static class NumberConstants
        {
            public const string VersionShort = "v20.2";
            public const string FullVersion = "20.2.20202.1";
            public const string PublicKeyToken = "7dd5c3163f2cd0cb";
        }
    }

    public enum DefaultableBoolean
    {
        NotSet = 0
    }

    public enum SortDirection
    {
        Ascending,
        Descending
    }

    /// <summary>A binding of an item type to data field names (used by data binding managers).</summary>
    public class DataBinding
    {
    }

    /// <summary>
    /// Script manager. The stand-in has no client script of its own, so this is a plain control
    /// that renders nothing (a page may hold several of them).
    /// </summary>
    public class WebScriptManager : Control
    {
    }
}

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>Anchor of the layout-controls namespace, which callers import without using a type.</summary>
    public static class LayoutControlsNamespace
    {
    }
}

namespace Infragistics.Shared
{
    /// <summary>Anchor of the shared namespace, which callers import without using a type.</summary>
    public static class SharedNamespace
    {
    }
}

namespace Infragistics.Collections
{
    /// <summary>An object that a state-managed collection can create again from its saved state.</summary>
    public interface ICollectionObject
    {
    }
}

namespace Infragistics.Documents.Excel
{
    public enum WorkbookFormat
    {
        Excel2007MacroEnabled
    }
}
