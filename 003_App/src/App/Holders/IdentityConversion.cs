namespace App.Holders {
    internal sealed class IdentityConversion
{
      /// <summary>
      /// Converts an Identity to the host's int id.
      /// </summary>
      internal static int Invoke(QuaroRo.Plugins.Core.Base.IIdentityConvertor<int> convertor, QuaroRo.Plugins.Core.Models.Identity identity)
{
        return convertor.FromIdentity(identity);
      }
    }
}
