/*
 * Supplies the runtime type handle of the OpCodes class, which lists every IL opcode as static
 * fields.
 */
using System;

using System.Reflection.Emit;

namespace App.Holders {
    internal sealed class OpCodesHandleProvider
{
      internal static System.RuntimeTypeHandle GetOpCodesHandle()
{
        return typeof(System.Reflection.Emit.OpCodes).TypeHandle;
      }
    }
}
