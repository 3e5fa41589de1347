/*
 * Holds a piece of computation code text with a GUID that marks whether it is to be compiled, plus
 * slots for an Assembly and a MethodInfo that this class never fills itself. The text, GUID,
 * assembly and method are each set on their own; nothing here compiles or links them, and
 * IsExpress depends only on the GUID.
 */
using System;
using System.Reflection;
using Microsoft.SqlServer.Server;
using Microsoft.Win32;
using BPM;
using BPM.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;

namespace BPM
{
    /// <summary>
    /// 运算代码段
    /// </summary>
    public class CodeBlock : MarshalByRefObject
    {
        public CodeBlock()
        {
            _codeText = string.Empty;
            _guid = Guid.Empty;
        }

        public CodeBlock(string codeText, bool needCompile)
        {
            // A fresh GUID is given only when needCompile is true, making IsExpress true; the text
            // is stored in both cases because the final assignment overwrites the empty string set
            // here.
            if (!needCompile)
            {
                _codeText = string.Empty;
                _guid = Guid.Empty;
            }
            else
            {
                _guid = Guid.NewGuid();
            }
            _codeText = codeText;
        }
        public override string ToString()
        {
            // Returns the stored text as is, so it is null when the block was built with null
            // text.
            return _codeText;
        }
        protected Assembly _assembly;

        public Assembly Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        public const byte TypeCode = 0x80;

        /// <summary>
        /// 带 GUID 写出的运算代码段的前缀，其后为 36 位 GUID 与代码。
        /// </summary>
        public const string CODE = "#CODE:";

        protected string _codeText;

        public string CodeText
        {
            get { return _codeText; }
        }

        internal string CodeTextInner
        {
            get { return _codeText; }
            // The internal setter lets code in the same assembly replace the text while keeping
            // the GUID.
            set { _codeText = value; }
        }
        /// <summary>
        /// 获得空白的运算代码段
        /// </summary>
        public static CodeBlock Empty
        {
            get
            {
                // Each read builds a new instance, so changing one result never affects another.
                return new CodeBlock();
            }
        }

        protected Guid _guid;

        /// <summary>
        /// 编译后的类名称
        /// </summary>
        public Guid GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// 是否是空白
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // True for null, empty or whitespace-only text, e.g. "  \t" trims to empty; the
                // null check runs first so Trim is never called on null.
                return String.IsNullOrEmpty(_codeText) || String.IsNullOrEmpty(_codeText.Trim());
            }
        }

        public bool IsExpress
        {
            // A block built with needCompile true but blank text is both IsExpress and IsEmpty.
            get { return _guid != Guid.Empty; }
        }

        protected MethodInfo _methodInfo;

        public MethodInfo MethodInfo
        {
            get { return _methodInfo; }
            set { _methodInfo = value; }
        }
    }
}
