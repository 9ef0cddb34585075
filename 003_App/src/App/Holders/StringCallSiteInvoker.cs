namespace App.Holders {
    internal sealed class StringCallSiteInvoker
{
      /// <summary>
      /// Runs a call site target with a string value.
      /// </summary>
      internal static object Invoke(System.Func<System.Runtime.CompilerServices.CallSite, object, string, object> target, System.Runtime.CompilerServices.CallSite site, object instance, string value)
{
        return target.Invoke(site, instance, value);
      }
    }
}
