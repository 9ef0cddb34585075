namespace App.Holders {
    internal sealed class RouteValuesReader
{
      /// <summary>
      /// Reads the values of route data.
      /// </summary>
      internal static Microsoft.AspNetCore.Routing.RouteValueDictionary Invoke(Microsoft.AspNetCore.Routing.RouteData routeData)
{
        return routeData.Values;
      }
    }
}
