using System;
using System.Collections.Specialized;

namespace BPM
{
	/// <summary>
	/// This class encapsulates a set of BPM object names that can be
	/// persisted to and restored from a package.
	/// </summary>
	[Serializable]
	public class BPMObjectNameCollection: StringCollection, IPackableItem
	{
		/// <summary>
		/// Add the items from the source string collection to this collection.
		/// </summary>
		/// <param name="src">source string collection</param>
		public void AddRange(StringCollection src)
		{
			// A null source adds nothing.
			if (src != null)
				foreach (string s in src)
					this.Add(s);
		}

		/// <summary>
		/// Copy the members of this collection to the passed in collection.
		/// </summary>
		/// <param name="tags">destination collection</param>
		public void CopyTo(BPMObjectNameCollection tags)
		{
			// Names are appended, and the destination is not cleared first.
			foreach (string s in this)
				tags.Add(s);
		}

		/// <summary>
		/// Construct a collection from a list of comma separated Tag names.
		/// </summary>
		/// <param name="list">comma separated string of tags</param>
		/// <returns>constructed BPMObjectNameCollection</returns>
		public static BPMObjectNameCollection FromStringList(string list)
		{
			return FromStringList(list, ',');
		}

		/// <summary>
		/// Construct a collection from a string separated by the specified character.
		/// </summary>
		/// <param name="list">string of tags</param>
		/// <param name="ch">separator character</param>
		/// <returns>constructed BPMObjectNameCollection</returns>
		public static BPMObjectNameCollection FromStringList(String list, char ch)
		{
			BPMObjectNameCollection names;
			// A null or empty list gives an empty collection rather than one holding a single
			// empty name.
			if (!String.IsNullOrEmpty(list))
			{
				names = new BPMObjectNameCollection();
				// Empty pieces are kept, so "A,,B" gives three names, the middle one empty.
				string[] arr = list.Split(ch);
				names.AddRange(arr);
			}
			else
				names = new BPMObjectNameCollection();
			return names;
		}

		/// <summary>
		/// Reads the contents of the collection. Adds the strings (names)
		/// to this collection.
		/// </summary>
		/// <param name="pkg">package to read from</param>
		public virtual void Read(Package pkg)
		{
			// Reads exactly one segment, so a package holding several collections must be read
			// back in the order the collections were written.
			Segment seg = pkg.ReadSegment();
			int cnt = 0;
			seg.Read(ref cnt);
			for (int i = 0; i < cnt; i++)
			{
				string name = string.Empty;
				seg.Read(ref name);
				this.Add(name);
			}
		}

		/// <summary>
		/// Convert the collection to an array of strings.
		/// </summary>
		/// <returns>string array</returns>
		public string[] ToArray()
		{
			string[] strs = new string[this.Count];
			for (int i = 0; i < this.Count; i++)
				strs[i] = this[i];
			return strs;
		}

		/// <summary>
		/// Convert the BPMObjectNameCollection to a string with separator characters.
		/// </summary>
		/// <param name="ch">separator character</param>
		/// <returns>string containing ObjectNames separated by separator characters</returns>
		public string ToStringList(Char ch)
		{
			// A null start marks that no name has been added yet, so no separator is put before
			// the first name.
			string list = null;
			foreach (string s in this)
			{
				// For example, names "A" and "B" with ',' give "A,B".
				if (list == null)
					list = s;
				else
					list = list + ch + s;
			}
			// An empty collection yields an empty string rather than null.
			if (list == null)
				list = string.Empty;
			return list;
		}

		/// <summary>
		/// Write the contents of the collection to the package.
		/// </summary>
		/// <param name="pkg">output package</param>
		public virtual void Write(Package pkg)
		{
			// Write emits the count and then each name inside one segment, and Read consumes them
			// in that same order, so the two must change together.
			pkg.BeginSegment();
			pkg.Write(this.Count);
			foreach (string s in this)
				pkg.Write(s);
			pkg.EndSegment();
		}
	}
}
