namespace App.Holders {
    internal sealed class RouteValueDictionaryFactory
{
      /// <summary>
      /// Creates empty route values.
      /// </summary>
      internal static Microsoft.AspNetCore.Routing.RouteValueDictionary Call()
{
        return new Microsoft.AspNetCore.Routing.RouteValueDictionary();
      }
    }
}
