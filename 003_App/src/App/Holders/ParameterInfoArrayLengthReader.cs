/*
 * Returns a parameter info array's length as a native unsigned integer; a null array throws.
 */
using System;

using System.Reflection;

namespace App.Holders {
    internal sealed class ParameterInfoArrayLengthReader
{
      internal static System.UIntPtr GetParameterInfoLength(System.Reflection.ParameterInfo[] value)
{
        return (nuint)value.Length;
      }
    }
}
