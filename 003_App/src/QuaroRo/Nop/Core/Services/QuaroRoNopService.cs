using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// Base for services that need to convert identities with an integer-keyed convertor, which
    /// derived classes reach through the protected property.
    /// </summary>
    public abstract class QuaroRoNopService
    {
        private readonly IIdentityConvertor<int> _identityConvertor;

        public QuaroRoNopService(IIdentityConvertor<int> identityConvertor)
        {
            _identityConvertor = identityConvertor;
        }

        protected IIdentityConvertor<int> IdentityConvertor => _identityConvertor;

        /// <summary>
        /// The host's language id; false when the language's Identity is not numeric.
        /// </summary>
        protected bool TryGetLanguageId(Language language, out int languageId)
        {
            return _identityConvertor.TryConvert(language.Id, out languageId);
        }

        protected int GetLanguageId(Language language)
        {
            return _identityConvertor.FromIdentity(language.Id);
        }

        /// <summary>
        /// The host's id as the plugin's id, e.g. 7 as "7".
        /// </summary>
        protected string GetPluginId(ref int id)
        {
            return _identityConvertor.ToIdentity(id).GetId();
        }
    }
}
