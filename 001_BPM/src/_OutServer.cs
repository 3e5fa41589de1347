/*
 * Describes where outgoing work is sent, in one of three modes: a named server, the same server as
 * a step, or the triggering task. Besides the mode it keeps one parameter and an interface name.
 * It writes these three values into one package segment and reads them back in the same order.
 * Equality compares the mode and, where the mode uses it, the parameter. The display text is built
 * from localized format strings that are shared by all instances and loaded on first use.
 */
using System;
using BPM.Resources;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace BPM
{
    public class _OutServer : BPMObject
    {
        protected string _interfaceName;
        /// <summary>
        /// Holds a server name or a step reference, depending on the mode. The TriggerTask mode
        /// ignores it in Equals and IsValid.
        /// </summary>
        protected string _param1;
        protected OutServerElementType _serverElementType;
        /// <summary>
        /// These static strings are shared by all instances and filled only by
        /// CheckAndLoadFmtString.
        /// </summary>
        protected static string FmtSameAsStep;
        protected static string FmtServerName;
        protected static string FmtTriggerTask;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void CheckAndLoadFmtString()
        {
            // FmtServerName alone decides whether the load runs, so all three strings are loaded
            // together.
            if (FmtServerName == null)
            {
                UIStrings singleton = new UIStrings();
				FmtServerName = (string)singleton["DisplayString.OutServer.ServerName"];
				FmtSameAsStep = (string)singleton["DisplayString.OutServer.SameAsStep"];
                FmtTriggerTask = (string)singleton["DisplayString.OutServer.TriggerTask"];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            _OutServer target;
            bool result;
            // Starting at true means a matching mode outside the three listed cases counts as
            // equal.
            result = true;
            if (obj is _OutServer)
            {
                target = obj as _OutServer;
                if (target._serverElementType == _serverElementType)
                {
                    switch (_serverElementType)
                    {
                        // Two TriggerTask targets are equal even when their parameters differ, for
                        // example "A" and "B".
                        case OutServerElementType.TriggerTask:
                            {
                                result = true;
                                break;
                            }
                        case OutServerElementType.ServerName:
                        case OutServerElementType.SameAsStep:
                            {
                                // String == compares values, so two null parameters match. The
                                // interface name never takes part in equality.
                                if (target._param1 == _param1)
                                {
                                    result = true;
                                    break;
                                }
                                result = false;
                                break;
                            }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
			// A constant hash stays consistent with Equals, because equal instances may still
			// differ in parameter or interface name.
			return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(_OutServer col1, _OutServer col2)
        {
			bool result;
            // When the left side is non-null, Equals returns false for a null right side, since
            // null fails the `is` test. A null left side equals only a null right side.
            if (!Object.ReferenceEquals(col1, null))
            {
                result = col1.Equals(col2);
            }
            else
            {
                result = Object.Equals(col1, col2);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(_OutServer col1, _OutServer col2)
        {
			return !(col1 == col2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(Package pkg)
        {
            // The fields are read in the order Write puts them: mode, parameter, then interface
            // name. Changing one method without the other breaks loading.
            Segment seg = pkg.ReadSegment();
            seg.Read(ref _serverElementType);
            seg.Read(ref _param1);
            seg.Read(ref _interfaceName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(Package pkg)
        {
            // Bracketing the fields in a segment lets Read take them back as one unit with
            // ReadSegment.
            pkg.BeginSegment();
            pkg.WriteIEnum(_serverElementType);
            pkg.Write(_param1);
            pkg.Write(_interfaceName);
            pkg.EndSegment();
        }

        public virtual string DisplayString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string result;
                OutServerElementType elemType;
                // This loads the shared format strings before any of them is used below.
                CheckAndLoadFmtString();
				elemType = _serverElementType;
                if (elemType != OutServerElementType.ServerName)
                {
                    if (elemType != OutServerElementType.TriggerTask)
                    {
                        if (elemType == OutServerElementType.SameAsStep)
                        {
                            // The step reference is passed through GetExpressFormat and then
                            // placed into the localized template.
                            result = string.Format(FmtSameAsStep, CommonFunc.GetExpressFormat(SParam1, false));
                        }
                        else
                        {
                            // A mode outside the three known ones has no display text.
                            result = null;
                        }
                    }
                    else
                    {
                        result = FmtTriggerTask;
                    }
                }
                else
                {
                    // A named server shows its parameter as it is, without a template.
                    result = SParam1;
                }
                return result;
            }
        }

        public OutServerElementType ElementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _serverElementType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _serverElementType = value;
            }
        }

        public string InterfaceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _interfaceName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _interfaceName = value;
            }
        }

        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool result;
				result = false;
                // Without an interface name, every mode is invalid.
                if (!string.IsNullOrEmpty(_interfaceName))
                {
                    switch (_serverElementType)
                    {
                        case OutServerElementType.TriggerTask:
                            {
                                result = true;
                                break;
                            }
                        case OutServerElementType.ServerName:
                        case OutServerElementType.SameAsStep:
                            {
                                // Both modes that use the parameter need it to pass the
                                // object-name check. Any other mode stays invalid.
                                result = NameChecker.IsValidObjectName(_param1);
                                break;
                            }
                    }
                }
                return result;
            }
        }

        public string SParam1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _param1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _param1 = value;
            }
        }
    }
}
