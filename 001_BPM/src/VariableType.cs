/*
 * Kinds of variable value, with String at 0 and Unknow at 3.
 */
using System;
namespace BPM
{
    public enum VariableType
    {
        String, Number, Variable, Unknow
    }
}
