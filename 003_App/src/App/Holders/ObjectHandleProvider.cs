/*
 * Supplies the runtime type handle for System.Object without needing an instance.
 */
using System;

namespace App.Holders {
    internal sealed class ObjectHandleProvider
{
      internal static System.RuntimeTypeHandle GetObjectHandle()
{
        return typeof(object).TypeHandle;
      }
    }
}
