/*
 * Returns a string array's length as a native unsigned integer; a null array throws.
 */
using System;

namespace App.Holders {
    internal sealed class StringArrayLengthReader
{
      internal static System.UIntPtr GetStringLength(string[] value)
{
        return (nuint)value.Length;
      }
    }
}
