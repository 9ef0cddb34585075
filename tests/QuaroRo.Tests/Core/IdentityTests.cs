/*
 * Checks that Identity compares by its id value. This covers == and != between separate instances,
 * Dictionary lookups with a new key instance, and an empty id equal to Identity.Empty. A null
 * Identity equals null but not a set one, and ToString returns the id.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Models;
using Xunit;

namespace QuaroRo.Tests.Core
{
    public class IdentityTests
    {
        [Fact]
        public void Identities_with_the_same_id_are_equal_in_lookups()
        {
            var languages = new List<Language> { new Language { Id = new Identity("1") }, new Language { Id = new Identity("2") } };
            var byId = new Dictionary<Identity, string> { { new Identity("1"), "one" } };
            Identity missing = null;

            Assert.Same(languages[1], languages.FirstOrDefault(l => l.Id == new Identity("2")));
            Assert.True(languages[0].Id != new Identity("2"));
            Assert.Equal("one", byId[new Identity("1")]);
            Assert.True(new Identity(string.Empty) == Identity.Empty);
            Assert.True(missing == null);
            Assert.False(languages[0].Id == missing);
            Assert.Equal("2", languages[1].Id.ToString());
        }
    }
}
