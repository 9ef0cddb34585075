/*
 * Keeps one CachedSettings object in a static field, so every CacheService instance shares it. The
 * first read loads CoreSettings through the setting service and then creates and stores a new
 * CachedSettings. Later reads return the stored object until the setter replaces it.
 */
using QuaroRo.Nop.Core.Domains;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using Nop.Services.Configuration;

namespace QuaroRo.Nop.Core.Services
{
    public class CacheService : ICacheService
    {
        private readonly ISettingService _settingService;
        private static CachedSettings _cachedSettings;

        public CacheService(ISettingService settingService)
        {
            _settingService = settingService;
        }

        public CachedSettings CachedSettings
        {
            get
            {
                if (_cachedSettings != null)
                    return _cachedSettings;

                // This only runs while nothing is cached; once an object is stored, even one
                // assigned through the setter, the setting service is not called again.
                _settingService.LoadSetting<CoreSettings>();

                return _cachedSettings = new CachedSettings();
            }
            set => _cachedSettings = value;
        }
    }
}
