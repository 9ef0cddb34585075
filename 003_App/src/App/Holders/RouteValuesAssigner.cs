namespace App.Holders {
    internal sealed class RouteValuesAssigner
{
      /// <summary>
      /// Sets the route values of a settings route.
      /// </summary>
      internal static void Invoke(QuaroRo.Nop.Core.ViewModels.ConfigureRoute route, Microsoft.AspNetCore.Routing.RouteValueDictionary values)
{
        route.RouteValues = values;
      }
    }
}
