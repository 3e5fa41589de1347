/*
 * Holds MapItems keyed by Name and converts them to and from text of the form "name=mapto;
 * name=mapto". Parse splits input through StringParser.ParseMapString and ToString rebuilds it,
 * while GetNewItem and InterAdd let IPackableCollection users create and append items.
 */
using System.Text;
using System.Collections.Generic;

namespace BPM
{
	public class MapItemCollection : BPMList<MapItem>, IPackableCollection
	{
		protected override string GetKey(MapItem value)
		{
			string result;
			if (value == null)
			{
				result = string.Empty;
			}
			else
			{
				result = value.Name;
			}
			return result;
		}

		#region IPackableCollection Members

		public virtual IPackableItem GetNewItem()
		{
			return new MapItem();
		}

		public void InterAdd(IPackableItem value)
		{
			// A value that is not a MapItem reaches Add as null.
			this.Add(value as MapItem);
		}

		#endregion

		public static MapItemCollection Parse(string map)
		{
			MapItemCollection list = new MapItemCollection();

			char[] spItem = new char[] { ';' };
			char[] spEqu = new char[] { '=' };
			// For example, "a=1; b = 2;c" yields a→1 and b→2; "c" has no '=' and is dropped.
			Dictionary<string, string> dict = StringParser.ParseMapString(map, spItem, spEqu);
			foreach(KeyValuePair<string, string> i in dict)
			{
				list.Add(new MapItem(i.Key, i.Value));
			}

			return list;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			foreach(MapItem item in this)
			{
				string source = item.Name;
				string to = item.MapTo;
				if (!string.IsNullOrEmpty(source))
				{
					source = source.Trim();
				}
				if (!string.IsNullOrEmpty(to))
				{
					to = to.Trim();
				}

				if (sb.Length == 0)
				{
					sb.Append(source + "=" + to);
				}
				else
				{
					sb.Append("; " + source + "=" + to);
				}
			}

			return sb.ToString();
		}
	}
}
