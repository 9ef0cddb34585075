/*
 * Builds a dynamic call site whose delegate takes the site, a target object and a string and
 * returns object; the binder decides which member is set.
 */
namespace App.Holders {
    internal sealed class StringSetterCallSiteFactory
{
      /// <summary>
      /// Call site that sets a string member.
      /// </summary>
      internal static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string, object>> Call(System.Runtime.CompilerServices.CallSiteBinder binder)
{
        // Each call creates a new site with its own rule cache, so only a kept instance reuses
        // earlier bindings.
        return System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string, object>>.Create(binder);
      }
    }
}
