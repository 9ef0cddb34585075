/*
 * Converts between the platform's int ids and Identity values by formatting and parsing strings,
 * with 0 serving as the default and as the value for the empty identity.
 */
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Core.Services
{
    public class IdentityConvertor : IIdentityConvertor<int>
    {
        private const int DefaultInt = 0;

        public int FromIdentity(Identity identity)
        {
            // Empty maps to 0 without parsing; any other id goes through int.Parse, which throws
            // on text like "abc", whereas TryConvert and IsValid return false instead.
            if (identity == Identity.Empty)
            {
                return DefaultInt;
            }

            return int.Parse(identity.GetId());
        }

        public Identity GetDefaultValue()
        {
            return ToIdentity(DefaultInt);
        }

        public bool IsValid(Identity identity)
        {
            return TryConvert(identity, out _);
        }

        public Identity ToIdentity(int value)
        {
            return new Identity(value.ToString());
        }

        public bool TryConvert(Identity identity, out int convertedValue)
        {
            return int.TryParse(identity.GetId(), out convertedValue);
        }
    }
}
