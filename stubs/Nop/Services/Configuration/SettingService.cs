// Stand-in for the host (Nop.*): ISettingService over the Setting table; one row per property, key "type.property" in lower case.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Nop.Core.Configuration;
using Nop.Core.Data;
using Nop.Core.Domain.Configuration;

namespace Nop.Services.Configuration
{
    /// <summary>
    /// Setting manager
    /// </summary>
    public partial class SettingService : ISettingService
    {
        private readonly IRepository<Setting> _settingRepository;

        public SettingService(IRepository<Setting> settingRepository)
        {
            _settingRepository = settingRepository;
        }

        protected virtual string GetKey(Type type, PropertyInfo property)
        {
            return (type.Name + "." + property.Name).Trim().ToLowerInvariant();
        }

        protected virtual PropertyInfo[] GetSettingProperties(Type type)
        {
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string))).ToArray();
        }

        protected virtual Setting GetSetting(string key, int storeId)
        {
            return _settingRepository.Table.FirstOrDefault(s => s.Name == key && s.StoreId == storeId);
        }

        public virtual T LoadSetting<T>(int storeId = 0) where T : ISettings, new()
        {
            return (T)LoadSetting(typeof(T), storeId);
        }

        public virtual ISettings LoadSetting(Type type, int storeId = 0)
        {
            var settings = Activator.CreateInstance(type);
            foreach (var property in GetSettingProperties(type))
            {
                var key = GetKey(type, property);
                var setting = GetSetting(key, storeId) ?? (storeId > 0 ? GetSetting(key, 0) : null);
                if (setting?.Value == null)
                    continue;

                var converter = TypeDescriptor.GetConverter(property.PropertyType);
                if (!converter.IsValid(setting.Value))
                    continue;

                property.SetValue(settings, converter.ConvertFromInvariantString(setting.Value), null);
            }

            return (ISettings)settings;
        }

        public virtual void SaveSetting<T>(T settings, int storeId = 0) where T : ISettings, new()
        {
            foreach (var property in GetSettingProperties(typeof(T)))
            {
                var key = GetKey(typeof(T), property);
                var value = property.GetValue(settings, null);
                var valueStr = value == null ? string.Empty : TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value);

                var setting = GetSetting(key, storeId);
                if (setting == null)
                {
                    _settingRepository.Insert(new Setting { Name = key, Value = valueStr, StoreId = storeId });
                }
                else
                {
                    setting.Value = valueStr;
                    _settingRepository.Update(setting);
                }
            }
        }

        public virtual void DeleteSetting<T>() where T : ISettings, new()
        {
            var keys = GetSettingProperties(typeof(T)).Select(p => GetKey(typeof(T), p)).ToList();
            var settings = _settingRepository.Table.Where(s => keys.Contains(s.Name)).ToList();
            _settingRepository.Delete(settings);
        }
    }
}
