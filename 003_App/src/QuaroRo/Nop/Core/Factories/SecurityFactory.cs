/*
 * Builds a DefaultSecurityFactory from an injected logger, passing it to the base constructor and
 * also keeping its own reference, with no behaviour added.
 */
using QuaroRo.Plugins.Core.Default;
using QuaroRo.Plugins.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Core.Factories
{
    public class SecurityFactory : DefaultSecurityFactory
    {
        private readonly ILogger _logger;

        public SecurityFactory(ILogger logger) : base(logger)
        {
            _logger = logger;
        }
    }
}
