using QuaroRo.Plugins.ZonableShipping.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    /// <summary>
    /// 区域筛选服务
    /// </summary>
    public class RegionFilteringService : IRegionFilteringService
    {
        /// <summary>
        /// 搜索出匹配的区域及其优先权的结果集
        /// </summary>
        /// <param name="source">源数据</param>
        /// <param name="deliveryRequest">计算的订单信息</param>
        /// <returns>匹配的区域及其优先权的结果集</returns>
        public List<PrioritizedZoneRegion> SearchRegion(List<ZoneRegion> source, DeliveryRequest deliveryRequest)
        {
            var prioritizedZoneRegions = new List<PrioritizedZoneRegion>();

            // Each zone adds at most one entry, and the result keeps the order of source. It is
            // not sorted by priority, and an empty source gives an empty list.
            foreach (var region in source)
            {
                // Only regions of the delivery's country are candidates.
                if (region.CountryId != deliveryRequest.CountryId)
                {
                    continue;
                }

                // A zone with no province applies to the whole country and ranks below a zone
                // naming the customer's province; a zip rule ranks above both (ZIP > State >
                // Country). Priorities are 332 and 324 for province zones, and 336 and 328 for
                // zones without a province; the lowest wins.
                if (region.ProvinceId == null)
                {
                    // A zone with no postal rule is taken at once at the country priority. A zone
                    // with a rule goes through PostalCodeMatch below.
                    if (string.IsNullOrWhiteSpace(region.AllowedZipCodes))
                    {
                        prioritizedZoneRegions.Add(new PrioritizedZoneRegion() { ZoneRegion = region, Priority = 336 });
                        continue;
                    }

                    if (PostalCodeMatch(region.AllowedZipCodes, deliveryRequest.ZipCode))
                    {
                        prioritizedZoneRegions.Add(new PrioritizedZoneRegion() { ZoneRegion = region, Priority = 328 });
                    }
                }
                else if (region.ProvinceId == deliveryRequest.ProvinceId)
                {
                    if (string.IsNullOrWhiteSpace(region.AllowedZipCodes))
                    {
                        prioritizedZoneRegions.Add(new PrioritizedZoneRegion() { ZoneRegion = region, Priority = 332 });
                        continue;
                    }

                    if (PostalCodeMatch(region.AllowedZipCodes, deliveryRequest.ZipCode))
                    {
                        prioritizedZoneRegions.Add(new PrioritizedZoneRegion() { ZoneRegion = region, Priority = 324 });
                    }
                }
            }

            return prioritizedZoneRegions;
        }

        /// <summary>
        /// 邮政编码比较
        /// </summary>
        /// <param name="regionPostalCode">运输区域定义中的邮编</param>
        /// <param name="postalCode">需要计算的邮编</param>
        /// <returns>匹配结果</returns>
        private bool PostalCodeMatch(string regionPostalCode, string postalCode)
        {
            // An empty rule matches every postal code, including a missing one.
            if (string.IsNullOrWhiteSpace(regionPostalCode))
            {
                return true;
            }

            // Only a null code is rejected here. A blank code reaches the clause checks.
            if (postalCode == null)
            {
                return false;
            }

            // Rules are comma-separated clauses, and the first clause that matches returns true.
            var clauses = regionPostalCode.Split(new char[] { ',' });
            for (int i = 0; i < clauses.Length; i++)
            {
                var clause = clauses[i].Trim();
                if (clause.Contains("-") || clause.Contains("_"))
                {
                    var splitClause = clause.Split(new char[] { '-', '_' });
                    var start = int.Parse(splitClause[0]);
                    var end = int.Parse(splitClause[1]);
                    if (int.TryParse(postalCode, out var code) && start <= code && code <= end)
                    {
                        return true;
                    }
                }
                else if (clause.EndsWith("*"))
                {
                    var regionCode = clause.Substring(0, clause.Length - 1);
                    if (postalCode.StartsWith(regionCode))
                    {
                        return true;
                    }
                }
                else if (clause.StartsWith("*"))
                {
                    var regionCode = clause.Substring(1);
                    if (postalCode.EndsWith(regionCode))
                    {
                        return true;
                    }
                }
                else if (clause == postalCode)
                {
                    return true;
                }
            }

            // No clause matched, which includes clauses that have no recognised marker.
            return false;
        }
    }
}
