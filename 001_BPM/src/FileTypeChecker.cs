/*
 * Classifies file names by their ending: one static test accepts names ending in .dll, the other
 * accepts four form extensions unless the whole name matches one of several excluded values.
 */
using System;
using System.Windows.Forms;

namespace BPM
{
    /// <summary>
    /// Check CommonApplication File Type 
    /// </summary>
    public class FileTypeChecker
    {
        /// <summary>
        /// Check CommonApplication is a DLL file
        /// </summary>
        public static bool IsDllFile(string fileName)
        {
            // Case-sensitive, so "X.DLL" returns false; a null name throws.
            return fileName.EndsWith(".dll");
        }

        /// <summary>
        /// Check CommonApplication is a Form file
        /// </summary>
        public static bool IsFormFile(string fileName)
        {
            if (fileName.EndsWith(".tpl") ||
                fileName.EndsWith(".ttm") ||
                fileName.EndsWith(".tsm") ||
                fileName.EndsWith(".tbl"))
            {
                // Compares the entire name, ignoring case, so "a.ttm" still reaches true; only a
                // name equal to one listed value returns false.
                if (String.Compare(fileName, ".td4", true) == 0 ||
                    String.Compare(fileName, ".prg", true) == 0 ||
                    String.Compare(fileName, ".ttm", true) == 0 ||
                    String.Compare(fileName, ".tsm", true) == 0 ||
                    String.Compare(fileName, "UNREADABLE_STRING", true) == 0)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
