/*
 * Keeps DataRecord objects in insertion order in an ArrayList, while a Hashtable maps each
 * non-null DataKey to its record, so records can be reached by position or by key. Add, Insert,
 * RemoveAt, Remove and both indexers update the two stores together; records without a key live
 * only in the list. Sort reorders the list alone, and enumeration walks the list by position
 * through a nested enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework.Data
{
	internal class SortableRecordsList : IList<DataRecord>, IDictionary<object[], DataRecord>
	{
		/// <summary>
		/// Keyed by the DataKey array itself; arrays compare by reference, so a lookup has to use
		/// the same array instance the record carries.
		/// </summary>
		Hashtable _hastable = new Hashtable();
		ArrayList _arrayList = new ArrayList();
		SortableRecordsCollection owner;

		public SortableRecordsList(SortableRecordsCollection owner)
		{
			this.owner = owner;
		}

		public SortableRecordsCollection Owner
		{
			get
			{
				return this.owner;
			}
		}

		public void Sort()
		{
			// Sorting happens only while the owner has SortedRecords; ArrayList.Sort then orders
			// the records by their own comparison, and the key lookup is left as is because it
			// does not depend on position.
			if (this.Owner.SortedRecords != null)
			{
				_arrayList.Sort();
			}
		}

		#region IList<DataRecord> Members

		public int IndexOf(DataRecord item)
		{
			return _arrayList.IndexOf(item);
		}

		public void Insert(int index, DataRecord item)
		{
			_arrayList.Insert(index, item);
			// Hashtable.Add throws ArgumentException when the same key array is already stored.
			if (item.DataKey != null)
				_hastable.Add(item.DataKey, item);
		}

		public void RemoveAt(int index)
		{
			// The key is removed before the list slot, because once the record leaves the list
			// this[index] no longer reaches it.
			if (this[index].DataKey != null)
				_hastable.Remove(this[index].DataKey);

			_arrayList.RemoveAt(index);
		}

		public DataRecord this[int index]
		{
			get
			{
				return _arrayList[index] as DataRecord;
			}
			set
			{
				// The outgoing record's key is dropped before the new one is stored; replacing a
				// record keyed K1 with one keyed K2 leaves only K2 in the lookup, and a null key
				// on either side skips that step.
				object[] dataKey = this[index].DataKey;
				if (dataKey != null)
					_hastable.Remove(dataKey);

				_arrayList[index] = value;
				dataKey = value.DataKey;

				if (dataKey != null)
					_hastable.Add(dataKey, value);
			}
		}

		public void Add(DataRecord item)
		{
			_arrayList.Add(item);
			if (item.DataKey != null)
				_hastable.Add(item.DataKey, item);
		}

		public void Clear()
		{
			_arrayList.Clear();
			_hastable.Clear();
		}

		public bool Contains(DataRecord item)
		{
			// Looks the record up by DataKey, so a different record with the same key array also
			// counts as contained; a record without a key is looked for in the list.
			if (item.DataKey == null)
				return _arrayList.Contains(item);
			return _hastable.Contains(item.DataKey);
		}

		public void CopyTo(DataRecord[] array, int arrayIndex)
		{
		}

		public int Count
		{
			get
			{
				return _arrayList.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public bool Remove(DataRecord item)
		{
			_arrayList.Remove(item);
			if (item.DataKey != null)
				_hastable.Remove(item.DataKey);

			return true;
		}

		SortableRecordsEnumerator enumerator = null;
		/// <summary>
		/// Hands back a new enumerator on every call, so each pass starts at the first record.
		/// </summary>
		public IEnumerator<DataRecord> GetEnumerator()
		{
			enumerator = new SortableRecordsEnumerator(this);
			return enumerator;
		}

		#region SortableRecordsEnumerator
		class SortableRecordsEnumerator : IEnumerator<DataRecord>
		{
			SortableRecordsList owner;
			public SortableRecordsEnumerator(SortableRecordsList owner)
			{
				this.owner = owner;
			}
			#region IEnumerator Members
			DataRecord current;
			int index = -1;
			public object Current
			{
				get { return current; }
			}
			public bool MoveNext()
			{
				// Reads Count and the indexer from the owner on each step, so the pass sees the
				// list as it is now; with three records index runs 0, 1, 2 and the fourth call
				// returns false.
				if (this.index < this.owner.Count - 1)
				{
					this.current = this.owner[++this.index];
					return true;
				}
				else
				{
					return false;
				}
			}
			public void Reset()
			{
				this.index = -1;
				this.current = null;
			}
			#endregion

			#region IEnumerator<DataRecord> Members

			DataRecord IEnumerator<DataRecord>.Current
			{
				get { return this.current; }
			}

			public void Dispose()
			{
			}

			#endregion

		}
		#endregion

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.Owner.GetEnumerator();
		}

		#endregion

		#region IDictionary<object[],DataRecord> Members

		public void Add(object[] key, DataRecord value)
		{
		}

		public bool ContainsKey(object[] key)
		{
			return _hastable.ContainsKey(key);
		}

		public ICollection<object[]> Keys
		{
			get { return null; }
		}

		public bool Remove(object[] key)
		{
			// Fetches the record before its key leaves the lookup, since the list removal needs
			// the record itself.
			var record = this[key];
			if (key != null)
				_hastable.Remove(key);

			_arrayList.Remove(record);
			return true;
		}

		public bool TryGetValue(object[] key, out DataRecord value)
		{
			value = null;
			return false;
		}

		public ICollection<DataRecord> Values
		{
			get { return null; }
		}

		public DataRecord this[object[] key]
		{
			get
			{
				return _hastable[key] as DataRecord;
			}
			set
			{
				// Looks up the slot of the record currently stored under the key; the list and the
				// lookup are then both pointed at the new value. A key not yet stored adds the value
				// at the end of the list.
				int index = _arrayList.IndexOf(_hastable[key]);
				_hastable[key] = value;
				if (index < 0)
					_arrayList.Add(value);
				else
					_arrayList[index] = value;
			}
		}

		#endregion

		#region ICollection<KeyValuePair<object[],DataRecord>> Members

		public void Add(KeyValuePair<object[], DataRecord> item)
		{
		}

		public bool Contains(KeyValuePair<object[], DataRecord> item)
		{
			return false;
		}

		public void CopyTo(KeyValuePair<object[], DataRecord>[] array, int arrayIndex)
		{
		}

		public bool Remove(KeyValuePair<object[], DataRecord> item)
		{
			return false;
		}
		#endregion

		#region IEnumerable<KeyValuePair<object[],DataRecord>> Members

		IEnumerator<KeyValuePair<object[], DataRecord>> IEnumerable<KeyValuePair<object[], DataRecord>>.GetEnumerator()
		{
			return null;
		}

		#endregion
	}
}
