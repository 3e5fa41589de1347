/*
 * Converts between text, runtime values and integer type codes for the BPM types.
 * ChangeType(object, Type) coerces a value with Convert.ChangeType. ChangeType(string, Type, bool)
 * first strips quotes, turns code text into a CodeBlock and handles booleans and Base64, then
 * falls back to the same conversion. GetConstant, GetUIString and the quote-trimming helpers move
 * between quoted display text and plain values, resting on the private quote test and the digit
 * scanners IsNumber and IsDouble. GetType and GetTypeCode map codes and types in opposite
 * directions and round-trip for the types both list.
 */
using System;
using System.Runtime.CompilerServices;

namespace BPM
{
    /// <summary>
    /// Converter class
    /// </summary>
    public class BPMConvert
    {
        /// <summary>
        /// Entry point: convert any value to type specified by tagType
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static object ChangeType(object value, Type tagType)
        {
            object result = default(object);
            // Only an exact runtime type match skips conversion. A subclass of tagType or a null
            // value still goes through Convert.ChangeType, which returns null for null when
            // tagType is a reference type and throws when it is a value type.
            if (((null == value) || ((object)value.GetType() != (object)tagType)))
            {
                try
                {
                    result = global::System.Convert.ChangeType(value, tagType);
                }
                catch
                {
                    // Any conversion failure is rethrown as a TypeConvertFail BPMException
                    // carrying the value's text (a fixed placeholder when the value is null) and
                    // the target type name; the original exception is not passed on.
                    throw new BPMException(BPMExceptionType.TypeConvertFail, new object[] {((null == value) ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(6) : value.ToString()), tagType.Name});
                }
                return result;
            }
            // With matching types the same object comes back, so an Int32 5 asked for as Int32 is
            // returned untouched.
            result = value;
            return result;
        }
        
        /// <summary>
        /// Another Entry point
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static object ChangeType(String text, Type tagType, bool allowCode)
        {
            object result = default(object);
            // Trimming comes first so that surrounding spaces neither hide quotes nor defeat the
            // prefix check; empty or whitespace-only text yields null for any tagType.
            if (text != null)
            {
                text = (text).Trim();
            }
            if (String.IsNullOrEmpty(text))
            {
                return null;
            }
            // Text starting with this fixed prefix, compared case-insensitively under the current
            // culture, becomes a CodeBlock before tagType is examined, even when allowCode is
            // false.
            if (text.StartsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18), true, null))
            {
                return new CodeBlock(text, true);
            }
            if ((object)tagType == (object)typeof(Boolean))
            {
                // Only these two exact texts are handled here; any other Boolean text goes on to
                // Convert.ChangeType, which accepts "True" or "False" in any case and throws
                // otherwise.
                if (text == X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(34))
                {
                    return false;
                }
                if (text == X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(40))
                {
                    return true;
                }
            }
            if ((object)tagType == (object)typeof(byte[]))
            {
                // Text that is not valid Base64 makes this call throw FormatException, which is
                // not turned into a BPMException because it lies outside the try block.
                return global::System.Convert.FromBase64String(text);
            }
            if ((object)tagType == (object)typeof(String))
            {
                // Quotes are stripped for strings, so "'hi'" becomes "hi". Unquoted text is
                // checked for code only when allowCode is set; otherwise it is returned as is.
                if (IsWellFormatedUIString(text))
                {
                    return text.Substring(1, ((text.Length) - 2));
                }
                if (allowCode && IsCodeText(text))
                {
                    return new CodeBlock(text, true);
                }
                return text;
            }
            try
            {
                result = global::System.Convert.ChangeType(text, tagType);
            }
            catch
            {
                // With allowCode set, text that fails to convert is kept as a CodeBlock, such as
                // "a + 1" asked for as Int32. Without it the failure becomes a TypeConvertFail
                // BPMException.
                if (!allowCode)
                {
                    throw new BPMException(BPMExceptionType.TypeConvertFail, new object[] {text, tagType.Name});
                }
                result = new CodeBlock(text, true);
            }
            return result;
        }
        
        /// <summary>
        /// Removes the surrounding quotes of a well formatted string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static object CheckAndTrunCateWellFormatedUIString(Object value)
        {
            // Non-strings, including null, are returned unchanged.
            String text = value as String;
            if ((object)text == null)
            {
                return value;
            }
            // text has static type String, so this calls the string overload rather than
            // recursing.
            return CheckAndTrunCateWellFormatedUIString(text);
        }

        /// <summary>
        /// Removes the surrounding quotes of a well formatted string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static String CheckAndTrunCateWellFormatedUIString(string text)
        {
            if (!(IsWellFormatedUIString(text)))
            {
                return text;
            }
            // The quote test guarantees at least two characters, so "''" yields an empty string.
            // No trimming happens here, so " 'a' " is returned with its spaces and quotes.
            return text.Substring(1, ((text.Length) - 2));
        }
        
        /// <summary>
        /// Get constant from a well formed string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static Object GetConstant(string text)
        {
            if (text == null)
            {
                return null;
            }
            // The trimmed text is tried as a quoted string, then an int, then a float, and
            // otherwise comes back as the trimmed string. Signs are rejected, so "-3" stays the
            // string "-3", while "42" becomes the int 42 and "2.5" the float 2.5f.
            text = text.Trim();
            if (IsWellFormatedUIString(text))
            {
                return text.Substring(1, ((text.Length) - 2));
            }
            // An integer check must come before the decimal check, since every all-digit text also
            // passes IsDouble. Digit runs beyond the int range fall through to the decimal check;
            // empty text and a lone "." pass both checks but parse as neither and are returned.
            int intValue;
            if (IsNumber(text) && int.TryParse(text, out intValue))
            {
                return intValue;
            }
            float floatValue;
            if (IsDouble(text) && float.TryParse(text, out floatValue))
            {
                // The result is a float, not a double.
                return floatValue;
            }
            return text;
        }
        
        /// <summary>
        /// Get a type corresponding to integer typeCode 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static Type GetType(int typeCode)
        {
            // Codes 0 to 18 follow System.TypeCode numbering, from Empty through Object, DBNull
            // and Boolean up to String. Code 17, which TypeCode leaves unused, maps to Object.
            switch (typeCode)
            {
                case 0:
                    return null;
                case 1:
                case 17:
                    return typeof(Object);
                case 2:
                    return typeof(DBNull);
                case 3:
                    return typeof(Boolean);
                case 4:
                    return typeof(Char);
                case 5:
                    return typeof(SByte);
                case 6:
                    return typeof(Byte);
                case 7:
                    return typeof(Int16);
                case 8:
                    return typeof(UInt16);
                case 9:
                    return typeof(Int32);
                case 10:
                    return typeof(UInt32);
                case 11:
                    return typeof(Int64);
                case 12:
                    return typeof(UInt64);
                case 13:
                    return typeof(Single);
                case 14:
                    return typeof(Double);
                case 15:
                    return typeof(Decimal);
                case 16:
                    return typeof(DateTime);
                case 18:
                    return typeof(String);
                case 128:
                    // Codes 128, 129 and 240 are those that Package.WriteObject writes; any code
                    // not listed here, including negative ones, falls back to Object.
                    return typeof(CodeBlock);
                case 129:
                    return typeof(AspxBlock);
                case 240:
                    return typeof(Guid);
                default:
                    return typeof(Object);
            }
        }
        
        /// <summary>
        /// Get type code corresponding to a type
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static int GetTypeCode(Type type)
        {
            // Type.GetTypeCode gives Empty (0) for a null type and the underlying integer code for
            // an enum. An Int32-based enum therefore maps to 9, and GetType(9) gives Int32, not
            // the enum.
            TypeCode code = Type.GetTypeCode(type);
            if (code != TypeCode.Object)
            {
                return (int)code;
            }
            // Only Object-coded types can match these types, so built-in types never reach
            // these lookups.
            if ((object)type == (object)typeof(Guid))
            {
                return 240;
            }
            if ((object)type == (object)typeof(CodeBlock))
            {
                return 128;
            }
            if ((object)type == (object)typeof(AspxBlock))
            {
                return 129;
            }
            // Any other Object-coded type, such as a class, yields 1, which GetType maps back to
            // Object.
            return (int)code;
        }

        /// <summary>
        /// Get UI Text
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetUIString(Object objValue)
        {
            if (objValue == null)
            {
                return String.Empty;
            }
            // Non-strings use ToString without quoting, so the number 5 becomes "5".
            if (!(objValue is String))
            {
                return objValue.ToString();
            }
            String text = ((String)objValue).Trim();
            // Empty or already quoted strings are returned trimmed. Any other string gets one
            // fixed string added at each end, while "'abc'" comes back as is.
            if (String.IsNullOrEmpty(text) || IsWellFormatedUIString(text))
            {
                return text;
            }
            return String.Concat(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(46), text, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(46));
        }
        
        /// <summary>
        /// Check an expression is arithmetic
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool IsCodeText(string text)
        {
            // Plain digits, digits with one dot, and quoted strings are ruled out first. So "1.5"
            // is not code, but "1.2.3" fails IsDouble at the second dot and then matches the dot
            // test, as does "a.b". Other text counts as code only if it contains one fixed
            // substring or starts with one of four fixed prefixes.
            if (IsNumber(text) || IsDouble(text) || IsWellFormatedUIString(text))
            {
                return false;
            }
            return (text.IndexOf('.') != (-1))
                || (text.IndexOf(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(52)) != (-1))
                || text.StartsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(62))
                || text.StartsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(84))
                || text.StartsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(102))
                || text.StartsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(124));
        }

        /// <summary>
        /// Check a text can be converted to a double/float
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsDouble(string strVar)
        {
            // Accepts digits with at most one dot anywhere and nothing else. So ".5" and "5."
            // pass, while "1e3", "-1" and "1.2.3" fail; a pass only means float.TryParse is worth
            // trying.
            bool dotFound = false;
            int length = strVar.Length;
            for (int i = 0; i < length; i++)
            {
                char ch = strVar[i];
                if (ch >= '0' && ch <= '9')
                {
                    continue;
                }
                if (!dotFound && ch == '.')
                {
                    dotFound = true;
                    continue;
                }
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Check a text can be converted to integer
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsNumber(string strVar)
        {
            // No sign or whitespace is allowed, so "-3" and " 3" fail. A digit run too long for
            // int still passes, so callers must still parse.
            int length = strVar.Length;
            for (int i = 0; i < length; i++)
            {
                char ch = strVar[i];
                if (ch < '0' || ch > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check a string is literial
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsWellFormatedUIString(object text)
        {
            // Both ends need the same quote character, so "'abc'" and "\"abc\"" pass, while
            // "'abc\"" and a lone "'" fail.
            String str = (String)text;
            if (String.IsNullOrEmpty(str))
            {
                return false;
            }
            int length = str.Length;
            if (length < 2)
            {
                return false;
            }
            if (str[0] == '\'' && str[length - 1] == '\'')
            {
                return true;
            }
            return str[0] == '"' && str[length - 1] == '"';
        }
    }
}
