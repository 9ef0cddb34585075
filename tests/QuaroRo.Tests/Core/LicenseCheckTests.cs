/*
 * Runs the real licence check (DefaultLicenseValidator over LicenseService and
 * DefaultXmlValidator) through TestPlugin, with NoLicenseLoader standing for the licence file. It
 * then reads the stored answer from CustomerLicenseCache. A missing document and a document that
 * lists the domain without a signature must both be refused. Cached is also used by the nop tests.
 */
using System;
using System.Xml;
using App;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Default;
using QuaroRo.Plugins.Core.Licensing.Models;
using QuaroRo.Plugins.Core.Services;
using Xunit;

namespace QuaroRo.Tests.Core
{
    public class LicenseCheckTests
    {
        private static TestPlugin CreatePlugin(string domain, string productKey, XmlDocument licenseDocument = null)
        {
            // One DefaultLogger over a RecordingLogger fills both logger parameters of each
            // constructor below.
            var logger = new DefaultLogger(new RecordingLogger(), new TestOperationContext());
            var validator = new DefaultLicenseValidator(new LicenseService(logger, logger),
                new NoLicenseLoader { Document = licenseDocument }, logger, logger, new DefaultXmlValidator(logger));
            return new TestPlugin(validator, logger, domain, new TestDescriptor { ProductKey = productKey });
        }

        internal static LicensedCustomerDomainProduct Cached(string domain, string productKey)
        {
            // Builds the domain-and-product key the check stores under. The tests expect a new
            // CustomerLicenseCache to find what the plugin stored, and null when nothing was
            // cached for that pair.
            var key = new CustomerDomainProduct();
            key.SetCustomerDomainFromCurrentDomain(domain);
            key.SetProductFromProduct(productKey);
            return new CustomerLicenseCache().GetCustomerDomainLicense(key);
        }

        [Fact]
        public void Without_licence_refuses_and_caches_the_answer_per_domain_and_product()
        {
            // A new product key per test keeps answers cached by other tests out of these lookups.
            var product = Guid.NewGuid().ToString();
            var plugin = CreatePlugin("shop.test", product);

            Assert.False(plugin.IsLicenseActive());
            // The cached refusal must not turn into a licence on the next call.
            Assert.False(plugin.IsLicenseActive());

            var cached = Cached("shop.test", product);
            Assert.NotNull(cached);
            // The refusal is stored as LicenseType5, which compares at or below None. Another
            // domain or another product has no entry.
            Assert.Equal(LicenseType.LicenseType5, cached.LicenseType);
            Assert.True(cached.LicenseType <= LicenseType.None);
            Assert.Null(Cached("other.test", product));
            Assert.Null(Cached("shop.test", Guid.NewGuid().ToString()));
        }

        [Fact]
        public void Unsigned_licence_document_is_refused()
        {
            var document = new XmlDocument();
            // The document names shop.test but carries no signature.
            document.LoadXml("<ProductLicense><LicenseInformation><Domains><string>shop.test</string></Domains></LicenseInformation></ProductLicense>");

            Assert.False(CreatePlugin("shop.test", Guid.NewGuid().ToString(), document).IsLicenseActive());
        }
    }
}
