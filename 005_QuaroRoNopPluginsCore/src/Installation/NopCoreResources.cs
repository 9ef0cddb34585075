/*
 * Resource set for the core plugin that reuses the base resource setup unchanged.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Core.Domain.Customers;

namespace QuaroRo.Nop.Plugins.Core.Installation
{
    public class NopCoreResources : CoreResources
    {
        public NopCoreResources(IResourceService resourceService) : base(resourceService)
        {
        }
        protected override void SetupResources()
        {
            // Only the base resources are registered; none are added here.
            base.SetupResources();

        }
    }

}
