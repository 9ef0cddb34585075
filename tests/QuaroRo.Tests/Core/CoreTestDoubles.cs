/*
 * Hand-written doubles for the platform interfaces that the core plugin code calls. They include
 * loggers that record or drop entries, a fixed operation context and plugin descriptor, a licence
 * loader that returns whatever XmlDocument a test sets, and a plugin that takes its domain and
 * descriptor from constructor arguments. Fixed localization, activity and language services
 * complete the set. Tests build the real core classes over these doubles and read back what was
 * recorded. Members a test is not meant to reach throw NotSupportedException, so an unexpected
 * call fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Licensing;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Tests.Core
{
    /// <summary>Records what reaches the host log.</summary>
    internal sealed class RecordingLogger : ILogger
    {
        /// <summary>
        /// Messages in call order; the logger tests compare Entries[0] and Entries[1] as whole
        /// strings.
        /// </summary>
        public readonly List<string> Entries = new List<string>();

        public void Debug(string message) => Entries.Add(message);
        public void Info(string message) => Entries.Add(message);
        public void Warning(string message) => Entries.Add(message);
        public void Error(string message) => Entries.Add(message);
        /// <summary>
        /// Joins the message, the exception message and whether InnerException is null with '|'. An
        /// exception "outer" without an inner one, logged as "failed", gives "failed|outer|True",
        /// so a test can see what actually reached the sink.
        /// </summary>
        public void Error(string message, Exception exp) => Entries.Add(message + "|" + exp.Message + "|" + (exp.InnerException == null));
        public void Fatal(string message) => Entries.Add(message);
        public void Fatal(string message, Exception exp) => Entries.Add(message + "|" + exp.Message);
    }

    internal sealed class TestOperationContext : IOperationContext
    {
        /// <summary>
        /// Fixed values that the log assertions match: the operation id 7 gives the "[7]" prefix.
        /// CurrentContext is always null here.
        /// </summary>
        public int OperationId => 7;
        public string PluginName => "Test";
        public string PluginTwoLetterCode => "TT";
        public ICurrentContext CurrentContext => null;
        /// <summary>
        /// Settable, so a test can fix the time that it then expects in the log text.
        /// </summary>
        public DateTime OccurredLogTime { get; set; }
        /// <summary>
        /// Gives "machineName: box, memory: 1 MB" in lines written by DefaultLogger.
        /// </summary>
        public UserMachine UserMachine { get; set; } = new UserMachine { MachineName = "box", MemorySizeFormatted = "1 MB" };
    }

    internal sealed class TestDescriptor : IPluginDescriptor
    {
        public string PlatformName => "nop";
        public string PlatformVersion => "4";
        public string SystemName => "QuaroRo.Test";
        public string ProductName => "Test";
        /// <summary>
        /// Settable; LicenseCheckTests sets a new Guid each time so that answers cached by other
        /// tests under another product key never match.
        /// </summary>
        public string ProductKey { get; set; }
    }

    /// <summary>The host's licence file loader with no licence file.</summary>
    internal sealed class NoLicenseLoader : IProductLicenseLoader
    {
        /// <summary>
        /// A test may set a hand-made document here; left null, LoadLicense returns null.
        /// </summary>
        public XmlDocument Document;

        public XmlDocument LoadLicense() => Document;
    }

    internal sealed class TestPlugin : BasePlugin
    {
        private readonly string _domain;
        private readonly IPluginDescriptor _descriptor;

        public TestPlugin(IDomainLicenseValidator validator, ILogger logger, string domain, IPluginDescriptor descriptor)
            : base(validator, logger)
        {
            _domain = domain;
            _descriptor = descriptor;
        }

        /// <summary>
        /// The domain and descriptor come from the constructor. The core plugin always counts as
        /// installed, and InstallCoreIfNot does nothing.
        /// </summary>
        public override string GetCurrentDomain() => _domain;
        public override bool IsCorePluginInstalled() => true;
        public override void InstallCoreIfNot() { }
        protected override IPluginDescriptor GetPluginDescriptor() => _descriptor;
    }

    /// <summary>Hint naming as the host's resource service does it.</summary>
    internal sealed class HintResourceService : IResourceService
    {
        /// <summary>
        /// Plugins.Test.Name becomes Plugins.Test.Name.Hint, the order BasePluginResourcesTests
        /// asserts.
        /// </summary>
        public string CreateHintResourceName(string resourceName) => resourceName + ".Hint";
    }

    /// <summary>Drops every log entry.</summary>
    internal sealed class SilentLogger : ILogger
    {
        public void Debug(string message) { }
        public void Info(string message) { }
        public void Warning(string message) { }
        public void Error(string message) { }
        public void Error(string message, Exception exp) { }
        public void Fatal(string message) { }
        public void Fatal(string message, Exception exp) { }
    }

    /// <summary>The platform plugin with a fixed licence answer; the core plugin counts as installed.</summary>
    internal sealed class FixedLicensePlugin : IPlugin
    {
        private readonly bool _licensed;

        /// <summary>
        /// The answer is fixed at construction, and GetCurrentDomain is always localhost.
        /// </summary>
        public FixedLicensePlugin(bool licensed) => _licensed = licensed;

        public bool IsLicenseActive() => _licensed;
        public bool IsCorePluginInstalled() => true;
        public void InstallCoreIfNot() { }
        public string GetCurrentDomain() => "localhost";
    }

    /// <summary>Gives back the resource name, so failures show their message key; other calls are not expected.</summary>
    internal class EchoLocalization : ILocalizationService
    {
        public string GetResource(string resourceName) => resourceName;
        /// <summary>
        /// These three are virtual, so a test can subclass EchoLocalization to supply per-language
        /// lookups, inserts and updates. The non-virtual members keep throwing.
        /// </summary>
        public virtual LocaleStringResource GetResource(Language language, string resourceName) => throw new NotSupportedException();
        public virtual void InsertResource(Language language, LocaleStringResource r) => throw new NotSupportedException();
        public virtual void UpdateResource(Language language, LocaleStringResource r) => throw new NotSupportedException();
        public void InstallResource(LocaleStringResource localResource) => throw new NotSupportedException();
        public void UninstallResource(string resourceName) => throw new NotSupportedException();
        public List<LocaleStringResource> GetAllResources(Language language) => throw new NotSupportedException();
    }

    /// <summary>Records the system keyword of each activity.</summary>
    internal sealed class KeywordActivities : ICustomerActivityService
    {
        public readonly List<string> Keywords = new List<string>();

        /// <summary>
        /// Only the keyword is kept; the resource name and comment parameters are dropped.
        /// </summary>
        public void InsertActivity(string systemKeyword, string resourceName, params object[] commentParams) => Keywords.Add(systemKeyword);
        public void InsertActivityTypes(ICustomerActivityTypes types) => throw new NotSupportedException();
        public void RemoveActivityTypes(ICustomerActivityTypes types) => throw new NotSupportedException();
    }

    /// <summary>The stored languages; each call gives new copies (id and SEO code), as the host does.</summary>
    internal sealed class FixedLanguages : ILanguageService
    {
        private readonly Language[] _languages;

        public FixedLanguages(params Language[] languages) => _languages = languages;

        /// <summary>
        /// Builds languages from ids alone, so their UniqueSeoCode stays unset.
        /// </summary>
        public FixedLanguages(params string[] ids) : this(ids.Select(id => new Language { Id = new Identity(id) }).ToArray()) { }

        /// <summary>
        /// Builds new Language and Identity objects on every call, so changing a returned language
        /// never changes the stored ones. Matches have to compare Identity values, not references.
        /// </summary>
        public List<Language> GetAllLanguages() => _languages.Select(l => new Language { Id = new Identity(l.Id.GetId()), UniqueSeoCode = l.UniqueSeoCode }).ToList();
        /// <summary>
        /// Every stored language counts as active.
        /// </summary>
        public List<Language> GetActiveLanguages() => GetAllLanguages();
    }
}
