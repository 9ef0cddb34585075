namespace App.Holders {
    internal sealed class RouteValueAdder
{
      /// <summary>
      /// Adds one route value; an existing key throws.
      /// </summary>
      internal static void Invoke(Microsoft.AspNetCore.Routing.RouteValueDictionary values, string key, object value)
{
        values.Add(key, value);
      }
    }
}
