/*
 * Allocates an array of IL opcodes of the given length, with each element the default OpCode
 * value.
 */
using System.Reflection.Emit;

namespace App.Holders {
    internal sealed class OpCodeArrayFactory
{
      internal static System.Reflection.Emit.OpCode[] CreateOpCodeArray(int length)
{
        return new System.Reflection.Emit.OpCode[length];
      }
    }
}
