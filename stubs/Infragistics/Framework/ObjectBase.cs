// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the state-managed object base (a positional store sized by PropCount plus a store by key, both
// kept in view state) and the client-events base (event handler names by integer ID).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>Loads state that the client sent back for an object.</summary>
    public interface IClientState
    {
        void LoadClientState(object[] state);
        void LoadTransationList(bool clear);
        void LoadPositionalProperty(int index, object value);
        void LoadClientProperties(object[] properties);
    }

    /// <summary>
    /// Base of the library's state-managed objects. Values live in two stores: one by position
    /// (PropCount slots) and one by key. An unset value reads as the default the caller passes.
    /// Both stores, and the ViewState bag, are saved to and loaded from view state.
    /// </summary>
    public class ObjectBase : IClientState
    {
        private object[] _slots;
        private Dictionary<string, object> _keyed;
        private StateBag _viewState;
        private bool _tracking;

        protected virtual int PropCount
        {
            get { return 0; }
        }

        protected T GetValue<T>(int index, T defaultValue)
        {
            if (_slots == null || index >= _slots.Length || _slots[index] == null)
            {
                return defaultValue;
            }
            return Cast<T>(_slots[index]);
        }

        protected void SetValue<T>(int index, T value)
        {
            if (_slots == null)
            {
                _slots = new object[PropCount];
            }
            _slots[index] = value;
        }

        protected T GetValue<T>(string key, T defaultValue)
        {
            object value;
            if (_keyed == null || !_keyed.TryGetValue(key, out value) || value == null)
            {
                return defaultValue;
            }
            return Cast<T>(value);
        }

        protected void SetValue<T>(string key, T value)
        {
            if (_keyed == null)
            {
                _keyed = new Dictionary<string, object>();
            }
            _keyed[key] = value;
        }

        private static T Cast<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.ToObject(type, value);
            }
            return (T)Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected StateBag ViewState
        {
            get
            {
                if (_viewState == null)
                {
                    _viewState = new StateBag();
                    if (_tracking)
                    {
                        ((IStateManager)_viewState).TrackViewState();
                    }
                }
                return _viewState;
            }
        }

        protected bool IsTrackingViewState
        {
            get { return _tracking; }
        }

        protected virtual void TrackViewState()
        {
            _tracking = true;
            if (_viewState != null)
            {
                ((IStateManager)_viewState).TrackViewState();
            }
        }

        protected virtual object SaveViewState()
        {
            object bag = _viewState == null ? null : ((IStateManager)_viewState).SaveViewState();
            ArrayList keyed = null;
            if (_keyed != null && _keyed.Count > 0)
            {
                keyed = new ArrayList();
                foreach (KeyValuePair<string, object> pair in _keyed)
                {
                    keyed.Add(new Pair(pair.Key, pair.Value));
                }
            }
            if (_slots == null && keyed == null && bag == null)
            {
                return null;
            }
            return new object[] { _slots == null ? null : (object[])_slots.Clone(), keyed, bag };
        }

        protected virtual void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null)
            {
                return;
            }
            object[] slots = state[0] as object[];
            if (slots != null)
            {
                for (int i = 0; i < slots.Length && i < PropCount; i++)
                {
                    if (slots[i] != null)
                    {
                        SetValue(i, slots[i]);
                    }
                }
            }
            ArrayList keyed = state[1] as ArrayList;
            if (keyed != null)
            {
                foreach (Pair pair in keyed)
                {
                    SetValue((string)pair.First, pair.Second);
                }
            }
            if (state[2] != null)
            {
                ((IStateManager)ViewState).LoadViewState(state[2]);
            }
        }

        /// <summary>Copies the stored values to another object (the view-state bag only when deep).</summary>
        public virtual void CopyTo(ObjectBase obj, bool deep)
        {
            if (_slots != null)
            {
                for (int i = 0; i < _slots.Length && i < obj.PropCount; i++)
                {
                    if (_slots[i] != null)
                    {
                        obj.SetValue(i, _slots[i]);
                    }
                }
            }
            if (_keyed != null)
            {
                foreach (KeyValuePair<string, object> pair in _keyed)
                {
                    obj.SetValue(pair.Key, pair.Value);
                }
            }
            if (deep && _viewState != null)
            {
                foreach (string key in _viewState.Keys)
                {
                    obj.ViewState[key] = _viewState[key];
                }
            }
        }

        void IClientState.LoadClientState(object[] state)
        {
            if (state == null)
            {
                return;
            }
            for (int i = 0; i < state.Length && i < PropCount; i++)
            {
                if (state[i] != null)
                {
                    SetValue(i, state[i]);
                }
            }
        }

        void IClientState.LoadTransationList(bool clear)
        {
            // The stand-in has no client-side object model, so no transactions are ever pending.
        }

        void IClientState.LoadPositionalProperty(int index, object value)
        {
            SetValue(index, value);
        }

        void IClientState.LoadClientProperties(object[] properties)
        {
            ((IClientState)this).LoadClientState(properties);
        }
    }

    public enum AutoPostBackFlag
    {
        Off = 0,
        On,
        Async
    }

    /// <summary>
    /// Client-side event handler names of a control or behaviour, kept by integer ID. The base owns
    /// IDs 0-2; subclasses number their events on from there (the names they add are not kept).
    /// </summary>
    public class ClientEventsBase
    {
        private readonly Dictionary<int, string> _values = new Dictionary<int, string>();
        private readonly Control _owner;

        public ClientEventsBase(Control owner, bool trackViewState)
        {
            _owner = owner;
        }

        protected Control Owner
        {
            get { return _owner; }
        }

        protected void AddNames(string[] names)
        {
        }

        protected string GetProperty(int id)
        {
            string value;
            return _values.TryGetValue(id, out value) ? value : "";
        }

        protected void SetProperty(int id, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _values.Remove(id);
            }
            else
            {
                _values[id] = value;
            }
        }

        protected virtual AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            return AutoPostBackFlag.Off;
        }
    }

    public static class CommonBase
    {
        public const string LiteralStringEmpty = "";
    }

    public static class ControlUtilities
    {
        public const string ClientSideEventEditor = "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design";
    }
}
