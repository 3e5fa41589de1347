using System;
using System.Collections;
using System.Collections.Generic;

namespace BPM
{
	/// <summary>
	/// 数据列表，各数据项以 GetKey 得到的名称为键。
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[Serializable]
	public class BPMList<T> : IEnumerable
	{
		/// <summary>
		/// Items keep insertion order, and duplicates are allowed; the key lookups below return the
		/// first match.
		/// </summary>
		private List<T> _items = new List<T>();
		private bool _unGenerateFull;

		public int Count
		{
			get { return this._items.Count; }
		}

		public bool UnGenerateFull
		{
			get { return this._unGenerateFull; }
			set { this._unGenerateFull = value; }
		}

		/// <summary>
		/// 数据项的键，基类的数据项没有键。
		/// </summary>
		protected virtual string GetKey(T value)
		{
			// The base list has no key. Subclasses that look items up by name override this,
			// because Contains(string) and TryGetItem depend on it.
			return null;
		}

		public void Add(T value)
		{
			this._items.Add(value);
			// The hook is given the index the new item now holds, which is always the last one.
			this.OnInsertComplete(this._items.Count - 1, value);
		}

		public void Remove(T value)
		{
			int index = this._items.IndexOf(value);
			// Removing a value that is not in the list does nothing and does not call the hook.
			if (index != -1)
			{
				this._items.RemoveAt(index);
				this.OnRemoveComplete(index, value);
			}
		}

		public void Clear()
		{
			this._items.Clear();
			this.OnClearComplete();
		}

		public bool Contains(T value)
		{
			return this._items.Contains(value);
		}

		public virtual bool Contains(string key)
		{
			return this.IndexOfKey(key) != -1;
		}

		public virtual T TryGetItem(string key)
		{
			int index = this.IndexOfKey(key);
			// A key that is not found gives default(T), which is null for reference types, and
			// does not throw.
			return index == -1 ? default(T) : this._items[index];
		}

		private int IndexOfKey(string key)
		{
			for (int i = 0; i < this._items.Count; i++)
			{
				// This is a linear scan. When two items share a key, only the first can be found
				// by key.
				if (NameCompare.EquName(this.GetKey(this._items[i]), key))
				{
					return i;
				}
			}
			return -1;
		}

		public IEnumerator GetEnumerator()
		{
			return this._items.GetEnumerator();
		}

		#region OnComplete
		protected virtual void OnInsertComplete(int index, T value)
		{
		}

		protected virtual void OnRemoveComplete(int index, T value)
		{
		}

		protected virtual void OnClearComplete()
		{
		}
		#endregion
	}
}
