/*
 * Supplies the runtime type handle for the store mapping domain entity.
 */
using Nop.Core.Domain.Stores;

namespace App.Holders {
    internal sealed class StoreMappingHandleProvider
{
      internal static System.RuntimeTypeHandle GetStoreMappingHandle()
{
        return typeof(Nop.Core.Domain.Stores.StoreMapping).TypeHandle;
      }
    }
}
