/*
 * Unboxes an OpCode from an object; null or any other type throws.
 */
using System.Reflection.Emit;

namespace App.Holders {
    internal sealed class OpCodeUnboxer
{
      internal static System.Reflection.Emit.OpCode UnboxOpCode(object value)
{
        return (System.Reflection.Emit.OpCode)value;
      }
    }
}
