using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Plugins;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Tests.NopCore;
using Xunit;

namespace QuaroRo.Tests.NopCorePlugin
{
    public class CoreDependencyRegistrarTests
    {
        /// <summary>
        /// The host's own start-up (over a temporary SQLite file) runs the core plugin's registrar, so the
        /// services the other plugins take come from its container; the core start-up's hidden order is
        /// listed as the core plugin's error and the host goes on.
        /// </summary>
        [Fact]
        public async Task HostStart_RegistersCoreServices_AndListsTheHiddenOrderError()
        {
            using var database = new TemporaryDatabase("quaroro-core-");
            using var host = database.BuildHost();
            await host.StartAsync();

            using (var scope = host.Services.CreateScope())
            {
                Assert.IsType<IdentityConvertor>(scope.ServiceProvider.GetRequiredService<IIdentityConvertor<int>>());
                Assert.IsType<ResourceService>(scope.ServiceProvider.GetRequiredService<IResourceService>());
            }

            var core = host.Services.GetRequiredService<PluginsInfo>().PluginDescriptors.Single(d => d.SystemName == "QuaroRo.Nop.Plugins.Core");
            Assert.Contains("QuaroRoStartup: NotSupportedException: QuaroRo.Nop.Plugins.Core's hidden data is not shipped", core.Error);

            await host.StopAsync();
        }
    }
}
