/*
 * Supplies the runtime type handle of the base controller, which that controller uses as binder
 * context.
 */
using System;

using QuaroRo.Nop.Core.Controllers;

namespace App.Holders {
    internal sealed class ControllerTypeHandleProvider
{
      internal static System.RuntimeTypeHandle GetBaseControllerHandle()
{
        return typeof(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController).TypeHandle;
      }
    }
}
