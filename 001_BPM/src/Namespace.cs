/*
 * Holds namespace name constants and splits path strings: NamespaceFromFullPath takes the text
 * before the first colon, and SplitFullName divides a full name at its last slash of either kind.
 */
using System;

namespace BPM
{
    public class Namespace
    {
        public const string BPMOU = "BPMOU";
        public const string LDAP = "LDAP";
        public const string FormDataSet = "FormDataSet";
        public const string ImportDataSet = "ImportDataSet";

        public static string NamespaceFromFullPath(string path)
        {
            string ns = null;
            if (!string.IsNullOrEmpty(path))
            {
                // The first colon wins, so "LDAP:a:b" gives "LDAP"; no colon or empty input yields
                // null.
                int w = path.IndexOf(':');
                if (w != -1)
                {
                    ns = path.Substring(0, w);
                }
            }
            return ns;
        }


        /// <summary>
        /// fullName must not be null, because LastIndexOf on it would throw.
        /// </summary>
        public static void SplitFullName(string fullName, ref string path, ref string name)
        {
            int i = fullName.LastIndexOf('\\');
            int l = fullName.LastIndexOf('/');
            // The later separator wins: for "a\b/c" the slash at index 3 beats the backslash at 1,
            // giving path "a\b" and name "c".
            if (i == -1)
            {
                i = l;
            }
            else
            {
                if (l != -1 && l > i)
                {
                    i = l;
                }
            }
            if (i == -1)
            {
                path = string.Empty;
                name = fullName;
            }
            else
            {
                // A trailing separator, as in "dir/", leaves name empty and path "dir".
                if (i + 1 < fullName.Length)
                {
                    name = fullName.Substring(i + 1);
                }
                else
                {
                    name = string.Empty;
                }
                path = fullName.Substring(0, i);
            }
        }
    }
}
