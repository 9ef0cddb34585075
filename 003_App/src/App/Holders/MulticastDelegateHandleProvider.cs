/*
 * Supplies the runtime type handle of System.MulticastDelegate, the base type of all delegates.
 */
using System;

namespace App.Holders {
    internal sealed class MulticastDelegateHandleProvider
{
      internal static System.RuntimeTypeHandle GetMulticastDelegateHandle()
{
        return typeof(System.MulticastDelegate).TypeHandle;
      }
    }
}
