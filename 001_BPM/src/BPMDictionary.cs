/*
 * Keeps a case-insensitive index beside the base list: the insert, remove and clear hooks maintain
 * a dictionary keyed by the lowercased GetKey value (null is stored as the empty string), and
 * Contains and TryGetItem read it. Renames must be reported through OnItemRename, and clashing
 * keys go to OnDuplicateKey, which throws BPMException unless overridden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace BPM
{
	/// <summary>
	/// 数据集合
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class BPMDictionary<T> : BPMList<T>
	{
		/// <summary>
		/// Maps each lowercased key to its item; when this is null, lookups fall back to the base
		/// list and the hooks skip indexing.
		/// </summary>
		private Dictionary<string, T> _dictionary = new Dictionary<string, T>();

		public override bool Contains(string key)
		{
			bool result;

			if (this._dictionary != null)
			{
				string keyLower = key.ToLower();
				result = this._dictionary.ContainsKey(keyLower);
			}
			else
			{
				result = base.Contains(key);
			}

			return result;
		}

		#region OnComplete
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if (this._dictionary != null)
			{
				this._dictionary.Clear();
			}
		}

		protected virtual void OnDuplicateKey(string key)
		{
			throw new BPMException(BPMExceptionType.DicDuplicateKey, key);
		}

		protected override void OnInsertComplete(int index, T value)
		{
			base.OnInsertComplete(index, value);
			
			if (this._dictionary != null)
			{
				string k = this.GetKey(value);
				if (k == null)
				{
					k = string.Empty;
				}
				string keyLower = k.ToLower();
				try
				{
					// Add throws on an existing key, for example when inserting "Name" while
					// "name" is indexed; the original casing is what reaches OnDuplicateKey.
					this._dictionary.Add(keyLower, value);
				}
				catch
				{
					this.OnDuplicateKey(k);
				}
			}
		}

		/// <summary>
		/// 数据项名称修改事件
		/// </summary>
		/// <param name="oldKey"></param>
		/// <param name="newKey"></param>
		/// <param name="value"></param>
		public virtual void OnItemRename(string oldKey, string newKey, T value)
		{
			if (this._dictionary != null)
			{
				if (!NameCompare.EquName(oldKey, newKey))
				{
					string oldKeyLower = oldKey.ToLower();
					string newKeyLower = newKey.ToLower();
					// The new entry is added before the old one is removed, so a clashing name leaves
					// the item indexed under its old name.
					try
					{
						this._dictionary.Add(newKeyLower, value);
					}
					catch
					{
						this.OnDuplicateKey(newKey);
					}
					this._dictionary.Remove(oldKeyLower);
				}
			}
		}

		protected override void OnRemoveComplete(int index, T value)
		{
			base.OnRemoveComplete(index, value);
			if (this._dictionary != null)
			{
				// The key is recomputed from the item, so it must still match the indexed one; a
				// rename not reported through OnItemRename leaves a stale entry.
				string k = this.GetKey(value);
				if (k == null)
				{
					k = string.Empty;
				}
				string keyLower = k.ToLower();
				this._dictionary.Remove(keyLower);
			}
		}

		#endregion

		public override T TryGetItem(string key)
		{
			if (this._dictionary == null)
			{
				return base.TryGetItem(key);
			}
			else
			{
				string keyLower;
				if (string.IsNullOrEmpty(key))
				{
					// Null or empty keys return default(T) without a lookup, so an item indexed
					// under the empty key is found only through Contains.
					return default(T);
				}
				else
				{
					keyLower = key.ToLower();
					T o = default(T);
					this._dictionary.TryGetValue(keyLower, out o);
					return o;
				}
			}
		}
	}
}
