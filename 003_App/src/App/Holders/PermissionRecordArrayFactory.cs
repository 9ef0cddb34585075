/*
 * Allocates an array of permission records of the given length, with every slot initially null.
 */
using Nop.Core.Domain.Security;

namespace App.Holders {
    internal sealed class PermissionRecordArrayFactory
{
      internal static Nop.Core.Domain.Security.PermissionRecord[] CreatePermissionRecordArray(int length)
{
        return new Nop.Core.Domain.Security.PermissionRecord[length];
      }
    }
}
