/*
 * Implements the security factory contract for creating XML signatories and XML validators, and
 * keeps the logger passed to its constructor.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;

namespace QuaroRo.Plugins.Core.Default
{
    public class DefaultSecurityFactory : ISecurityFactory
    {
        private readonly ILogger _logger;

        public DefaultSecurityFactory(ILogger logger)
        {
            _logger = logger;
        }

        public IXmlSignatory CreateXmlSignatory()
        {
            return null;
        }

        public IXmlValidator CreateXmlValidator()
        {
            return null;
        }
    }
}
