/*
 * Stores named files under the directory of the path that this plugin's descriptor reports through
 * GetPluginInfo, looking the descriptor up by system name on every call. Each public method
 * resolves that directory first; if it cannot be found, Create and OpenRead return null, IsExists
 * returns false and Delete does nothing. Blob names are joined to the directory as relative paths,
 * and Create builds any missing folders before creating the file.
 */
using System.IO;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Core.Domain.Customers;
using Nop.Services.Logging;
using Nop.Services.Plugins;
using ILogger = QuaroRo.Plugins.Core.Interfaces.Platform.ILogger;

namespace QuaroRo.Nop.Core.Services
{
    public class FileService : Plugins.Core.Interfaces.Platform.IBlobService
    {
        private readonly ILogger _logger;
        private readonly IBasePluginDescriptor _pluginDescriptor;
        private readonly IPluginService _pluginFinder;

        public FileService(IBasePluginDescriptor pluginDescriptor, IPluginService pluginFinder, ILogger logger)
        {
            _pluginDescriptor = pluginDescriptor;
            _pluginFinder = pluginFinder;
            _logger = logger;
        }

        public Stream Create(string blobName)
        {
            DirectoryInfo pluginInfo = GetPluginInfo();
            if (pluginInfo == null) return null;

            string filePath = Path.Combine(pluginInfo.FullName, blobName);
            // Create never overwrites: an existing file raises IOException instead of being
            // truncated.
            if (File.Exists(filePath)) throw new IOException($@"{filePath} Exists!");
            var fileInfo = new FileInfo(filePath);
            CreateDirectory(fileInfo.Directory);

            return File.Create(filePath);
        }

        /// <summary>
        /// Recurses up the parent chain to the first folder that exists, then creates the missing
        /// folders top-down as the calls return.
        /// </summary>
        private void CreateDirectory(DirectoryInfo directory)
        {
            if (directory.Exists) return;
            CreateDirectory(directory.Parent);
            directory.Create();
        }

        public void Delete(string blobName)
        {
            DirectoryInfo pluginInfo = GetPluginInfo();
            if (pluginInfo == null) return;

            string filePath = Path.Combine(pluginInfo.FullName, blobName);
            // Deleting a blob that is not there is a no-op.
            if (File.Exists(filePath)) File.Delete(filePath);
        }

        public Stream OpenRead(string blobName)
        {
            DirectoryInfo pluginInfo = GetPluginInfo();
            if (pluginInfo == null) return null;

            // There is no existence check here, so a missing blob surfaces as the exception from
            // File.OpenRead.
            return File.OpenRead(Path.Combine(pluginInfo.FullName, blobName));
        }

        public bool IsExists(string blobName)
        {
            DirectoryInfo pluginInfo = GetPluginInfo();
            if (pluginInfo == null) return false;

            return File.Exists(Path.Combine(pluginInfo.FullName, blobName));
        }

        private DirectoryInfo GetPluginInfo()
        {
            var pluginDescriptor = _pluginFinder.GetPluginDescriptorBySystemName<global::Nop.Services.Plugins.IPlugin>(
                _pluginDescriptor.SystemName,
                customer: null);
            // The null-conditional covers a descriptor that was not found, and an empty path is
            // treated the same way.
            if (string.IsNullOrEmpty(pluginDescriptor?.GetPluginInfo())) return null;
            return new FileInfo(pluginDescriptor?.GetPluginInfo()).Directory;
        }
    }
}
