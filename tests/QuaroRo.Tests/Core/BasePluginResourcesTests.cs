/*
 * Tests BasePluginResources through CoreResources and a small subclass. GetResources must give a
 * fresh list with unique names on every call. A hint added for a resource must follow it, under
 * the name that IResourceService.CreateHintResourceName builds.
 */
using System.Linq;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Xunit;

namespace QuaroRo.Tests.Core
{
    public class BasePluginResourcesTests
    {
        private sealed class HintedResources : BasePluginResources
        {
            public HintedResources(IResourceService resourceService) : base(resourceService) { }

            protected override void SetupResources()
            {
                AddResource("Plugins.Test.Name", "Name");
                AddHint("Plugins.Test.Name", "The name");
            }
        }

        [Fact]
        public void Each_call_builds_a_new_list()
        {
            var resources = new CoreResources(new HintResourceService());

            var first = resources.GetResources().ToList();
            var second = resources.GetResources().ToList();

            Assert.Equal(first.Count, second.Count);
            // Equal counts across the two calls show that the second call did not add to what the
            // first one built. Counting distinct names shows that no resource name appears twice.
            Assert.Equal(first.Count, first.Select(r => r.ResourceName).Distinct().Count());
            Assert.Contains(first, r => r.ResourceName == CoreStringResources.ExceptionRestrictedData);
        }

        [Fact]
        public void Hint_is_named_through_the_resource_service()
        {
            var names = new HintedResources(new HintResourceService()).GetResources().Select(r => r.ResourceName);

            // The expected order puts the hint right after its resource, and HintResourceService
            // turns Plugins.Test.Name into Plugins.Test.Name.Hint.
            Assert.Equal(new[] { "Plugins.Test.Name", "Plugins.Test.Name.Hint" }, names);
        }
    }
}
