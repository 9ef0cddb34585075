// Stand-in for the host (Nop.*): ILocalizationService over the LocaleStringResource table (named apart from the adapter's LocalizationService).
using System;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Logging;
using Nop.Services.Logging;

namespace Nop.Services.Localization
{
    /// <summary>
    /// Provides information about localization
    /// </summary>
    public partial class NopLocalizationService : ILocalizationService
    {
        private readonly IRepository<LocaleStringResource> _lsrRepository;
        private readonly IWorkContext _workContext;
        private readonly ILogger _logger;

        public NopLocalizationService(IRepository<LocaleStringResource> lsrRepository, IWorkContext workContext, ILogger logger)
        {
            _lsrRepository = lsrRepository;
            _workContext = workContext;
            _logger = logger;
        }

        public virtual string GetResource(string resourceKey)
        {
            return GetResource(resourceKey, _workContext.WorkingLanguage.Id);
        }

        public virtual string GetResource(string resourceKey, int languageId, bool logIfNotFound = true)
        {
            if (string.IsNullOrEmpty(resourceKey))
                return string.Empty;

            var resource = GetLocaleStringResourceByName(resourceKey, languageId, false);
            if (resource != null)
                return resource.ResourceValue;

            if (logIfNotFound)
                _logger.InsertLog(LogLevel.Warning, $"Resource string ({resourceKey}) is not found. Language ID = {languageId}");

            return resourceKey;
        }

        public virtual IList<LocaleStringResource> GetAllResources(int languageId)
        {
            return _lsrRepository.Table.Where(l => l.LanguageId == languageId).OrderBy(l => l.ResourceName).ToList();
        }

        public virtual LocaleStringResource GetLocaleStringResourceByName(string resourceName, int languageId, bool logIfNotFound = true)
        {
            var key = resourceName?.Trim().ToLowerInvariant();
            var resource = _lsrRepository.Table.Where(l => l.LanguageId == languageId && l.ResourceName.ToLower() == key)
                .OrderBy(l => l.Id).FirstOrDefault();

            if (resource == null && logIfNotFound)
                _logger.InsertLog(LogLevel.Warning, $"Resource string ({resourceName}) not found. Language ID = {languageId}");

            return resource;
        }

        public virtual void InsertLocaleStringResource(LocaleStringResource localeStringResource)
        {
            if (localeStringResource == null)
                throw new ArgumentNullException(nameof(localeStringResource));

            _lsrRepository.Insert(localeStringResource);
        }

        public virtual void UpdateLocaleStringResource(LocaleStringResource localeStringResource)
        {
            if (localeStringResource == null)
                throw new ArgumentNullException(nameof(localeStringResource));

            _lsrRepository.Update(localeStringResource);
        }

        public virtual void DeleteLocaleStringResource(LocaleStringResource localeStringResource)
        {
            if (localeStringResource == null)
                throw new ArgumentNullException(nameof(localeStringResource));

            _lsrRepository.Delete(localeStringResource);
        }
    }
}
