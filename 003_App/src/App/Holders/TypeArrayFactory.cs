/*
 * Allocates a Type array of the given length, with every slot null.
 */
using System;

namespace App.Holders {
    internal sealed class TypeArrayFactory
{
      internal static System.Type[] CreateTypeArray(int length)
{
        return new System.Type[length];
      }
    }
}
