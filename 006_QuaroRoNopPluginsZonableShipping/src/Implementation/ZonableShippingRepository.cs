/*
 * Maps the plugin's shipping domain objects (providers, delivery dates, zones, weight brackets,
 * zone regions and zone-weight prices) to and from the database entities stored through six
 * generic repositories. Every public method turns the caller's Identity values into int keys
 * through one shared converter, queries or writes through the matching repository, and, for reads,
 * passes the entity to one of the private MapToDomainModel overloads. Add methods copy fields into
 * a fresh entity, insert it, then write the generated key back onto the caller's object, so a
 * caller can use that Id right after the call. Provider deletion clears dependent rows across four
 * repositories before removing the provider itself, and price updating compares submitted prices
 * with stored rows to plan deletes, updates and inserts.
 */
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Models;
using Nop.Core.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Implementation
{
    /// <summary>
    /// One class serves as the implementation of seven repository interfaces, so every one of them
    /// shares the same underlying tables and the same identity converter.
    /// </summary>
    public class ZonableShippingRepository : 
        IZonableShippingRepository,
        IShippingProviderRepository,
        IZoneRepository,
        IZoneRegionRepository,
        IZonePriceRepository,
        IDeliveryDateRepository,
        IWeightsRepository
    {

        #region Private Fields

        /// <summary>
        /// Each of the six repositories below handles one entity table; rows in the price, region,
        /// zone and weight tables carry a ShippingProviderId that ties them to a row in this one.
        /// </summary>
        private readonly IRepository<Models.ZonableShippingProvider> _repositoryShippingProvider;
        private readonly IRepository<Models.ZonableShippingDeliveryDates> _repositoryDeliveryDates;
        private readonly IRepository<Models.ZonableShippingWeight> _repositoryWeight;
        private readonly IRepository<Models.ZonableShippingZone> _repositoryZone;
        private readonly IRepository<Models.ZonableShippingZoneRegion> _repositoryZoneRegion;
        private readonly IRepository<Models.ZonableShippingZoneWeightPrice> _repositoryPrice;
        /// <summary>
        /// Converts between the domain's Identity type and the int keys used by the entities; it is
        /// applied to every id that crosses between the two models, including foreign keys such as
        /// CountryId and ProvinceId.
        /// </summary>
        private readonly IIdentityConvertor<int> _identityConverter;

        #endregion

        #region Constructor

        /// <summary>
        /// All dependencies are taken through the constructor and stored unchanged; the class keeps
        /// no other state between calls.
        /// </summary>
        public ZonableShippingRepository(
             IRepository<Models.ZonableShippingProvider> repositoryShippingProvider
            , IRepository<Models.ZonableShippingDeliveryDates> repositoryDeliveryDates
            , IRepository<Models.ZonableShippingWeight> repositoryWeight
            , IRepository<Models.ZonableShippingZone> repositoryZone
            , IRepository<Models.ZonableShippingZoneRegion> repositoryZoneRegion
            , IRepository<Models.ZonableShippingZoneWeightPrice> repositoryPrice
            , IIdentityConvertor<int> identityConverter
            )
        {
            _repositoryShippingProvider = repositoryShippingProvider;
            _repositoryDeliveryDates = repositoryDeliveryDates;
            _repositoryWeight = repositoryWeight;
            _repositoryZone = repositoryZone;
            _repositoryZoneRegion = repositoryZoneRegion;
            _repositoryPrice = repositoryPrice;
            _identityConverter = identityConverter;
        }

        #endregion

        #region Public Methods


        #region  Shipping Provider

        /// <summary>
        /// The key is read from the entity only after Insert, relying on the repository having
        /// filled in the generated Id, and is then written onto the caller's object as an Identity
        /// built from its string form.
        /// </summary>
        public void AddShippingProvider(ShippingProvider shippingProvider)
        {
            var shippingProviderEntity = new Models.ZonableShippingProvider();
            shippingProviderEntity.Name = shippingProvider.Name;
            shippingProviderEntity.IsActive = shippingProvider.IsActive;
            _repositoryShippingProvider.Insert(shippingProviderEntity);
            shippingProvider.Id = new Identity(shippingProviderEntity.Id.ToString());

        }

        public ShippingProvider GetShippingProvider(Identity shippingProviderId)
        {
            // A missing row reaches the mapper as null, and the mapper returns null rather than an
            // empty provider.
            var shippingProvider = _repositoryShippingProvider.GetById(_identityConverter.FromIdentity(shippingProviderId));
            return MapToDomainModel(shippingProvider);
        }

        public List<ShippingProvider> GetShippingProviders()
        {
            // AsEnumerable brings the rows into memory before mapping, because MapToDomainModel is
            // a C# method that the query provider cannot translate.
            return _repositoryShippingProvider.Table.AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ShippingProvider> GetActiveShippingProviders()
        {
            // Passing MapToDomainModel as a method group binds Select to the in-memory Enumerable
            // overload, so the IsActive filter is applied by the Queryable Where while the mapping
            // runs on the fetched rows.
            return _repositoryShippingProvider.Table.Where(x => x.IsActive).Select(MapToDomainModel).ToList();
        }

        public void UpdateShippingProvider(ShippingProvider shippingProvider)
        {
            // Only Name and IsActive are copied onto the loaded entity; the key comes from the
            // domain object and is never changed.
            var shippingProviderEntity = _repositoryShippingProvider.GetById(_identityConverter.FromIdentity(shippingProvider.Id));
            shippingProviderEntity.Name = shippingProvider.Name;
            shippingProviderEntity.IsActive = shippingProvider.IsActive;
            _repositoryShippingProvider.Update(shippingProviderEntity);
        }

        /// <summary>
        /// The provider's prices, zone regions, zones and weights are deleted first, since they
        /// refer to it.
        /// </summary>
        public void DeleteShippingProvider(Identity shippingProviderId)
        {
            var id = _identityConverter.FromIdentity(shippingProviderId);
            // Prices go first because each price row points at a zone and a weight; regions go
            // before zones because each region row carries a ZoneId. Each query is materialized
            // with ToList so the batch Delete receives a fixed set of entities.
            _repositoryPrice.Delete(_repositoryPrice.Table.Where(x => x.ShippingProviderId == id).ToList());
            _repositoryZoneRegion.Delete(_repositoryZoneRegion.Table.Where(x => x.ShippingProviderId == id).ToList());
            _repositoryZone.Delete(_repositoryZone.Table.Where(x => x.ShippingProviderId == id).ToList());
            _repositoryWeight.Delete(_repositoryWeight.Table.Where(x => x.ShippingProviderId == id).ToList());
            // The provider row is removed last, after every row that names it through
            // ShippingProviderId.
            _repositoryShippingProvider.Delete(_repositoryShippingProvider.GetById(id));
        }


        #endregion


        #region Delivery Dates 

        /// <summary>
        /// Delivery dates hold only a name, so the entity gets the name alone before insertion; the
        /// new key is then copied back onto the caller's object.
        /// </summary>
        public void AddDeliveryDate(DeliveryDates deliveryDates)
        {
            var deliveryDatesEntity = new Models.ZonableShippingDeliveryDates();
            deliveryDatesEntity.Name = deliveryDates.Name;
            _repositoryDeliveryDates.Insert(deliveryDatesEntity);
            deliveryDates.Id = new Identity(deliveryDatesEntity.Id.ToString());
        }
        public void UpdateDeliveryDate(DeliveryDates deliveryDates)
        {
            var deliveryDatesEntity = _repositoryDeliveryDates.GetById(_identityConverter.FromIdentity(deliveryDates.Id));
            deliveryDatesEntity.Name = deliveryDates.Name;
            _repositoryDeliveryDates.Update(deliveryDatesEntity);
        }

        public DeliveryDates GetDeliveryDate(Identity id)
        {
            var deliveryDates = _repositoryDeliveryDates.GetById(_identityConverter.FromIdentity(id));
            return MapToDomainModel(deliveryDates);
        }
        public List<DeliveryDates> GetDeliveryDates()
        {
            return _repositoryDeliveryDates.Table.AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }

        /// <summary>
        /// The row is loaded by key before being passed to Delete, since the repository deletes
        /// entities rather than ids.
        /// </summary>
        public void DeleteDeliveryDate(Identity deliveryDatesId)
        {
            _repositoryDeliveryDates.Delete(_repositoryDeliveryDates.GetById(_identityConverter.FromIdentity(deliveryDatesId)));
        }

        #endregion


        #region Zone

        /// <summary>
        /// The four order-related fields are copied as they stand, with no range check here on the
        /// percentage, threshold or minimum subtotal.
        /// </summary>
        public void AddZone(Zone zone)
        {
            var zoneEntity = new Models.ZonableShippingZone();
            zoneEntity.Name = zone.Name;
            zoneEntity.PercentageOfOrderPrice = zone.PercentageOfOrderPrice;
            zoneEntity.FreeShippingTreshhold = zone.FreeShippingTreshhold;
            zoneEntity.MinimumOrderSubtotal = zone.MinimumOrderSubtotal;
            // The delivery dates are stored as an id and go through the same converter as the
            // other ids.
            zoneEntity.DeliveryDatesId = _identityConverter.FromIdentity(zone.DeliveryDatesId);
            // Unlike UpdateZone, this sets the owning provider, which fixes the zone's provider
            // from creation onward.
            zoneEntity.ShippingProviderId = _identityConverter.FromIdentity(zone.ShippingProviderId);
            _repositoryZone.Insert(zoneEntity);
            zone.Id = new Identity(zoneEntity.Id.ToString());
        }

        /// <summary>
        /// Copies name, order rules and delivery dates. The shipping provider is not copied, so a
        /// zone stays with the provider it was created under.
        /// </summary>
        public void UpdateZone(Zone zone)
        { 
            var zoneEntity =  _repositoryZone.GetById(_identityConverter.FromIdentity(zone.Id));
            zoneEntity.Name = zone.Name;
            zoneEntity.PercentageOfOrderPrice = zone.PercentageOfOrderPrice;
            zoneEntity.FreeShippingTreshhold = zone.FreeShippingTreshhold;
            zoneEntity.MinimumOrderSubtotal = zone.MinimumOrderSubtotal;
            
            zoneEntity.DeliveryDatesId = _identityConverter.FromIdentity(zone.DeliveryDatesId);
            
            _repositoryZone.Update(zoneEntity);
         
        }

        /// <summary>
        /// The zone's prices and regions go with it (cascade).
        /// </summary>
        public void DeleteZone(Identity zoneId)
        {
            // Only the zone row itself is passed to Delete here; no dependent rows are queried.
            _repositoryZone.Delete(_repositoryZone.GetById(_identityConverter.FromIdentity(zoneId)));
        }
        public Zone GetZone(Identity id)
        {
            var entity  = _repositoryZone.GetById(_identityConverter.FromIdentity(id));
            return MapToDomainModel(entity);
        }
        
        /// <summary>
        /// Matches on both provider and exact name, so the same zone name may exist under different
        /// providers; with several matches the first one the query yields is returned, and with
        /// none the result is null.
        /// </summary>
        public Zone GetZoneByName(Identity shippingProviderId, string zoneName)
        {
            var entity = _repositoryZone.Table.FirstOrDefault(x=>  x.ShippingProviderId ==  _identityConverter.FromIdentity(shippingProviderId) && x.Name == zoneName);
            return MapToDomainModel(entity);
        }
        public List<Zone> GetZones(Identity shippingProviderId)
        {
            // The provider filter is applied by the query, and AsEnumerable switches to in-memory
            // mapping for the rows it returns.
            return _repositoryZone.Table.Where(x=> x.ShippingProviderId == this._identityConverter.FromIdentity(shippingProviderId)).AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }



        #endregion

        #region Weights

        /// <summary>
        /// A weight bracket stores only its upper limit To and its provider; no lower limit is
        /// kept, so any lower bound has to come from comparing brackets of the same provider.
        /// </summary>
        public void AddWeight(Weight weight)
        {
            var weightEntity = new Models.ZonableShippingWeight();
            weightEntity.To = weight.To;
            weightEntity.ShippingProviderId = _identityConverter.FromIdentity(weight.ShippingProviderId);
            _repositoryWeight.Insert(weightEntity);
            weight.Id = new Identity(weightEntity.Id.ToString());
        }

        /// <summary>
        /// Only the upper limit changes; the bracket keeps its provider.
        /// </summary>
        public void UpdateWeight(Weight weight)
        {
            var weightEntity = _repositoryWeight.GetById(_identityConverter.FromIdentity(weight.Id));
            weightEntity.To = weight.To;
            _repositoryWeight.Update(weightEntity);
        }

        public Weight GetWeight(Identity weightId)
        {
            var weight = _repositoryWeight.GetById(_identityConverter.FromIdentity(weightId));
            return MapToDomainModel(weight);
        }

        /// <summary>
        /// Looks up the bracket by exact decimal equality on To, so 5 and 5.0 match while 4.999
        /// does not; returns null if the provider has no bracket with that limit.
        /// </summary>
        public Weight GetWeightByUpperLimit(Identity shippingProviderId, decimal to)
        {
            var weightEntity = _repositoryWeight.Table.FirstOrDefault(x => x.ShippingProviderId == _identityConverter.FromIdentity(shippingProviderId) && x.To == to);
            return MapToDomainModel(weightEntity);
        }
        public List<Weight> GetWeights(Identity shippingProviderId)
        {
            // Returns the provider's brackets in whatever order the query yields them; no sort by
            // To is applied here.
            return _repositoryWeight.Table.Where(x => x.ShippingProviderId == _identityConverter.FromIdentity(shippingProviderId)).AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }

        /// <summary>
        /// The bracket's prices go with it (cascade).
        /// </summary>
        public void DeleteWeight(Identity weightId)
        {
            _repositoryWeight.Delete(_repositoryWeight.GetById(_identityConverter.FromIdentity(weightId)));
        }

        #endregion

        #region Zone Regions

        /// <summary>
        /// A region ties a country, an optional province and an AllowedZipCodes value to one zone
        /// of one provider.
        /// </summary>
        public void AddZoneRegion(ZoneRegion zoneRegion)
        {
            var zoneRegionEntity = new Models.ZonableShippingZoneRegion();
            zoneRegionEntity.ShippingProviderId = _identityConverter.FromIdentity(zoneRegion.ShippingProviderId);
            zoneRegionEntity.ZoneId = _identityConverter.FromIdentity(zoneRegion.ZoneId);
            zoneRegionEntity.CountryId = _identityConverter.FromIdentity(zoneRegion.CountryId);
            // A null ProvinceId is stored as an empty int? so the region covers the country
            // without narrowing to a province; any other value goes through the converter.
            zoneRegionEntity.ProvinceId = zoneRegion.ProvinceId == null ? new Nullable<int>() : _identityConverter.FromIdentity(zoneRegion.ProvinceId);
            zoneRegionEntity.AllowedZipCodes = zoneRegion.AllowedZipCodes;
            _repositoryZoneRegion.Insert(zoneRegionEntity);
            // Here the new key is converted back with ToIdentity, whereas the other Add methods
            // build the Identity from the key's string form.
            zoneRegion.Id = _identityConverter.ToIdentity(zoneRegionEntity.Id);
        }

        public void DeleteZoneRegion(Identity zoneRegionId)
        {
            _repositoryZoneRegion.Delete(_repositoryZoneRegion.GetById(_identityConverter.FromIdentity(zoneRegionId)));
        }
       

        public ZoneRegion GetZoneRegion(Identity zoneRegionId)
        {
            return MapToDomainModel(_repositoryZoneRegion.GetById(_identityConverter.FromIdentity(zoneRegionId)));
        }

        public List<ZoneRegion> GetZoneRegions(Identity zoneId)
        {
            // Selects regions by zone, across whichever provider the zone's rows carry.
            return _repositoryZoneRegion.Table.Where(x => x.ZoneId == _identityConverter.FromIdentity(zoneId)).AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByProvider(Identity shippingProviderId)
        {
           
            var query = _repositoryZoneRegion.Table.Where(x => x.ShippingProviderId ==  _identityConverter.FromIdentity(shippingProviderId));
            return query.AsEnumerable().Select(x => MapToDomainModel(x)).ToList(); 
        }

        /// <summary>
        /// Narrows the provider's regions to a single country; both ids are converted before the
        /// comparison.
        /// </summary>
        public List<ZoneRegion> GetZoneRegionsForProvider(Identity shippingProviderId, Identity countryId)
        {
            var query = _repositoryZoneRegion.Table.Where(x => x.ShippingProviderId == _identityConverter.FromIdentity(shippingProviderId)
               &&  x.CountryId == _identityConverter.FromIdentity(countryId));
            return query.AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByCountry(Identity countryId)
        {
            var query = _repositoryZoneRegion.Table.Where(x => x.CountryId == _identityConverter.FromIdentity(countryId));
            // The method-group Select runs in memory on the rows the Where returns, as in
            // GetActiveShippingProviders.
            return query.Select(MapToDomainModel).ToList();
        }

        #endregion

        #region zoneWeightPriceRegion

        public ZoneWeightPrice GetZoneWeightPrice(Identity zoneWeightPriceId)
        {
             // Returns null when the key has no price row, through the null check in the mapper.
             var id = _identityConverter.FromIdentity(zoneWeightPriceId);
            return MapToDomainModel(_repositoryPrice.GetById(id));
        }
        
		/// <summary>
		/// Filters by provider; the mapped price carries the provider id.
		/// </summary>
		public List<ZoneWeightPrice> GetZoneWeightPrices(Identity shippingProviderId)
        {
            return _repositoryPrice.Table.Where(x => x.ShippingProviderId == _identityConverter.FromIdentity(shippingProviderId)).AsEnumerable().Select(x => MapToDomainModel(x)).ToList();
        }



        /// <summary>
        /// Saves the whole set of zone prices for one weight bracket of one provider in one pass: a
        /// price above zero keeps or creates a row, a price of zero or below removes one, and zones
        /// absent from the list lose their row.
        /// </summary>
        public void UpdateZoneWeightPrice(Identity shippingProviderId
            ,Identity weightId
            ,List<UpdateZonePrice> prices
            )
        {
            var shippingProviderIdConvert = this._identityConverter.FromIdentity(shippingProviderId);
            var weightIdConvert = _identityConverter.FromIdentity(weightId);
            // Loads every stored price for this provider and bracket; entries are removed from
            // this list as they are matched, so whatever remains after the loop belongs to zones
            // the caller did not send.
            var oldAdded = _repositoryPrice.Table.Where(x => x.ShippingProviderId == shippingProviderIdConvert
            && x.WeightId == weightIdConvert).ToList();
            var toAdd = new List<Models.ZonableShippingZoneWeightPrice>();
            var toUpdate = new List<Models.ZonableShippingZoneWeightPrice>(); 
            var toDelete = new List<Models.ZonableShippingZoneWeightPrice>(); 
            foreach (var item in prices)
            {
                // Only a strictly positive price is kept; 0 or a negative value means the zone has
                // no price for this bracket.
                var needToInclude = item.Price > 0;
                var itemZoneId = _identityConverter.FromIdentity(item.ZoneId);  
                // Matching is by zone alone, since provider and bracket are already fixed by the
                // query above.
                var oldFound = oldAdded.FirstOrDefault(x => x.ZoneId == itemZoneId);
                // With no stored row, a positive price is queued as a new entity and a price of
                // zero or below is ignored.
                if (oldFound == null)
                {
                    //add new.
                    if (needToInclude)
                    {
                        toAdd.Add(new Models.ZonableShippingZoneWeightPrice()
                        {
                            Price = item.Price,
                            ZoneId = itemZoneId,
                            WeightId = weightIdConvert,
                            ShippingProviderId = shippingProviderIdConvert
                        });
                    }
                   
                }
                else
                {
                    // A stored row whose price equals the submitted one is left untouched and
                    // produces no database call.
                    if (oldFound.Price != item.Price)
                    {
                        //update.
                        if (needToInclude)
                        {
                            oldFound.Price = item.Price;
                            toUpdate.Add(oldFound);
                        }
                        else
                        {
                            // A changed price of zero or below removes the stored row instead of
                            // saving a zero.
                            toDelete.Add(oldFound);
                        }
                    }
                    // Removing the matched row keeps it out of the final delete pass; a second
                    // entry for the same zone then finds no row left and is handled as if the zone
                    // had none.
                    oldAdded.Remove(oldFound);
                }
            }
            //delete
            foreach (var item in oldAdded)
            {
                // Example: stored A=10, B=5, C=3; submitted A=10, B=0, D=7. A is unchanged, B is
                // deleted as changed to zero, D is inserted, and C, never matched, is deleted
                // here.
                toDelete.Add(item);
            }
            // Deletes run before updates and inserts, and each of the three calls receives the
            // complete batch, even when it is empty.
            _repositoryPrice.Delete(toDelete);
            _repositoryPrice.Update(toUpdate);
            _repositoryPrice.Insert(toAdd);

        }

        #endregion
        #endregion
        #region Private Methods

        /// <summary>
        /// Every mapper returns null for a null entity, which is how each Get method reports a
        /// missing row.
        /// </summary>
        private ZoneRegion MapToDomainModel(Models.ZonableShippingZoneRegion entity)
        {
            if (entity == null)
                return null;
            var domainModel = new ZoneRegion();
            domainModel.Id = _identityConverter.ToIdentity(entity.Id);
            domainModel.CountryId = _identityConverter.ToIdentity( entity.CountryId);
            // A stored null province maps back to a null Identity, mirroring AddZoneRegion.
            domainModel.ProvinceId = entity.ProvinceId.HasValue ? _identityConverter.ToIdentity( entity.ProvinceId.Value):null;
            domainModel.AllowedZipCodes = entity.AllowedZipCodes;
            domainModel.ShippingProviderId = _identityConverter.ToIdentity(entity.ShippingProviderId);
            domainModel.ZoneId = _identityConverter.ToIdentity(entity.ZoneId);
           return domainModel;
        }

        /// <summary>
        /// The price mapper converts all four keys, including the provider id, through the
        /// converter.
        /// </summary>
        private ZoneWeightPrice MapToDomainModel(Models.ZonableShippingZoneWeightPrice entity)
        {
            if (entity == null)
                return null;
            ZoneWeightPrice domainModel = new ZoneWeightPrice();
            domainModel.Id = _identityConverter.ToIdentity(entity.Id);
            domainModel.Price = entity.Price;
            domainModel.ZoneId = _identityConverter.ToIdentity(entity.ZoneId);
            domainModel.WeightId = _identityConverter.ToIdentity(entity.WeightId);
            domainModel.ShippingProviderId = _identityConverter.ToIdentity(entity.ShippingProviderId);
            return domainModel;
        }
        private Zone MapToDomainModel(Models.ZonableShippingZone entity)
        {
            if (entity == null)
                return null;
            Zone domainModel = new Zone();
            domainModel.Id = _identityConverter.ToIdentity(entity.Id);
            domainModel.Name = entity.Name;
            domainModel.PercentageOfOrderPrice = entity.PercentageOfOrderPrice;
            domainModel.FreeShippingTreshhold = entity.FreeShippingTreshhold;
            domainModel.MinimumOrderSubtotal = entity.MinimumOrderSubtotal;
            // DeliveryDatesId is converted like any other key, so a zone always maps to an
            // Identity for its delivery dates.
            domainModel.DeliveryDatesId = _identityConverter.ToIdentity( entity.DeliveryDatesId);
            domainModel.ShippingProviderId = _identityConverter.ToIdentity(entity.ShippingProviderId);
            return domainModel;
        }
        private Weight MapToDomainModel(Models.ZonableShippingWeight entity)
        {
            if (entity == null)
                return null;
            Weight domainModel = new Weight();
            // Weight, provider and delivery-date mappers build their Identity from the key's
            // string form rather than through the converter.
            domainModel.Id = new Identity(entity.Id.ToString());
            domainModel.ShippingProviderId = new Identity(entity.ShippingProviderId.ToString());
            domainModel.To = entity.To;
            return domainModel;
        }
        private ShippingProvider MapToDomainModel(Models.ZonableShippingProvider entity)
        {
            if (entity == null) return null;
            ShippingProvider domainModel = new ShippingProvider();
            domainModel.Id = new Identity(entity.Id.ToString());
            domainModel.Name = entity.Name;
            domainModel.IsActive  = entity.IsActive;
            return domainModel;
        }
        private DeliveryDates MapToDomainModel(Models.ZonableShippingDeliveryDates entity)
        {
            if (entity == null) return null;
            DeliveryDates domainModel = new DeliveryDates();
            domainModel.Id = new Identity(entity.Id.ToString());
            domainModel.Name = entity.Name;
            return domainModel;
        }


        #endregion
    }
}
