// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// small framework types: resource strings, event argument types, the template container and the
// data binding manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>Library strings by resource key: our own text for the keys used, the key itself otherwise.</summary>
    public static class SR
    {
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
        {
            { "WDG_B_P_PagingNotSupported", "Paging is not supported by this data source." },
            { "PagerTemplate", "Pager Template" },
            { "LS_VirtualScrolling_HeightException", "Virtual scrolling needs the grid's Height set in pixels." }
        };

        public static string GetString(string key)
        {
            string text;
            return Strings.TryGetValue(key, out text) ? text : key;
        }
    }

    /// <summary>Reads values out of a deserialized client dictionary.</summary>
    public static class DictionarySerialization
    {
        public static T GetValue<T>(object dictionary, string key)
        {
            IDictionary values = dictionary as IDictionary;
            if (values == null || !values.Contains(key) || values[key] == null)
            {
                return default(T);
            }
            object value = values[key];
            if (value is T)
            {
                return (T)value;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class RenderEventArgs : EventArgs
    {
        public RenderEventArgs(HtmlTextWriter writer)
        {
            Writer = writer;
        }

        public HtmlTextWriter Writer { get; private set; }
    }

    /// <summary>A command bubbled from a control inside the grid (for instance a pager link).</summary>
    public class HandleCommandEventArgs : EventArgs
    {
        public HandleCommandEventArgs(string commandName, object commandArgument)
        {
            CommandName = commandName;
            CommandArgument = commandArgument;
        }

        public string CommandName { get; private set; }
        public object CommandArgument { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>An asynchronous callback request (the stand-in renders full pages only).</summary>
    public class CallbackObject
    {
    }

    /// <summary>Naming container that holds an instantiated template; owner is the object that made it.</summary>
    public class TemplateContainer : Control, INamingContainer
    {
        public TemplateContainer(object owner)
        {
        }
    }

    /// <summary>A UI object that lives in a collection (an item of a list control).</summary>
    public class CollectionUIObject : IDataObject
    {
    }

    /// <summary>
    /// Binds data records to the UI objects of a control. Subclasses say where objects go
    /// (CreateCollection), how one is made (CreateWebObject) and what happens after it is bound.
    /// No control of the application binds through it.
    /// </summary>
    public class DataBindingManager
    {
        public DataBindingManager(WebControl control)
        {
        }

        protected internal virtual IList CreateCollection(IDataObject parent)
        {
            return new ArrayList();
        }

        protected internal virtual IDataObject CreateWebObject(IList collection)
        {
            return null;
        }

        protected internal virtual void OnItemBound(IDataObject dataObject)
        {
        }

        public virtual DataBinding GetDefaultBinding()
        {
            return null;
        }
    }
}
