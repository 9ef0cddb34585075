// Stand-in for the host (Nop.*): IWorkContext whose customer is the seeded administrator (sign-in is not rebuilt); the working language is kept on the customer.
using System.Linq;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Services.Configuration;
using Nop.Services.Localization;

namespace Nop.Web.Framework
{
    /// <summary>
    /// Represents work context for web application
    /// </summary>
    public partial class WebWorkContext : IWorkContext
    {
        private readonly IRepository<Customer> _customerRepository;
        private readonly ILanguageService _languageService;
        private readonly ISettingService _settingService;

        private Customer _cachedCustomer;
        private Language _cachedLanguage;

        public WebWorkContext(IRepository<Customer> customerRepository, ILanguageService languageService, ISettingService settingService)
        {
            _customerRepository = customerRepository;
            _languageService = languageService;
            _settingService = settingService;
        }

        /// <summary>
        /// Gets the current customer: the first active administrator
        /// </summary>
        public virtual Customer CurrentCustomer
        {
            get
            {
                if (_cachedCustomer != null)
                    return _cachedCustomer;

                _cachedCustomer = _customerRepository.Table.OrderBy(customer => customer.Id).FirstOrDefault(customer => customer.Active
                    && customer.CustomerCustomerRoleMappings.Any(mapping => mapping.CustomerRole.SystemName == SystemCustomerRoleNames.Administrators));

                return _cachedCustomer;
            }
        }

        /// <summary>
        /// Gets or sets the working language: the customer's choice, else the default admin language, else the first published one
        /// </summary>
        public virtual Language WorkingLanguage
        {
            get
            {
                if (_cachedLanguage != null)
                    return _cachedLanguage;

                var languages = _languageService.GetAllLanguages();
                var languageId = CurrentCustomer?.LanguageId ?? _settingService.LoadSetting<LocalizationSettings>().DefaultAdminLanguageId;

                _cachedLanguage = languages.FirstOrDefault(language => language.Id == languageId) ?? languages.FirstOrDefault();
                return _cachedLanguage;
            }
            set
            {
                var customer = CurrentCustomer;
                if (customer != null)
                {
                    customer.LanguageId = value?.Id;
                    _customerRepository.Update(customer);
                }

                _cachedLanguage = null;
            }
        }
    }
}
