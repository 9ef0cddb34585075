// Stand-in for the host program: the data the database is seeded with on first start.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Stores;
using Nop.Services.Configuration;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Web
{
    /// <summary>
    /// Seeds a new database: two languages, one store, the administrator, countries with states, currencies,
    /// weights, a category with a manufacturer's products, and the host settings
    /// </summary>
    public static class InstallationService
    {
        /// <summary>
        /// The host's own resources: name, English value, German value
        /// </summary>
        private static readonly string[][] _resources =
        {
            new[] { "Admin.AccessDenied.Title", "Access denied", "Zugriff verweigert" },
            new[] { "Admin.AccessDenied.Description", "You do not have permission to perform the selected operation.", "Sie haben keine Berechtigung, den ausgewählten Vorgang auszuführen." },
            new[] { "Admin.Configuration", "Configuration", "Konfiguration" },
            new[] { "Admin.Configuration.Plugins", "Local plugins", "Lokale Plugins" },
            new[] { "Admin.Configuration.Plugins.Install", "Install", "Installieren" },
            new[] { "Admin.Configuration.Plugins.Uninstall", "Uninstall", "Deinstallieren" },
            new[] { "Admin.Configuration.Plugins.Configure", "Configure", "Konfigurieren" },
            new[] { "Admin.Configuration.Plugins.Installed", "The plugin has been installed", "Das Plugin wurde installiert" },
            new[] { "Admin.Configuration.Plugins.Uninstalled", "The plugin has been uninstalled", "Das Plugin wurde deinstalliert" },
            new[] { "Admin.Shipping.Estimate", "Shipping estimate", "Versandkostenschätzung" },
            new[] { "Admin.Shipping.Estimate.Calculate", "Estimate shipping", "Versandkosten schätzen" },
            new[] { "Admin.Common.Language", "Language", "Sprache" },
            new[] { "Admin.Common.Cancel", "Cancel", "Abbrechen" },
            new[] { "Admin.Common.Delete", "Delete", "Löschen" },
            new[] { "Admin.Common.Edit", "Edit", "Bearbeiten" },
            new[] { "Admin.Common.Save", "Save", "Speichern" },
            new[] { "Admin.Common.Update", "Update", "Aktualisieren" },
            new[] { "Admin.Common.DataSuccessfullyUpdated", "The data has been updated successfully.", "Die Daten wurden erfolgreich aktualisiert." },
            new[] { "Admin.Catalog.DeliveryDates.Updated", "The delivery date has been updated successfully.", "Das Lieferdatum wurde erfolgreich aktualisiert." }
        };

        public static void InstallData(IServiceProvider serviceProvider)
        {
            T Repository<T>() => serviceProvider.GetRequiredService<T>();

            var english = new Language { Name = "English", LanguageCulture = "en-US", UniqueSeoCode = "en", Published = true, DisplayOrder = 1 };
            var german = new Language { Name = "Deutsch", LanguageCulture = "de-DE", UniqueSeoCode = "de", Published = true, DisplayOrder = 2 };
            Repository<IRepository<Language>>().Insert(new[] { english, german });

            var resources = new List<LocaleStringResource>();
            foreach (var resource in _resources)
            {
                resources.Add(new LocaleStringResource { LanguageId = english.Id, ResourceName = resource[0], ResourceValue = resource[1] });
                resources.Add(new LocaleStringResource { LanguageId = german.Id, ResourceName = resource[0], ResourceValue = resource[2] });
            }
            Repository<IRepository<LocaleStringResource>>().Insert(resources);

            Repository<IRepository<Store>>().Insert(new Store { Name = "Demo store", Url = "http://127.0.0.1:5000/", DisplayOrder = 1 });

            var administrators = new CustomerRole { Name = "Administrators", SystemName = SystemCustomerRoleNames.Administrators, Active = true, IsSystemRole = true };
            var registered = new CustomerRole { Name = "Registered", SystemName = SystemCustomerRoleNames.Registered, Active = true, IsSystemRole = true };
            Repository<IRepository<CustomerRole>>().Insert(new[] { administrators, registered });

            // This stub saves no password record for the administrator, unlike nopCommerce's
            // installer, which stores the password entered during installation.
            var admin = new Customer { CustomerGuid = Guid.NewGuid(), Username = "admin", Email = "admin@example.com", Active = true, CreatedOnUtc = DateTime.UtcNow };
            Repository<IRepository<Customer>>().Insert(admin);
            Repository<IRepository<CustomerCustomerRoleMapping>>().Insert(new[]
            {
                new CustomerCustomerRoleMapping { CustomerId = admin.Id, CustomerRoleId = administrators.Id },
                new CustomerCustomerRoleMapping { CustomerId = admin.Id, CustomerRoleId = registered.Id }
            });

            var accessAdminPanel = new PermissionRecord { Name = "Access admin area", SystemName = AuthorizeAdminAttribute.AccessAdminPanel, Category = "Standard" };
            Repository<IRepository<PermissionRecord>>().Insert(accessAdminPanel);
            Repository<IRepository<PermissionRecordCustomerRoleMapping>>().Insert(
                new PermissionRecordCustomerRoleMapping { PermissionRecordId = accessAdminPanel.Id, CustomerRoleId = administrators.Id });

            var countries = Repository<IRepository<Country>>();
            var states = Repository<IRepository<StateProvince>>();
            InstallCountry(countries, states, "United States", "US", "USA", 840, 1, ("New York", "NY"), ("California", "CA"), ("Texas", "TX"));
            InstallCountry(countries, states, "Germany", "DE", "DEU", 276, 2, ("Bayern", "BY"), ("Berlin", "BE"), ("Hessen", "HE"));
            InstallCountry(countries, states, "Canada", "CA", "CAN", 124, 3, ("Ontario", "ON"), ("Quebec", "QC"), ("British Columbia", "BC"));

            var dollar = new Currency { Name = "US Dollar", CurrencyCode = "USD", Rate = 1, Published = true, DisplayOrder = 1 };
            var euro = new Currency { Name = "Euro", CurrencyCode = "EUR", Rate = 0.92M, Published = true, DisplayOrder = 2 };
            Repository<IRepository<Currency>>().Insert(new[] { dollar, euro });

            var kilogram = new MeasureWeight { Name = "kg(s)", SystemKeyword = "kg", Ratio = 1M, DisplayOrder = 1 };
            Repository<IRepository<MeasureWeight>>().Insert(new[]
            {
                kilogram,
                new MeasureWeight { Name = "lb(s)", SystemKeyword = "lb", Ratio = 2.20462262M, DisplayOrder = 2 },
                new MeasureWeight { Name = "gram(s)", SystemKeyword = "grams", Ratio = 1000M, DisplayOrder = 3 }
            });

            var books = new Category { Name = "Books", Published = true, DisplayOrder = 1 };
            Repository<IRepository<Category>>().Insert(books);
            var publisher = new Manufacturer { Name = "Acme Publishing", Published = true, DisplayOrder = 1 };
            Repository<IRepository<Manufacturer>>().Insert(publisher);

            var products = new[]
            {
                new Product { Name = "Atlas of the World", Sku = "BK-ATLAS", Price = 45M, Weight = 2.1M, IsShipEnabled = true, Published = true },
                new Product { Name = "Cooking at Home", Sku = "BK-COOK", Price = 24.5M, Weight = 0.9M, IsShipEnabled = true, Published = true },
                new Product { Name = "Pocket Dictionary", Sku = "BK-DICT", Price = 9.99M, Weight = 0.3M, IsShipEnabled = true, IsFreeShipping = true, Published = true }
            };
            Repository<IRepository<Product>>().Insert(products);
            foreach (var product in products)
            {
                Repository<IRepository<ProductCategory>>().Insert(new ProductCategory { ProductId = product.Id, CategoryId = books.Id });
                Repository<IRepository<ProductManufacturer>>().Insert(new ProductManufacturer { ProductId = product.Id, ManufacturerId = publisher.Id });
            }

            var settingService = serviceProvider.GetRequiredService<ISettingService>();
            settingService.SaveSetting(new LocalizationSettings { DefaultAdminLanguageId = english.Id });
            settingService.SaveSetting(new CurrencySettings { PrimaryStoreCurrencyId = dollar.Id });
            settingService.SaveSetting(new MeasureSettings { BaseWeightId = kilogram.Id });
            settingService.SaveSetting(new CatalogSettings { IgnoreStoreLimitations = false });
            settingService.SaveSetting(new AdminAreaSettings { DefaultGridPageSize = 15, GridPageSizes = "10, 15, 20, 50, 100" });
        }

        private static void InstallCountry(IRepository<Country> countries, IRepository<StateProvince> states, string name,
            string twoLetterIsoCode, string threeLetterIsoCode, int numericIsoCode, int displayOrder, params (string Name, string Abbreviation)[] stateProvinces)
        {
            var country = new Country
            {
                Name = name,
                TwoLetterIsoCode = twoLetterIsoCode,
                ThreeLetterIsoCode = threeLetterIsoCode,
                NumericIsoCode = numericIsoCode,
                AllowsShipping = true,
                Published = true,
                DisplayOrder = displayOrder
            };
            countries.Insert(country);

            for (var i = 0; i < stateProvinces.Length; i++)
                states.Insert(new StateProvince { CountryId = country.Id, Name = stateProvinces[i].Name, Abbreviation = stateProvinces[i].Abbreviation, Published = true, DisplayOrder = i + 1 });
        }
    }
}
