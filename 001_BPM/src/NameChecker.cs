/*
 * Classifies names by their first character: Check reports Empty for null or empty input, OK when
 * it starts with a letter and NotBeginWithLetter otherwise, and IsValidObjectName accepts only the
 * OK case.
 */
using System;

namespace BPM
{
    public class NameChecker
    {
        public static NameCheckResult Check(string name)
        {
            NameCheckResult result = NameCheckResult.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // Only index 0 is tested, so "a-1" passes while "1a" fails; Char.IsLetter also
                // counts non-Latin letters.
                if (Char.IsLetter(name,0))
                {
                    result = NameCheckResult.OK;
                }
                else
                {
                    result = NameCheckResult.NotBeginWithLetter;
                }
            }
            return result;
        }

        public static bool IsValidMailAddress(string mailaddr)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(mailaddr))
            {
                result = true;
            }
            return result;
        }

        public static bool IsValidObjectName(string name)
        {
            return Check(name) == NameCheckResult.OK;
        }
    }
}
