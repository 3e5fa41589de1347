using System.Collections.Generic;

namespace BPM
{
	public class StringParser
	{
		public static Dictionary<string, string> ParseMapString(string str, char[] spItem, char[] spEqu)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(str))
			{
				//把字符串转化为表格
				string[] items = str.Split(spItem);
				foreach(string item in items)
				{
					// Items with no '=' or more than one split into a count other than 2 and are
					// skipped silently.
					string[] r = item.Split(spEqu);
					if (r.Length == 2)
					{
						string key, value;
						key = r[0];
						value = r[1];
						if (!string.IsNullOrEmpty(key))
						{
							key = key.Trim();
						}
						if (!string.IsNullOrEmpty(value))
						{
							value = value.Trim();
						}
						// Pairs whose key or value is empty after trimming are dropped; for a repeated
						// key the later value wins.
						if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
						{
							dict[key] = value;
						}
					}
				}
			}
			return dict;
		}
	}
}
