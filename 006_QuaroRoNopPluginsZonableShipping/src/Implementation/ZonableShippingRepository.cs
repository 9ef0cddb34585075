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
    /// A single storage class behind all the add-on's repository interfaces. It maps the database
    /// records to the add-on's models and converts ids both ways through the identity converter.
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

        private readonly IRepository<Models.ZonableShippingProvider> _repositoryShippingProvider;
        private readonly IRepository<Models.ZonableShippingDeliveryDates> _repositoryDeliveryDates;
        private readonly IRepository<Models.ZonableShippingWeight> _repositoryWeight;
        private readonly IRepository<Models.ZonableShippingZone> _repositoryZone;
        private readonly IRepository<Models.ZonableShippingZoneRegion> _repositoryZoneRegion;
        private readonly IRepository<Models.ZonableShippingZoneWeightPrice> _repositoryPrice;
        private readonly IIdentityConvertor<int> _identityConverter;

        #endregion

        #region Constructor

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

        public void AddShippingProvider(ShippingProvider shippingProvider)
        {
            var shippingProviderEntity = new Models.ZonableShippingProvider();
            shippingProviderEntity.Name = shippingProvider.Name;
            shippingProviderEntity.IsActive = shippingProvider.IsActive;
            _repositoryShippingProvider.Insert(shippingProviderEntity);
            // Copies back the id that the insert assigned, so the caller's model refers to the
            // stored row.
            shippingProvider.Id = new Identity(shippingProviderEntity.Id.ToString());

        }

        public ShippingProvider GetShippingProvider(Identity shippingProviderId)
        {
            var shippingProvider = _repositoryShippingProvider.GetById(_identityConverter.ConvertToImplementationIdentity(shippingProviderId));
            return MapToDomainModel(shippingProvider);
        }

        public List<ShippingProvider> GetShippingProviders()
        {
            return _repositoryShippingProvider.Table.Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ShippingProvider> GetActiveShippingProviders()
        {
            // Only providers flagged active are returned.
            return _repositoryShippingProvider.Table.Where(x => x.IsActive).Select(MapToDomainModel).ToList();
        }


        #endregion


        #region Delivery Dates 

        public void AddDeliveryDate(DeliveryDates deliveryDates)
        {
            var deliveryDatesEntity = new Models.ZonableShippingDeliveryDates();
            deliveryDatesEntity.Name = deliveryDates.Name;
            _repositoryDeliveryDates.Insert(deliveryDatesEntity);
            deliveryDates.Id = new Identity(deliveryDatesEntity.Id.ToString());
        }
        public void UpdateDeliveryDate(DeliveryDates deliveryDates)
        {
            var deliveryDatesEntity = _repositoryDeliveryDates.GetById(_identityConverter.ConvertToImplementationIdentity(deliveryDates.Id));
            deliveryDatesEntity.Name = deliveryDates.Name;
            _repositoryDeliveryDates.Update(deliveryDatesEntity);
        }

        public DeliveryDates GetDeliveryDate(Identity id)
        {
            var deliveryDates = _repositoryDeliveryDates.GetById(_identityConverter.ConvertToImplementationIdentity(id));
            return MapToDomainModel(deliveryDates);
        }
        public List<DeliveryDates> GetDeliveryDates()
        {
            return _repositoryDeliveryDates.Table.Select(x => MapToDomainModel(x)).ToList();
        }

        #endregion


        #region Zone

        public void AddZone(Zone zone)
        {
            var zoneEntity = new Models.ZonableShippingZone();
            zoneEntity.Name = zone.Name;
            zoneEntity.WithPackingCoast = zone.WithPackingCoast;
            zoneEntity.PackingCoast = zone.PackingCoast;
            zoneEntity.BorjCoast = zone.BorjCoast;
            // The calculation method is stored as an id and goes through the same converter as the
            // other ids.
            zoneEntity.UseSystemCalculationMethod = _identityConverter.ConvertToImplementationIdentity(zone.UseSystemCalculationMethod);
            zoneEntity.ShippingProviderId = _identityConverter.ConvertToImplementationIdentity(zone.ShippingProviderId);
            _repositoryZone.Insert(zoneEntity);
            zone.Id = new Identity(zoneEntity.Id.ToString());
        }

        /// <summary>
        /// Copies name, packing and coast settings and the calculation method. The shipping
        /// provider is not copied, so a zone stays with the provider it was created under.
        /// </summary>
        public void UpdateZone(Zone zone)
        { 
            var zoneEntity =  _repositoryZone.GetById(_identityConverter.ConvertToImplementationIdentity(zone.Id));
            zoneEntity.Name = zone.Name;
            zoneEntity.WithPackingCoast = zone.WithPackingCoast;
            zoneEntity.PackingCoast = zone.PackingCoast;
            zoneEntity.BorjCoast = zone.BorjCoast;
            
            zoneEntity.UseSystemCalculationMethod = _identityConverter.ConvertToImplementationIdentity(zone.UseSystemCalculationMethod);
            
            _repositoryZone.Update(zoneEntity);
         
        }
        public Zone GetZone(Identity id)
        {
            var entity  = _repositoryZone.GetById(_identityConverter.ConvertToImplementationIdentity(id));
            return MapToDomainModel(entity);
        }
        
        /// <summary>
        /// Returns the first zone with this name for the provider, or null when none matches. The
        /// mapper passes null through.
        /// </summary>
        public Zone GetZoneByName(Identity shippingProviderId, string zoneName)
        {
            var entity = _repositoryZone.Table.FirstOrDefault(x=>  x.ShippingProviderId ==  _identityConverter.ConvertToImplementationIdentity(shippingProviderId) && x.Name == zoneName);
            return MapToDomainModel(entity);
        }
        public List<Zone> GetZones(Identity shippingProviderId)
        {
            return _repositoryZone.Table.Where(x=> x.ShippingProviderId == this._identityConverter.ConvertToImplementationIdentity(shippingProviderId)).Select(x => MapToDomainModel(x)).ToList();
        }



        #endregion

        #region Weights

        public void AddWeight(Weight weight)
        {
            var weightEntity = new Models.ZonableShippingWeight();
            weightEntity.To = weight.To;
            weightEntity.ShippingProviderId = _identityConverter.ConvertToImplementationIdentity(weight.ShippingProviderId);
            _repositoryWeight.Insert(weightEntity);
            weight.Id = new Identity(weightEntity.Id.ToString());
        }

        /// <summary>
        /// Only the upper limit can change. The bracket keeps the provider it was added with.
        /// </summary>
        public void UpdateWieght(Weight weight)
        {
            var weightEntity = _repositoryWeight.GetById(_identityConverter.ConvertToImplementationIdentity(weight.Id));
            weightEntity.To = weight.To;
            _repositoryWeight.Update(weightEntity);
        }

        public Weight GetWeight(Identity weightId)
        {
            var weight = _repositoryWeight.GetById(_identityConverter.ConvertToImplementationIdentity(weightId));
            return MapToDomainModel(weight);
        }

        /// <summary>
        /// Looks up a bracket by exact upper limit for one provider and returns null when no
        /// bracket has that limit.
        /// </summary>
        public Weight GetWeightByUpperLimit(Identity shippingProviderId, decimal to)
        {
            var weightEntity = _repositoryWeight.Table.FirstOrDefault(x => x.ShippingProviderId == _identityConverter.ConvertToImplementationIdentity(shippingProviderId) && x.To == to);
            return MapToDomainModel(weightEntity);
        }
        public List<Weight> GetWeights(Identity shippingProviderId)
        {
            return _repositoryWeight.Table.Where(x => x.ShippingProviderId == _identityConverter.ConvertToImplementationIdentity(shippingProviderId)).Select(x => MapToDomainModel(x)).ToList();
        }

        #endregion

        #region Zone Regions

        public void AddZoneRegion(ZoneRegion zoneRegion)
        {
            var zoneRegionEntity = new Models.ZonableShippingZoneRegion();
            zoneRegionEntity.ShippingProviderId = _identityConverter.ConvertToImplementationIdentity(zoneRegion.ShippingProviderId);
            zoneRegionEntity.ZoneId = _identityConverter.ConvertToImplementationIdentity(zoneRegion.ZoneId);
            zoneRegionEntity.CountryId = _identityConverter.ConvertToImplementationIdentity(zoneRegion.CountryId);
            // A missing region is stored as null rather than converted, so the row carries only a
            // country.
            zoneRegionEntity.RegionId = zoneRegion.RegionId == null ? new Nullable<int>() : _identityConverter.ConvertToImplementationIdentity(zoneRegion.RegionId);
            zoneRegionEntity.BorjCoast = zoneRegion.BorjCoast;
            _repositoryZoneRegion.Insert(zoneRegionEntity);
            // Unlike the other add methods, this id goes back through the converter rather than a
            // string-built Identity.
            zoneRegion.Id = _identityConverter.ConvertToDomainIdentity(zoneRegionEntity.Id);
        }
       

        public ZoneRegion GetZoneRegion(Identity zoneRegionId)
        {
            return MapToDomainModel(_repositoryZoneRegion.GetById(_identityConverter.ConvertToImplementationIdentity(zoneRegionId)));
        }

        public List<ZoneRegion> GetZoneRegions(Identity zoneId)
        {
            return _repositoryZoneRegion.Table.Where(x => x.ZoneId == _identityConverter.ConvertToImplementationIdentity(zoneId)).Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByProvider(Identity shippingProviderId)
        {
           
            var query = _repositoryZoneRegion.Table.Where(x => x.ShippingProviderId ==  _identityConverter.ConvertToImplementationIdentity(shippingProviderId));
            return query.Select(x => MapToDomainModel(x)).ToList(); 
        }

        /// <summary>
        /// Both the provider and the country must match.
        /// </summary>
        public List<ZoneRegion> GetZoneRegionsForProvider(Identity shippingProviderId, Identity countryId)
        {
            var query = _repositoryZoneRegion.Table.Where(x => x.ShippingProviderId == _identityConverter.ConvertToImplementationIdentity(shippingProviderId)
               &&  x.CountryId == _identityConverter.ConvertToImplementationIdentity(countryId));
            return query.Select(x => MapToDomainModel(x)).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByCountry(Identity countryId)
        {
            var query = _repositoryZoneRegion.Table.Where(x => x.CountryId == _identityConverter.ConvertToImplementationIdentity(countryId));
            return query.Select(MapToDomainModel).ToList();
        }

        #endregion

        #region zoneWeightPriceRegion

        public ZoneWeightPrice GetZoneWeightPrice(Identity zoneWeightPriceId)
        {
             var id = _identityConverter.ConvertToImplementationIdentity(zoneWeightPriceId);
            return MapToDomainModel(_repositoryPrice.GetById(id));
        }
        
		/// <summary>
		/// Filters by provider, but the mapped price does not carry the provider id.
		/// </summary>
		public List<ZoneWeightPrice> GetZoneWeightPrices(Identity shippingProviderId)
        {
            return _repositoryPrice.Table.Where(x => x.ShippingProviderId == _identityConverter.ConvertToImplementationIdentity(shippingProviderId)).Select(x => MapToDomainModel(x)).ToList();
        }



        /// <summary>
        /// Syncs the stored prices of one weight bracket with the edited list. A zone with a price
        /// above zero keeps a row, and a zone whose price is zero or less, or which is left out of
        /// the list, loses its row. For example, if rows hold zones A=5 and B=7 and the list sends
        /// A=5, B=0, C=3, then A is left alone, B is deleted and C is inserted.
        /// </summary>
        public void UpdateZoneWeightPrice(Identity shippingProviderId
            ,Identity weightId
            ,List<UpdateZonePrice> prices
            )
        {
            var shippingProviderIdConvert = this._identityConverter.ConvertToImplementationIdentity(shippingProviderId);
            var weightIdConvert = _identityConverter.ConvertToImplementationIdentity(weightId);
            var oldAdded = _repositoryPrice.Table.Where(x => x.ShippingProviderId == shippingProviderIdConvert
            && x.WeightId == weightIdConvert).ToList();
            var toAdd = new List<Models.ZonableShippingZoneWeightPrice>();
            var toUpdate = new List<Models.ZonableShippingZoneWeightPrice>(); 
            var toDelete = new List<Models.ZonableShippingZoneWeightPrice>(); 
            foreach (var item in prices)
            {
                // Only a positive price is stored. Zero or a negative value means "no price for
                // this zone" and is never inserted.
                var needToInclude = item.Value > 0;
                var itemZoneId = _identityConverter.ConvertToImplementationIdentity(item.ZoneId);  
                // Matches on zone alone, because the rows were already narrowed to this provider
                // and bracket. If a zone appears twice in the list, the second entry finds no row,
                // since the first entry removed it, and is treated as new.
                var oldFound = oldAdded.FirstOrDefault(x => x.ZoneId == itemZoneId);
                if (oldFound == null)
                {
                    //add new.
                    if (needToInclude)
                    {
                        toAdd.Add(new Models.ZonableShippingZoneWeightPrice()
                        {
                            Value = item.Value,
                            ZoneId = itemZoneId,
                            WeightId = weightIdConvert,
                            ShippingProviderId = shippingProviderIdConvert
                        });
                    }
                   
                }
                else
                {
                    // An unchanged price causes no write. The row still goes through the removal
                    // below, so it survives the delete sweep.
                    if (oldFound.Value != item.Value)
                    {
                        //update.
                        if (needToInclude)
                        {
                            oldFound.Value = item.Value;
                            toUpdate.Add(oldFound);
                        }
                        else
                        {
                            toDelete.Add(oldFound);
                        }
                    }
                    // Taking the matched row out of the working list is what keeps it from being
                    // deleted. Whatever remains afterwards had no entry in the list.
                    oldAdded.Remove(oldFound);
                }
            }
            //delete
            foreach (var item in oldAdded)
            {
                toDelete.Add(item);
            }
            // Each row lands in at most one of the three lists, so the order of these calls does
            // not change which rows end up stored.
            _repositoryPrice.Delete(toDelete);
            _repositoryPrice.Update(toUpdate);
            _repositoryPrice.Insert(toAdd);

        }

        #endregion
        #endregion
        #region Private Methods

        /// <summary>
        /// Each mapper returns null for a null record, so lookups by id or name hand null to the
        /// caller instead of throwing here.
        /// </summary>
        private ZoneRegion MapToDomainModel(Models.ZonableShippingZoneRegion entity)
        {
            if (entity == null)
                return null;
            var domainModel = new ZoneRegion();
            domainModel.Id = _identityConverter.ConvertToDomainIdentity(entity.Id);
            domainModel.CountryId = _identityConverter.ConvertToDomainIdentity( entity.CountryId);
            // A stored null region maps back to a null region id.
            domainModel.RegionId = entity.RegionId.HasValue ? _identityConverter.ConvertToDomainIdentity( entity.RegionId.Value):null;
            domainModel.BorjCoast = entity.BorjCoast;
            domainModel.ShippingProviderId = _identityConverter.ConvertToDomainIdentity(entity.ShippingProviderId);
            domainModel.ZoneId = _identityConverter.ConvertToDomainIdentity(entity.ZoneId);
           return domainModel;
        }

        private ZoneWeightPrice MapToDomainModel(Models.ZonableShippingZoneWeightPrice entity)
        {
            if (entity == null)
                return null;
            ZoneWeightPrice domainModel = new ZoneWeightPrice();
            domainModel.Id = _identityConverter.ConvertToDomainIdentity(entity.Id);
            domainModel.Value = entity.Value;
            domainModel.ZoneId = _identityConverter.ConvertToDomainIdentity(entity.ZoneId);
            domainModel.WeightId = _identityConverter.ConvertToDomainIdentity(entity.WeightId);
            return domainModel;
        }
        private Zone MapToDomainModel(Models.ZonableShippingZone entity)
        {
            if (entity == null)
                return null;
            Zone domainModel = new Zone();
            domainModel.Id = _identityConverter.ConvertToDomainIdentity(entity.Id);
            domainModel.Name = entity.Name;
            domainModel.BorjCoast = entity.BorjCoast;
            domainModel.UseSystemCalculationMethod = _identityConverter.ConvertToDomainIdentity( entity.UseSystemCalculationMethod);
            domainModel.WithPackingCoast = entity.WithPackingCoast;
            domainModel.PackingCoast = entity.PackingCoast;
            domainModel.ShippingProviderId = _identityConverter.ConvertToDomainIdentity(entity.ShippingProviderId);
            return domainModel;
        }
        /// <summary>
        /// The ids are built from the number's text directly, not through the identity converter.
        /// </summary>
        private Weight MapToDomainModel(Models.ZonableShippingWeight entity)
        {
            if (entity == null)
                return null;
            Weight domainModel = new Weight();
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
