/*
 * Returns a field info array's length as a native unsigned integer; a null array throws.
 */
using System;

namespace App.Holders {
    internal sealed class FieldInfoArrayLengthReader
{
      internal static System.UIntPtr GetFieldInfoLength(System.Reflection.FieldInfo[] value)
{
        return (nuint)value.Length;
      }
    }
}
