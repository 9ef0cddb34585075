using QuaroRo.Plugins.Core.Base;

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
    }
}
