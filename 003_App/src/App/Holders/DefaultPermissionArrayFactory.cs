/*
 * Allocates an array of default permission records of the given length, with every slot starting
 * null.
 */
using Nop.Core.Domain.Security;

namespace App.Holders {
    internal sealed class DefaultPermissionArrayFactory
{
      internal static Nop.Core.Domain.Security.DefaultPermissionRecord[] CreateDefaultPermissionRecordArray(int length)
{
        return new Nop.Core.Domain.Security.DefaultPermissionRecord[length];
      }
    }
}
