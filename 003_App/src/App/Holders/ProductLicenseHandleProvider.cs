/*
 * Supplies the runtime type handle for the product license model type.
 */
using System;

using QuaroRo.Plugins.Core.Licensing.Models;

namespace App.Holders {
    internal sealed class ProductLicenseHandleProvider
{
      internal static System.RuntimeTypeHandle GetProductLicenseHandle()
{
        return typeof(QuaroRo.Plugins.Core.Licensing.Models.ProductLicense).TypeHandle;
      }
    }
}
