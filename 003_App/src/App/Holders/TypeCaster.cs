/*
 * Returns the value as a Type, or null for anything else.
 */
using System;

namespace App.Holders {
    internal sealed class TypeCaster
{
      internal static Type AsType(object value)
{
        return value as System.Type;
      }
    }
}
