namespace App.Holders {
    internal sealed class BoolCallSiteInvoker
{
      /// <summary>
      /// Runs a call site target with a bool value.
      /// </summary>
      internal static object Invoke(System.Func<System.Runtime.CompilerServices.CallSite, object, bool, object> target, System.Runtime.CompilerServices.CallSite site, object instance, bool value)
{
        return target.Invoke(site, instance, value);
      }
    }
}
