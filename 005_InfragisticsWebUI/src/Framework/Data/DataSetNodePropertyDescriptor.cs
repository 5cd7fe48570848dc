/*
 * Wraps another property descriptor so that a column of the record held by a DataSetNode can be
 * read and written through the node itself. The accessors cast the component to DataSetNode and
 * pass its Item to the wrapped descriptor, ComponentType reports DataSetNode, and DisplayName can
 * be replaced.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace Infragistics.Web.UI.Framework.Data
{
	public class DataSetNodePropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Wrapped descriptor for the property on the node's item; type, read-only state and every
		/// forwarded call come from it.
		/// </summary>
		private PropertyDescriptor _originalDescriptor;
		private String _displayName;
		public DataSetNodePropertyDescriptor(PropertyDescriptor originalDescriptor)
			: base(originalDescriptor)
		{
			this._originalDescriptor = originalDescriptor;
		}
		public DataSetNodePropertyDescriptor(PropertyDescriptor originalDescriptor, String displayName)
			: base(originalDescriptor)
		{
			this._originalDescriptor = originalDescriptor;
			this._displayName = displayName;
		}

		public override Type ComponentType
		{
			get { return typeof(DataSetNode); }
		}

		public override bool IsReadOnly
		{
			get { return this._originalDescriptor.IsReadOnly;}
		}

		public override Type PropertyType
		{
			get { return this._originalDescriptor.PropertyType;}
		}

		public override string DisplayName
		{
			get {
				// A null or empty name given to the constructor falls back to the wrapped
				// descriptor's own name.
				if (!string.IsNullOrEmpty(this._displayName))
				{
					return this._displayName;
				}
				else
				{
					return this._originalDescriptor.DisplayName;
				}
			}
		}

		public override bool CanResetValue(object o)
		{
			DataSetNode node = o as DataSetNode;
			return this._originalDescriptor.CanResetValue(node.Item);
		}

		public override object GetValue(object o)
		{
			// The component must be a DataSetNode; any other object makes the cast yield null, and
			// reading Item then throws a NullReferenceException.
			DataSetNode node = o as DataSetNode;
			return this._originalDescriptor.GetValue(node.Item);
		}

		public override void ResetValue(object o)
		{
			// Reset and set unwrap the node too, as GetValue does.
			DataSetNode node = o as DataSetNode;
			this._originalDescriptor.ResetValue(node.Item);
		}

		public override void SetValue(object o, object value)
		{
			DataSetNode node = o as DataSetNode;
			this._originalDescriptor.SetValue(node.Item, value);
		}

		public override bool ShouldSerializeValue(object o)
		{
			return this._originalDescriptor.ShouldSerializeValue(o);
		}
	}
}
