// Stand-in for the host (Nop.*): reads and writes settings classes in the Setting table.
using System;
using Nop.Core.Configuration;

namespace Nop.Services.Configuration
{
    /// <summary>
    /// Setting service interface
    /// </summary>
    public partial interface ISettingService
    {
        /// <summary>
        /// Load settings; a value missing for the store is taken from the shared (store 0) value
        /// </summary>
        T LoadSetting<T>(int storeId = 0) where T : ISettings, new();

        /// <summary>
        /// Load settings
        /// </summary>
        ISettings LoadSetting(Type type, int storeId = 0);

        /// <summary>
        /// Save settings object
        /// </summary>
        void SaveSetting<T>(T settings, int storeId = 0) where T : ISettings, new();

        /// <summary>
        /// Delete all settings of the type
        /// </summary>
        void DeleteSetting<T>() where T : ISettings, new();
    }
}
