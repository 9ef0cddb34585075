/*
 * Overwrites the caller's RSA parameters variable with default, which leaves every key component
 * null.
 */
namespace App.Holders {
    internal sealed class RsaParametersResetter
{
      internal static void ResetRsaParameters(ref System.Security.Cryptography.RSAParameters parameters)
{
        parameters = default(System.Security.Cryptography.RSAParameters);
      }
    }
}
