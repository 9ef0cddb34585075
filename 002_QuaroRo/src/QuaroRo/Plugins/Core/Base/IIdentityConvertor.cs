/*
 * Converts between the shared Identity model and a key type TIdentity in both directions, with a
 * validity check and a try-style conversion.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.Core.Base
{
    public interface IIdentityConvertor<TIdentity>
    {
        Identity ToIdentity(TIdentity value);

        TIdentity FromIdentity(Identity identity);

        bool IsValid(Identity identity);

        bool TryConvert(Identity identity, out TIdentity convertedValue);

        Identity GetDefaultValue();
    }
}
