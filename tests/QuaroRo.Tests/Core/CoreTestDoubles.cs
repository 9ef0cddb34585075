using System;
using System.Collections.Generic;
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
        public readonly List<string> Entries = new List<string>();

        public void Debug(string message) => Entries.Add(message);
        public void Info(string message) => Entries.Add(message);
        public void Warning(string message) => Entries.Add(message);
        public void Error(string message) => Entries.Add(message);
        public void Error(string message, Exception exp) => Entries.Add(message + "|" + exp.Message + "|" + (exp.InnerException == null));
        public void Fatal(string message) => Entries.Add(message);
        public void Fatal(string message, Exception exp) => Entries.Add(message + "|" + exp.Message);
    }

    internal sealed class TestOperationContext : IOperationContext
    {
        public int OperationId => 7;
        public string PluginName => "Test";
        public string PluginTwoLetterCode => "TT";
        public ICurrentContext CurrentContext => null;
        public DateTime OccuredLogTime { get; set; }
        public UserMachine UserMachine { get; set; } = new UserMachine { MachineName = "box", MemorySizeFormatted = "1 MB" };
    }

    internal sealed class TestDescriptor : IPluginDescriptor
    {
        public string PlatformName => "nop";
        public string PlatformVersion => "4";
        public string SystemName => "QuaroRo.Test";
        public string ProductName => "Test";
        public string ProductKey { get; set; }
    }

    /// <summary>The host's licence file loader with no licence file.</summary>
    internal sealed class NoLicenseLoader : IProductLicenseLoader
    {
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

        public override string GetCurrentDomain() => _domain;
        public override bool IsCorePluginInstalled() => true;
        public override void InstallCoreIfNot() { }
        protected override IPluginDescriptor GetPluginDescriptor() => _descriptor;
    }

    /// <summary>Hint naming as the host's resource service does it.</summary>
    internal sealed class HintResourceService : IResourceService
    {
        public string CreateHintResourceName(string resourceName) => resourceName + ".Hint";
    }
}
