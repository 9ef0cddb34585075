/*
 * Service layer over a zonable shipping repository, covering shipping providers, delivery dates,
 * zones, zone regions, weight brackets and zone-weight prices, and a delivery-option calculator
 * built on top of them. Every public method turns exceptions into OperationResult values instead
 * of letting them reach the caller. Write methods share one pattern: validate the input, call the
 * repository, and return failure only if that call throws. Any side effects after that point, such
 * as store limits and customer activity entries, are only logged when they fail.
 * GetDeliveryOptions reads the same data back: active providers for the current store, the
 * smallest weight bracket covering the order, the best-priority matching region per provider, that
 * zone's price, and the zone's minimum-subtotal, free-threshold and surcharge rules.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.Core;
using Stl.Extensions;
using QuaroRo.Plugins.ZonableShipping.Models;
using QuaroRo.Plugins.ZonableShipping.Installation;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Exceptions;
using Embedded;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    /// <summary>
    /// Each public operation maps UnlicensedProductRestrictionException (where it is caught
    /// separately) to a not-licensed result and every other exception to a plain failed result.
    /// Mutations that succeed in the repository always return success, even when store-limit or
    /// activity logging afterwards throws.
    /// </summary>
    public class ZonableShippingService : BaseService, IZonableShippingService
    {
        /// <summary>
        /// Set once in the constructor: either the injected repository or that repository wrapped
        /// in a ZonableShippingRepository, depending on IsLicensed at construction time.
        /// </summary>
        private readonly IZonableShippingRepository _repository;
        /// <summary>
        /// Receives one activity entry after each successful write, tagged with the current user
        /// and the affected identities; its failures are logged and never change the returned
        /// result.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Queried only by CountryIsInCommaSeparatedString, to list the provinces of a country.
        /// </summary>
        private readonly IRegionService _regionProvider;
        /// <summary>
        /// Used in two directions: SaveLimits writes a provider's store restrictions after add,
        /// update and delete, and LoadStoresAvailableTo fills Licenses on every provider read.
        /// </summary>
        private readonly IStoreService _storeService;
        /// <summary>
        /// Supplies CurrentUser for activity entries and StoreId for filtering providers in
        /// GetDeliveryOptions.
        /// </summary>
        private readonly Core.Models.ICurrentContext _currentContext;
        private readonly ILicenseService _licenseService;

        /// <summary>
        /// Created in the constructor rather than injected; GetDeliveryOptions calls SearchRegion
        /// on it to pick the regions that match a delivery request.
        /// </summary>
        private readonly IRegionFilteringService _regionFilteringService;

        /// <summary>
        /// Used as the format argument of the not-licensed log message in the add operations and in
        /// GetZoneRegion.
        /// </summary>
        private readonly string _tableName = "ZonableShipping";

        /// <summary>
        /// All dependencies except the repository are stored as given; the repository choice is
        /// made at the end, after the base constructor has already run.
        /// </summary>
        public ZonableShippingService(IPlugin plugin, ILocalizationService localizationService, IZonableShippingRepository repository
            , ICustomerActivityService customerActivityService, ILogger logger, IRegionService regionProvider, IStoreService storeService
            , Core.Models.ICurrentContext currentContext, ILicenseService licenseService)
            : base(logger, plugin, localizationService)
        {
            _customerActivityService = customerActivityService;
            _regionProvider = regionProvider;
            _storeService = storeService;
            _currentContext = currentContext;
            _licenseService = licenseService;
            // A new filtering instance per service instance; it is stateless as far as this class
            // uses it, being called only through SearchRegion.
            _regionFilteringService = new RegionFilteringService();

            // Because _repository is readonly, the licensed or wrapped repository chosen here
            // stays fixed for the life of this instance, even if licensing changes later.
            if (this.IsLicensed)
                _repository = repository;
            else
                _repository = new ZonableShippingRepository(repository);
        }

        #region Providers


        /// <summary>
        /// The only input check is on Name; there is no null check before it, so a null argument
        /// throws from the Name access, outside any try block, straight to the caller.
        /// </summary>
        public OperationResult AddShippingProvider(ShippingProvider shippingProvider)
        {
            if (shippingProvider.Name.IsWhiteSpace())
            {
                Logger.Error("Cannot add shipping provider because the Store list is null.");
                return this.OperationFailed();
            }

            // The repository add comes first. If it throws, the method returns before any store
            // limits are saved or activity is logged, so a failed add leaves no side effects from
            // this method.
            try
            {
                Logger.Verbose("Trying to add license to shipping provider.");
                _repository.AddShippingProvider(shippingProvider);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            // Store limits are saved only when Stores() is non-null and has at least one entry. A
            // provider added without stores skips SaveLimits entirely, whereas
            // UpdateShippingProvider always calls it.
            if (shippingProvider.Stores() != null)
            {
                if (shippingProvider.Stores().Any())
                {
                    try
                    {
                        Logger.Verbose("Trying to save shipping provider limits.");
                        _storeService.SaveLimits(shippingProvider);
                    }
                    catch (Exception e)
                    {
                        // A failed limit save is logged but not returned, so the caller sees
                        // success while the provider may lack its store restrictions.
                        Logger.Error("Unknown exception occured.", e);
                    }
                }
            }

            try
            {
                // The activity entry uses shippingProvider.Identity() read after the repository
                // add, together with the current user from the shared context.
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageProviderAdd, _currentContext.CurrentUser, shippingProvider.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Runs three independent steps: repository delete, clearing store limits, and activity
        /// logging. Only the first one can make the method fail.
        /// </summary>
        public OperationResult DeleteShippingProvider(Identity shippingProviderId)
        {
            // A null id is only logged, not rejected. Execution continues, and the repository call
            // decides what happens; DeleteDeliveryDate, by contrast, returns failure on a null id.
            if (shippingProviderId.IsNull())
                Logger.Error("Delete shipping provider called with an empty shippingProviderId string.");

            try
            {
                Logger.Verbose(string.Format("Deleting shipping provider {0}", shippingProviderId));
                _repository.DeleteShippingProvider(shippingProviderId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Attempting to delete licenses on shipping provider.");
                // SaveLimits is given a newly constructed provider whose only field set here is
                // the id. The limits saved for that id therefore follow whatever store list a
                // fresh ShippingProvider holds.
                var provider = new ShippingProvider();
                provider.SetId(shippingProviderId);
                _storeService.SaveLimits(provider);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            try
            {
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageProviderDelete, _currentContext.CurrentUser, shippingProviderId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Reads the provider and then replaces its Licenses with the stores the store service
        /// reports as available to it, so every read reflects the store service at call time.
        /// </summary>
        public OperationContentResult<ShippingProvider> GetShippingProvider(Identity shippingProviderId)
        {
            try
            {
                Logger.Verbose(string.Format("Getting shipping provider, {0}", shippingProviderId));
                var provider = _repository.GetShippingProvider(shippingProviderId);
                Logger.Verbose("Pulling out license info");
                // Runs inside the same try block as the repository read, so a failing store lookup
                // turns the whole read into a failed result rather than returning a provider
                // without licenses.
                provider.Licenses(_storeService.LoadStoresAvailableTo(provider).ToList());

                return this.SuccessfulOperationContentResult(provider);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(CoreStringResources.ProductIsNotLicensedVisitUs, e);
                return this.OperationFailedBecauseNotLicensed<ShippingProvider>();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<ShippingProvider>();
            }
        }

        /// <summary>
        /// Unlike GetShippingProvider, this method has no separate not-licensed branch; any
        /// exception, including a licensing one, yields a plain failed content result.
        /// </summary>
        public OperationContentResult<List<ShippingProvider>> GetShippingProviders()
        {
            try
            {
                Logger.Verbose("Getting all shipping provider.");
                var providers = _repository.GetShippingProviders();

                Logger.Verbose("Pulling out license info for each provider"); 
                // Makes one store-service call per provider; a single throwing call fails the
                // whole list.
                foreach (var provider in providers)
                {
                    provider.Licenses(_storeService.LoadStoresAvailableTo(provider).ToList());
                }

                return this.SuccessfulOperationContentResult(providers);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<ShippingProvider>>();
            }
        }

        /// <summary>
        /// Same shape as GetShippingProviders but backed by the active-only repository query.
        /// GetDeliveryOptions calls this method, so delivery options only ever consider active
        /// providers with their Licenses filled in.
        /// </summary>
        public OperationContentResult<List<ShippingProvider>> GetActiveShippingProviders()
        {
            try
            {
                Logger.Verbose("Getting active shipping provider.");
                var providers = _repository.GetActiveShippingProviders();

                Logger.Verbose("Pulling out license info for each provider");
                foreach (var provider in providers)
                {
                    provider.Licenses(_storeService.LoadStoresAvailableTo(provider).ToList());
                }

                return this.SuccessfulOperationContentResult(providers);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<ShippingProvider>>();
            }
        }

        /// <summary>
        /// Rejects null first; the name is not checked here, unlike AddShippingProvider.
        /// </summary>
        public OperationResult UpdateShippingProvider(ShippingProvider shippingProvider)
        {
            if (shippingProvider == null)
            {
                Logger.Error("Update shipping provider called with a null shippingProvider object.");
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose(string.Format("Attempting to update shipping provider, {0}", shippingProvider.Identity()));
                _repository.UpdateShippingProvider(shippingProvider);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Attempting to save shipping provider license.");
                // Called unconditionally, even with a null or empty store list, so an update also
                // rewrites the provider's store limits. A failure here is logged only.
                _storeService.SaveLimits(shippingProvider);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            try
            {
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageProviderUpdate, _currentContext.CurrentUser, shippingProvider.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        #endregion


        #region Delivery Dates

        /// <summary>
        /// Two guards apply before the repository: a null object fails with no message, and a blank
        /// name fails with the name-required message that callers can show.
        /// </summary>
        public OperationResult AddDeliveryDate(DeliveryDates deliveryDates)
        {
            if (deliveryDates == null)
            {
                Logger.Error("Add delivery date called with a null deliveryDates object.");
                return this.OperationFailed();
            }

            if (deliveryDates.Name.IsWhiteSpace())
            {
                Logger.Error("Delivery dates name cannot have an empty name");
                return this.OperationFailed(ZonableStringResources.ErrorMessageNameRequired);
            }

            try
            {
                Logger.Verbose("Trying to add licnese to this object. " + deliveryDates.Name);
                // UnlicensedProductRestrictionException is checked before the general catch, so a
                // licensing refusal on add returns the not-licensed result rather than a generic
                // failure.
                _repository.AddDeliveryDate(deliveryDates);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }


            try
            {
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageDeliveryDatesAdd, _currentContext.CurrentUser, deliveryDates.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// A null id fails immediately with no repository call. The check and its log use Verbose,
        /// not Error.
        /// </summary>
        public OperationResult DeleteDeliveryDate(Identity deliveryDatesId)
        {
            if (deliveryDatesId.IsNull())
            {
                Logger.Verbose("Delete delivery date cannot be called with an empty deliveryDatesId string.");
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Deleting Delivery dats object.");
                // If the delete throws, the method returns failure before writing any activity.
                _repository.DeleteDeliveryDate(deliveryDatesId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }
            try
            {
                Logger.Verbose("Logging delivery dates delete activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageDeliveryDatesDelete, _currentContext.CurrentUser, deliveryDatesId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Uses the same two guards as AddDeliveryDate, but the repository update has no
        /// not-licensed branch; all exceptions give a generic failure.
        /// </summary>
        public OperationResult UpdateDeliveryDate(DeliveryDates deliveryDates)
        {
            if (deliveryDates == null)
            {
                Logger.Error("Update deliveryDates called with null deliveryDates object.");
                return this.OperationFailed();
            }

            if (deliveryDates.Name.IsWhiteSpace())
            {
                Logger.Verbose("Delivery dates name cannot have an empty name");
                return this.OperationFailed(ZonableStringResources.ErrorMessageNameRequired);
            }

            try
            {
                Logger.Verbose("Attempting to update deliveryDates.");
                _repository.UpdateDeliveryDate(deliveryDates);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging delivery dates update activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageDeliveryDatesUpdate, _currentContext.CurrentUser, deliveryDates.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// The only delivery-date read that reports licensing separately; GetDeliveryDates folds
        /// every exception into one generic failure.
        /// </summary>
        public OperationContentResult<DeliveryDates> GetDeliveryDate(Identity id)
        {
            try
            {
                Logger.Verbose(string.Format("Getting delivert dates object, {0}", id));
                return this.SuccessfulOperationContentResult(_repository.GetDeliveryDate(id));
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(CoreStringResources.ProductIsNotLicensedVisitUs, e);
                return this.OperationFailedBecauseNotLicensed<DeliveryDates>();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<DeliveryDates>();
            }
        }

        public OperationContentResult<List<DeliveryDates>> GetDeliveryDates()
        {
            try
            {
                Logger.Verbose("Getting all delivery dates");
                return this.SuccessfulOperationContentResult(_repository.GetDeliveryDates());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<DeliveryDates>>();
            }
        }

        #endregion

        #region Zone

        /// <summary>
        /// Rejects a null zone or a blank name with no message, then normalises the three money
        /// fields before saving.
        /// </summary>
        public OperationResult AddZone(Zone zone)
        {
            if (zone == null)
            {
                Logger.Error("Add zone called with null zone object.");
                return this.OperationFailed();
            }

            if (zone.Name.IsWhiteSpace())
            {
                Logger.Error("Zone name cannot be empty.");
                return this.OperationFailed();
            }

            // Price, Others and Free each pass through 0m.Validate before saving.
            // GetDeliveryOptions later reads Price as a minimum subtotal, Free as a free-shipping
            // threshold and Others as a percentage surcharge on the subtotal.
            zone.Price(0m.Validate(zone.Price()));
            zone.Others(0m.Validate(zone.Others()));
            zone.Free(0m.Validate(zone.Free()));

            try
            {
                Logger.Verbose("Attempting to add license to zone.");
                _repository.AddZone(zone);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging zone add activity.");
                // The activity entry carries both the zone's provider and the zone id, so it can
                // be traced per provider.
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneAdded, _currentContext.CurrentUser, zone.Provider(), zone.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Uses the same null, name and money-field handling as AddZone, so a zone written either
        /// way has its three amounts normalised the same way.
        /// </summary>
        public OperationResult UpdateZone(Zone zone)
        {
            if (zone == null)
            {
                Logger.Error("Update zone called with null zone object.");
                return this.OperationFailed();
            }

            if (zone.Name.IsWhiteSpace())
            {
                Logger.Error("Zone name cannot be empty.");
                return this.OperationFailed();
            }

            zone.Price(0m.Validate(zone.Price()));
            zone.Others(0m.Validate(zone.Others()));
            zone.Free(0m.Validate(zone.Free()));

            try
            {
                Logger.Verbose("Attempting to update zone.");
                _repository.UpdateZone(zone);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging zone update activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneUpdated, _currentContext.CurrentUser, zone.Provider(), zone.Identity());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Has no input check: a null or unknown id reaches the repository, and only an exception
        /// from it produces failure.
        /// </summary>
        public OperationResult DeleteZone(Identity zoneId)
        {
            Zone zone = null;
            try
            {
                Logger.Verbose("Attempting to delete zone.");
                // The zone is read before it is deleted so its provider id is still known for the
                // activity entry. If GetZone returns null, zone?.Provider() passes null instead of
                // throwing.
                zone = _repository.GetZone(zoneId);
                _repository.DeleteZone(zoneId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Deleting zone.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneDeleted, _currentContext.CurrentUser, zone?.Provider(), zoneId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Returns whatever the repository gives, including null, as a successful result; only
        /// exceptions produce failure.
        /// </summary>
        public OperationContentResult<Zone> GetZone(Identity id)
        {
            try
            {
                var resultZone = _repository.GetZone(id);
                return this.SuccessfulOperationContentResult(resultZone);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(CoreStringResources.ProductIsNotLicensedVisitUs, e);
                return this.OperationFailedBecauseNotLicensed<Zone>();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured. Trying to get a zone with id, {0}", id), e);
                return this.OperationContentFailed<Zone>();
            }
        }

        /// <summary>
        /// Lists the zones belonging to one shipping provider; any exception gives a generic
        /// failure with the provider id in the log.
        /// </summary>
        public OperationContentResult<List<Zone>> GetZones(Identity shippingProviderId)
        {
            try
            {
                var resultZones = _repository.GetZones(shippingProviderId);
                return this.SuccessfulOperationContentResult(resultZones);
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured. Trying to get zones by provider for shpping provider, {0}", shippingProviderId), e);
                return this.OperationContentFailed<List<Zone>>();
            }
        }

        #endregion

        #region Zone Regions


        /// <summary>
        /// Lists all zone regions under one shipping provider, across its zones; exceptions give a
        /// generic failure.
        /// </summary>
        public OperationContentResult<List<ZoneRegion>> GetZoneRegionsByProvider(Identity providerId)
        {
            try
            {
                Logger.Verbose("Get zone regions by shipping provider.");
                var resultZoneRegion = _repository.GetZoneRegionsByProvider(providerId);
                return this.SuccessfulOperationContentResult(resultZoneRegion);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured. Trying to get zone regions by shipping provider.", e);
                return this.OperationContentFailed<List<ZoneRegion>>();
            }
        }

        /// <summary>
        /// Feeds GetDeliveryOptions, which loads every region for the request's country through
        /// this method and stops with failure if it fails.
        /// </summary>
        public OperationContentResult<List<ZoneRegion>> GetZoneRegionsByCountry(Identity countryId)
        {
            try
            {
                Logger.Verbose("Getting zone regions by country.");
                var resultZoneRegion = _repository.GetZoneRegionsByCountry(countryId);
                return this.SuccessfulOperationContentResult(resultZoneRegion);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured. Tryying to get zone regions by country.", e);
                return this.OperationContentFailed<List<ZoneRegion>>();
            }
        }

        /// <summary>
        /// Lists the regions of a single zone, as opposed to the provider-wide and country-wide
        /// queries above.
        /// </summary>
        public OperationContentResult<List<ZoneRegion>> GetZoneRegions(Identity zoneId)
        {
            try
            {
                Logger.Verbose("Getting zone regions by zoneId.");
                var resultZoneRegion = _repository.GetZoneRegions(zoneId);
                return this.SuccessfulOperationContentResult(resultZoneRegion);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<ZoneRegion>>();
            }
        }


        /// <summary>
        /// Order matters: the provider is resolved from the zone, then existing regions are loaded,
        /// then the zip rule is validated, then duplicates are checked, and only then is the region
        /// inserted.
        /// </summary>
        public OperationResult AddZoneRegion(ZoneRegion zoneCountry)
        {
            if (zoneCountry == null)
            {
                Logger.Error("Add zone region called with null zoneCountry object.");
                return this.OperationFailed();
            }

            try
            {
                // The stored provider always comes from the zone. Any provider already set on
                // zoneCountry is overwritten, and a null zone makes zone.Provider() throw, which
                // the general catch turns into a failed result.
                var zone = _repository.GetZone(zoneCountry.Zone());
                zoneCountry.Provider(zone.Provider());
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(CoreStringResources.ProductIsNotLicensedVisitUs, e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            // These two flags select which of the three duplicate rules below applies: plain
            // country, province-restricted, or zip-list.
            bool zoneCountryIsRegionalRestriction = !zoneCountry.RegionRestrictions().IsNull();

            // True whenever Countries() holds non-whitespace text. That same text is the string
            // IsZipCodeRule validates below, so this flag marks entries carrying a zip list.
            bool zoneCountryIsAllCountries = !zoneCountry.Countries().IsWhiteSpace();

            List<ZoneRegion> countriesIncludedInZone = null;

            try
            {

                Logger.Verbose("Pulling all zone regions for zone.");
                // Loads the existing regions for the same provider and country, which is the only
                // set the duplicate rules below compare against.
                countriesIncludedInZone = _repository.GetZoneRegionsForProvider(zoneCountry.Provider(), zoneCountry.Country());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            // This runs after the zone and its provider are resolved, so an unknown zone fails
            // before any zip code check.
            if (!IsZipCodeRule(zoneCountry.Countries()))
            {
                return this.OperationFailed(ZonableStringResources.ErrorMessageZipCodeIsNotValid);
            }

            // A null result from the repository is treated as no existing regions, so the
            // duplicate checks below all pass.
            if (countriesIncludedInZone == null)
            {
                countriesIncludedInZone = new List<ZoneRegion>();
            }

            // A plain country entry is refused in two cases. The first is when any zone of this
            // provider already has an unrestricted, zip-free entry for the country. The second is
            // when this same zone has any entry at all for the country. Example: zone A holds
            // country X restricted to a province; adding plain X to zone A fails, while adding it
            // to zone B succeeds unless some plain X already exists.
            if (!zoneCountryIsRegionalRestriction && !zoneCountryIsAllCountries)
            {
                if (countriesIncludedInZone.FirstOrDefault(c => c.Country() == zoneCountry.Country() && c.RegionRestrictions().IsNull() && c.Countries().IsWhiteSpace()) != null 
                    || countriesIncludedInZone.FirstOrDefault(c => c.Country() == zoneCountry.Country() && c.Zone() == zoneCountry.Zone()) != null)
                {
                    return this.OperationFailed(ZonableStringResources.ErrorMessageCombinationNotAllowedCountry);
                }
            }

            // The two clauses together reduce to zoneCountryIsRegionalRestriction alone. The
            // duplicate test compares zone, country and RegionRestrictions with ==, but not the
            // zip text, so two entries that differ only in their zip lists still collide.
            if ((zoneCountryIsRegionalRestriction && !zoneCountryIsAllCountries) || (zoneCountryIsRegionalRestriction && zoneCountryIsAllCountries))
            {
                if (countriesIncludedInZone.FirstOrDefault(c => c.Zone() == zoneCountry.Zone() && c.Country() == zoneCountry.Country() && c.RegionRestrictions() == zoneCountry.RegionRestrictions()) != null)
                {
                    return this.OperationFailed(zoneCountryIsAllCountries ? ZonableStringResources.ErrorMessageCombinationNotAllowedCountryProvinceZip : ZonableStringResources.ErrorMessageCombinationNotAllowedCountryProvince);
                }
            }

            // For a zip-list entry, only an unrestricted plain entry for the same zone and
            // country blocks it.
            if (!zoneCountryIsRegionalRestriction && zoneCountryIsAllCountries)
            {
                // Example: zone A holds plain country X; adding X to zone A with zip list
                // "1000-1999" fails, while the same zip entry on zone B passes this check.
                if (countriesIncludedInZone.FirstOrDefault(c => c.Zone() == zoneCountry.Zone() && c.Country() == zoneCountry.Country() && c.RegionRestrictions().IsNull() && c.Countries().IsWhiteSpace()) != null)
                {
                    return this.OperationFailed(ZonableStringResources.ErrorMessageCombinationNotAllowedCountryZip);
                }
            }

            try
            {
                Logger.Verbose("Attempting to insert zone region.");
                // Reached only after every duplicate rule has passed. A licensing refusal here
                // gets the not-licensed result with the table name in the log.
                _repository.AddZoneRegion(zoneCountry);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging zone region add activity.");
                // Logged with the provider taken from the zone and the zone id, not the new
                // region's own id.
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneRegionAdded, _currentContext.CurrentUser, zoneCountry.Provider(), zoneCountry.Zone());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }


        /// <summary>
        /// Uses the same read-then-delete order as DeleteZone, so the activity entry can name the
        /// region's provider and zone. Null-conditional access keeps a missing region from throwing
        /// there.
        /// </summary>
        public OperationResult DeleteZoneRegion(Identity zoneRegionId)
        {
            ZoneRegion zoneRegion = null;
            try
            {
                Logger.Verbose("Deleting zone region.");
                zoneRegion = _repository.GetZoneRegion(zoneRegionId);
                _repository.DeleteZoneRegion(zoneRegionId);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }
            try
            {
                Logger.Verbose("Logging zone region delete activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneRegionDeleted, _currentContext.CurrentUser, zoneRegion?.Provider(), zoneRegion?.Zone());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Single-region read; a licensing refusal is mapped to the not-licensed result, and the
        /// table name goes into the log message.
        /// </summary>
        public OperationContentResult<ZoneRegion> GetZoneRegion(Identity zoneRegionId)
        {
            try
            {
                Logger.Verbose("Getting zone region.");
                var resultZoneRegion = _repository.GetZoneRegion(zoneRegionId);
                return this.SuccessfulOperationContentResult(resultZoneRegion);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed<ZoneRegion>();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<ZoneRegion>();
            }
        }

        #endregion

        #region Weights

        /// <summary>
        /// Has no null check, so a null weight throws at StartingWeight() before any try block.
        /// Negative starting weights are refused, while zero is accepted.
        /// </summary>
        public OperationResult AddWeights(Weight weight)
        {      

            if (weight.StartingWeight().IsLessThan(0))
            {
                Logger.Verbose(string.Format("Starting weights must be greater than zero. {0}", weight.StartingWeight()));
                return this.OperationFailed(ZonableStringResources.ErrorMessagePositiveWeight);
            }

            try
            {
                Logger.Verbose("Checking if starting weight already exists.");
                // A provider may have only one weight with a given starting value.
                // GetDeliveryOptions treats StartingWeight as the upper bound of a bracket, which
                // is the value looked up here.
                if (_repository.GetWeightByUpperLimit(weight.Provider(), weight.StartingWeight()) != null)
                {
                    Logger.Verbose("A starting weight already exists for this shipping provider");
                    return this.OperationFailed(ZonableStringResources.ErrorMessageWeightIsAdded);
                }
            }
            catch (UnlicensedProductRestrictionException)
            {
                Logger.Verbose("A starting weight already exists for this shipping provider");
                return this.OperationFailed(ZonableStringResources.ErrorMessageWeightIsAdded);
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured trying to save weights. {0}", weight.StartingWeight()), e); 
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose(string.Format("Attempting to save new weight, {0}, provider {1}", weight.StartingWeight(), weight.Provider()));
                // Only reached when no weight of this provider shares the starting value.
                _repository.AddWeight(weight);
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(string.Format(CoreStringResources.ProductIsNotLicensedVisitUs, _tableName), e);
                return this.OperationFailedBecauseNotLicensed();
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }


            try
            {
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageWeightAdded, _currentContext.CurrentUser, weight.Provider(), weight.Identity(), weight.StartingWeight());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Has the same negative-value guard as AddWeights. A duplicate starting value is allowed
        /// only when it belongs to the weight being updated.
        /// </summary>
        public OperationResult UpdateWeights(Weight weight)
        {
            if (weight.StartingWeight().IsLessThan(0))
            {
                Logger.Verbose(string.Format("Starting weights must be greater than zero. {0}", weight.StartingWeight()));
                return this.OperationFailed(ZonableStringResources.ErrorMessagePositiveWeight);
            }

            try
            {
                Logger.Verbose("Checking if starting weight already exists.");
                var existingWeight = _repository.GetWeightByUpperLimit(weight.Provider(), weight.StartingWeight());
                if (existingWeight != null)
                {
                    // Example: weight W1 with start 5 is saved again with start 5; the lookup
                    // finds W1 itself, the ids match, and the update proceeds. Changing W2 to 5
                    // finds W1 instead and is refused.
                    if (existingWeight.Identity().IsNotEqualTo(weight.Identity()))
                    {
                        Logger.Verbose("A starting weights cannot be updated to this value since it already exists");
                        return this.OperationFailed(ZonableStringResources.ErrorMessageWeightIsAdded);
                    }
                }
            }
            catch (UnlicensedProductRestrictionException)
            {
                Logger.Verbose("A starting weights cannot be updated to this value since it already exists");
                return this.OperationFailed(ZonableStringResources.ErrorMessageWeightIsAdded);
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured updating starting weights to {0}", weight.StartingWeight()), e); 
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Attempting to update weight.");
                // Any repository exception gives a generic failure; there is no not-licensed
                // branch on update.
                _repository.UpdateWeight(weight);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging weight update activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageWeightUpdated, _currentContext.CurrentUser, weight.Provider(), weight.Identity(), weight.StartingWeight());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        public OperationResult DeleteWeight(Identity weightId)
        {
            Weight weight = null;
            try
            {
                Logger.Verbose(string.Format("Attempting to delete weight {0}", weightId));
                // Read before delete so the activity can include the provider and the starting
                // weight. A null result is passed on as null values through the null-conditional
                // calls.
                weight = _repository.GetWeight(weightId);
                _repository.DeleteWeight(weightId);
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured trying to delete weight {0}", weightId), e);
                return this.OperationFailed();
            }

            try
            {
                Logger.Verbose("Logging weight delete activity.");
                _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageWeightDeleted, _currentContext.CurrentUser, weight?.Provider(), weightId, weight?.StartingWeight());
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        /// <summary>
        /// Returns the repository's result as success, including null; licensing errors get their
        /// own result.
        /// </summary>
        public OperationContentResult<Weight> GetWeight(Identity weightId)
        {
            try
            {
                Logger.Verbose(string.Format("Trying to get weight {0}", weightId));
                return this.SuccessfulOperationContentResult(_repository.GetWeight(weightId));
            }
            catch (UnlicensedProductRestrictionException e)
            {
                Logger.Error(CoreStringResources.ProductIsNotLicensedVisitUs, e);
                return this.OperationFailedBecauseNotLicensed<Weight>();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Unknown exception occured trying to get weight {0}", weightId), e);
                return this.OperationContentFailed<Weight>();
            }
        }

        /// <summary>
        /// Returns the provider's weights in repository order. GetDeliveryOptions sorts them itself
        /// and does not rely on this method.
        /// </summary>
        public OperationContentResult<List<Weight>> GetWeights(Identity shippingProviderId)
        {
            try
            {
                Logger.Verbose(string.Format("Getting all weights for shipping provider, {0}", shippingProviderId));
                var weights = _repository.GetWeights(shippingProviderId);
                return this.SuccessfulOperationContentResult(weights);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<Weight>>();
            }
        }

        #endregion

        #region Zone Weight Price

        /// <summary>
        /// No input validation is done here; the repository receives the provider, weight and price
        /// list as given and decides how to store them.
        /// </summary>
        public OperationResult UpdateZoneWeightPrices(Identity shippingProviderId, Identity weightId, List<UpdateZonePrice> prices)
        {
            try
            {
                Logger.Verbose("Updating zone weight prices.");
                _repository.UpdateZoneWeightPrice(shippingProviderId, weightId, prices);
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationFailed();
            }

            try
            {
                // One entry per zone whose price is set.
                var weight = _repository.GetWeight(weightId);
                // If GetWeight returns null, the first StartingWeight() call throws, no entries
                // are written, and the method still returns success because the update itself
                // already succeeded.
                foreach (var price in prices)
                {
                    _customerActivityService.InsertActivity(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, ZonableStringResources.CustomerActivityMessageZoneWeightPriceChanged, _currentContext.CurrentUser, shippingProviderId, price.ZoneId, weightId, weight.StartingWeight(), price.Price);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
            }

            return this.OperationSucceed();
        }

        public OperationContentResult<ZoneWeightPrice> GetZoneWeightPrice(Identity zoneWeightPriceId)
        {
            try
            {
                Logger.Verbose(string.Format("Getting zone weight price for Id, {0}", zoneWeightPriceId));
                return this.SuccessfulOperationContentResult(_repository.GetZoneWeightPrice(zoneWeightPriceId));
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured trying to get zone weight price.", e);
                return this.OperationContentFailed<ZoneWeightPrice>();
            }
        }

        public OperationContentResult<List<ZoneWeightPrice>> GetZoneWeightPrices(Identity shippingProviderId)
        {
            try
            {
                Logger.Verbose(string.Format("Getting all zone wieght prices for shpping provider, {0}", shippingProviderId));
                return this.SuccessfulOperationContentResult(_repository.GetZoneWeightPrices(shippingProviderId));
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return this.OperationContentFailed<List<ZoneWeightPrice>>();
            }
        }

        #endregion

        /// <summary>
        /// Builds one delivery option per qualifying provider at most. The steps are: filter active
        /// providers by store, pick each provider's weight bracket, match the country's regions per
        /// provider, keep the best-priority region, and price that region's zone. Any exception
        /// anywhere fails the whole request.
        /// </summary>
        public OperationContentResult<List<DeliveryResponse>> GetDeliveryOptions(DeliveryRequest request)
        {
            try
            {
                List<DeliveryResponse> deliveryOptions = new List<DeliveryResponse>();
                Logger.Verbose(string.Format("Attempting to calculate dynamic pricing from the request, {0}", request.CountryId, request.ProvinceId, request.ZipCode, request.TotalWeight(), request.SubTotal()));
                // Goes through this class's own method, so providers arrive with Licenses filled
                // in and repository exceptions come back as a failed result, checked next.
                var allShippingProviders = this.GetActiveShippingProviders();
                if (allShippingProviders.WasSuccessful() == false)
                {
                    Logger.Verbose("Unable to get the active shipping providers.");
                    return this.OperationContentFailed<List<DeliveryResponse>>();
                }

                // No active providers is treated as a failure, whereas providers that exist but
                // match nothing give an empty successful list at the end.
                if(allShippingProviders.Content.Count == 0)
                {
                    Logger.Verbose("No active shipping providers were found.");
                    return this.OperationContentFailed<List<DeliveryResponse>>();
                }

                // Holds each provider that passes the store filter together with its chosen weight
                // bracket; later steps only consider providers in this list.
                var providerWeights = new List<ProviderWeight>();
                // Weight must match shipping provider
                foreach(var provider in allShippingProviders.Content)
                {
                    // A provider with no stores is offered in every store. A provider with stores
                    // is skipped unless one of them has the current context's StoreId.
                    if(provider.Stores().Any() && provider.Stores().FirstOrDefault(s => s.StoreId().IsEqualTo(_currentContext.StoreId))== null)
                    {
                        continue;
                    }

                    // Sorts the provider's weights by StartingWeight and takes the first that is
                    // at least the request's total weight. Example: starts 1, 5 and 10 with a
                    // total of 3.2 select 5; a total of 12 selects none, and the provider is
                    // dropped.
                    var weight = _repository.GetWeights(provider.Identity()).OrderBy(w => w.StartingWeight()).FirstOrDefault(w => w.StartingWeight().IsGreaterThanOrEqualTo(request.TotalWeight()));
                    if (weight != null)
                    {
                        providerWeights.Add(new ProviderWeight() { Provider = provider, Weight = weight });
                    }
                }

                // Regions are loaded for the request's country and then grouped by each region's
                // own provider.
                var allRegions = this.GetZoneRegionsByCountry(request.CountryId);
                if (!allRegions.WasSuccessful())
                {
                    Logger.Verbose("Pulling out zone gets wasn't successful when giving them the " + allRegions.AsLoggableString());
                    return this.OperationContentFailed<List<DeliveryResponse>>();
                }

                // Groups the country's regions by each region's own provider, so every provider's
                // regions are filtered separately.
                var regionsByProvider = allRegions.Content.GroupBy(z => z.Provider());

                List<PrioritizedZoneRegion> matchingRegions = new List<PrioritizedZoneRegion>();

                foreach (var zoneRegions in regionsByProvider)
                {
                    // Providers without a weight bracket, or filtered out by store, are skipped
                    // here, so their regions never reach the filter.
                    if (providerWeights.FirstOrDefault(p => p.Provider.Identity() == zoneRegions.Key) != null)
                    {
                        // SearchRegion applies the request to one provider's regions and returns
                        // the matches with a priority attached; all matches are collected across
                        // providers.
                        matchingRegions.AddRange(_regionFilteringService.SearchRegion(zoneRegions.ToList(), request));
                    }
                }

                // Delivery dates are loaded once for the whole request and matched to zones by
                // identity below.
                var allDeliveryDays = _repository.GetDeliveryDates();

                // Regroups the matches by provider so each provider yields at most one option.
                foreach (IGrouping<Identity, PrioritizedZoneRegion> item in matchingRegions.GroupBy(v => v.Region().Provider()))
                {
                    // The lowest Priority value wins. Example: matches with priorities 2 and 0 for
                    // the same provider keep the priority-0 region.
                    var prioritizedRegion = item.OrderBy(p => p.Priority).FirstOrDefault();
                    if (prioritizedRegion != null)
                    {
                        // First() cannot miss here, because matchingRegions only holds regions from
                        // providers already in providerWeights.
                        var provider = providerWeights.First(p => p.Provider.Identity() == prioritizedRegion.Region().Provider());
                        // The winning region's zone supplies the price rules and delivery dates,
                        // and its id selects the price row below.
                        var zone = _repository.GetZone(prioritizedRegion.Region().Zone());
                        var providerPrices = _repository.GetZoneWeightPrices(prioritizedRegion.Region().Provider());

                        // Logs every price row of the provider at verbose level before the lookup.
                        WriteDetails(providerPrices);
                        // Needs a row for exactly this provider's chosen weight bracket and this
                        // zone; without one, the provider gives no option.
                        var price = providerPrices.FirstOrDefault(z => z.Weight() == provider.Weight.Identity()
                                && z.Zone() == zone.Identity());
                        
                        if (price != null)
                        {
                            // Zone Price works as a minimum subtotal: negative means no minimum,
                            // otherwise the subtotal must be at least Price. Example: Price 50
                            // with subtotal 40 is skipped, while subtotal 50 is offered.
                            if (zone.Price().IsLessThan(0) || zone.Price().IsLessThanOrEqualTo(request.SubTotal()))
                            {
                                decimal shippingPrice = price.Price;
                                Logger.Verbose(string.Format("Zone free {0}, subtotal {1}, price {2}, shipping price {3}, others {4}", zone.Free(), request.SubTotal(), price.Price, shippingPrice, zone.Others()));

                                // Shipping becomes free only when Free is positive and the
                                // subtotal is strictly above it. Example: Free 100 with subtotal
                                // 100 still pays, while 100.01 pays 0; the surcharge is then not
                                // applied.
                                if (zone.Free().IsGreaterThan(0) && zone.Free().IsLessThan(request.SubTotal()))
                                {
                                    Logger.Verbose(string.Format("Free price matches {0}, subtotal {1}", zone.Free().IsGreaterThan(0), request.SubTotal()));
                                    shippingPrice = 0m;
                                }
                                else if (zone.Others().IsGreaterThan(0))
                                {
                                    Logger.Verbose(string.Format("Other price matches {0}", zone.Others().IsGreaterThan(0)));
                                    // Others is a percentage of the subtotal added to the row
                                    // price. Example: price 10, subtotal 200 and Others 5 give 10
                                    // + 200 × 5 / 100 = 20.
                                    shippingPrice = shippingPrice + (request.SubTotal() * zone.Others() / 100m);
                                }

                                Logger.Verbose(string.Format("Adding delivery option with price {0}", shippingPrice));

                                deliveryOptions.Add(new DeliveryResponse()
                                {
                                    ShippingProviderName = provider.Provider.Name,
                                    Price = shippingPrice,
                                    DeliveryDates = allDeliveryDays.FirstOrDefault(d => d.Identity() == zone.DeliveryDates())
                                });
                                // Skips the no-price log below, which is reached only when no
                                // price row matched or the subtotal was under the zone minimum.
                                continue;
                            }
                        }

                        Logger.Verbose("Found no prices that matched this weight.");
                    }
                }

                // May be an empty list when providers exist but none produced an option; that
                // still counts as success.
                return this.SuccessfulOperationContentResult(deliveryOptions);
            }
            catch (Exception e)
            {
                Logger.Error("Exception occured while getting the delivery options.", e);
                return this.OperationContentFailed<List<DeliveryResponse>>();
            }
        }

        /// <summary>
        /// Writes all price rows as one verbose entry, one text block per row, each starting with
        /// an underscore line.
        /// </summary>
        private void WriteDetails(List<ZoneWeightPrice> prices)
        {
            Logger.Verbose("Priceees, ------------ ");
            StringBuilder builder = new StringBuilder();
            foreach (var item in prices)
            {
                builder.Append(string.Format(@"_______________________
                    Identity {0}
                    Zone {1} 
                    Price {2} 
                    Weight {3}", item.Identity(), item.Zone(), item.Weight(), item.Price));
            }
            Logger.Verbose(builder.ToString());
        }

        /// <summary>
        /// Overload that dumps prioritized regions, with priority, provider, zone, country,
        /// restrictions and zip text, as a single verbose entry.
        /// </summary>
        private void WriteDetails(List<PrioritizedZoneRegion> regions)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in regions)
            {
                builder.Append(string.Format(@"-=----------------=-    
                    Priority {0}
                    Provider {1}
                    Zone {2}
                    Country {3}
                    Region Restrictions {4}
                    Is Country or MultiCountry {5}
                    ", item.Priority, item.Region().Provider(), item.Region().Zone(), item.Region().Country(),
                        item.Region().RegionRestrictions(), item.Region().Countries()));
            }
            Logger.Verbose(builder.ToString());
        }


        /// <summary>
        /// Overload that dumps plain zone regions as a single verbose entry, one block per region.
        /// </summary>
        private void WriteDetails(List<ZoneRegion> regions)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in regions)
            {
                builder.Append(string.Format(@"
                    Zone {0}
                    Country {1}
                    Region {2}
                    Region Restrictions {3}
                    Is Country or MultiCountry {4}
                    ", item.Provider(), item.Zone(), item.Country(),
                        item.RegionRestrictions(), item.Countries()));
            }
            Logger.Verbose(builder.ToString());
        }


        /// <summary>
        /// Despite its name, this checks whether provinceId is one of the provinces the region
        /// provider lists for countryId. It returns false when there are no provinces, when there
        /// is no match, or when the lookup throws.
        /// </summary>
        private bool CountryIsInCommaSeparatedString(Identity countryId, Identity provinceId)
        {
            try
            {
                var country = _regionProvider.GetProvinces(countryId);
                if (country != null && country.Any())
                {
                    return country.FirstOrDefault(c => c.Identity() == provinceId) != null;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Error("Unknown exception occured.", e);
                return false;
            }
        }

        /// <summary>
        /// Whitespace or empty input (no zip rule) returns true. Each comma-separated piece, trimmed,
        /// must be a range of two numbers joined by "-" or "_", or a code with "*" only at its start
        /// or end.
        /// </summary>
        private bool IsZipCodeRule(string zipCodes)
        {
            if (zipCodes.IsWhiteSpace())
                return true;

            // Example: "1000-1999, 20*" splits into two pieces. "1000-1999" gives two parsable
            // numbers, and "20*" is a single piece with no inner star, so the rule is valid.
            string[] values = zipCodes.Split(new char[] { ',' });
            foreach (var value in values)
            {
                // Splitting on both '-' and '_' means "10-20-30" gives three parts and fails.
                // int.TryParse accepts surrounding spaces, so "100 - 200" passes. The two numbers
                // are not compared, so "200-100" also passes.
                var range = value.Trim().Split(new char[] { '-', '_' });
                // A single piece passes if it is non-empty and has no '*' left after stars are
                // trimmed from both ends. "2*0" fails, "*" alone passes, and a trailing comma
                // leaves an empty piece that fails.
                if ((range.Length == 2 && int.TryParse(range[0], out _) && int.TryParse(range[1], out _))
                    || (range.Length == 1 && range[0].Length > 0 && !range[0].Trim('*').Contains('*')))
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Pairs a provider with the weight bracket chosen for it in GetDeliveryOptions, so the
        /// price lookup can find both from the provider's identity.
        /// </summary>
        internal sealed class ProviderWeight
        {
            public ShippingProvider Provider { get; set; }
            public Weight Weight { get; set; }
        }
    }
}
