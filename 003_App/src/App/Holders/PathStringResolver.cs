namespace App.Holders {
    internal sealed class PathStringResolver
{
      /// <summary>
      /// Reads the path of a request.
      /// </summary>
      internal static Microsoft.AspNetCore.Http.PathString Invoke(Microsoft.AspNetCore.Http.HttpRequest request)
{
        return request.Path;
      }
    }
}
