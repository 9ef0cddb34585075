namespace App.Holders {
    internal sealed class RouteValueByKeyReader
{
      /// <summary>
      /// Reads one route value by key.
      /// </summary>
      internal static object Invoke(Microsoft.AspNetCore.Routing.RouteValueDictionary values, string key)
{
        return values[key];
      }
    }
}
