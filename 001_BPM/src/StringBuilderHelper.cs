/*
 * Joins dictionary entries into text as key, spEqu and value, with spItem between entries and keys
 * and values trimmed; a null dictionary gives an empty string.
 */
using System.Text;
using System.Collections.Generic;

namespace BPM
{
	public class StringBuilderHelper
	{
		//把字典转换成指定格式的字符串
		public static string GenString(Dictionary<string, string> kvs, string spItem, string spEqu)
		{
			if (kvs == null)
			{
				return string.Empty;
			}
			else
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> i in kvs)
				{
					// A separator is added only once text exists, so none leads: {a:1, b:2} with
					// ";" and "=" gives "a=1;b=2".
					if (sb.Length != 0)
					{
						sb.Append(spItem);
					}
					string k = i.Key;
					string v = i.Value;
					if (!string.IsNullOrEmpty(k))
					{
						k = k.Trim();
					}
					if (!string.IsNullOrEmpty(v))
					{
						v = v.Trim();
					}
					sb.Append(k);
					sb.Append(spEqu);
					sb.Append(v);
				}
				return sb.ToString();
			}
		}
	}
}
