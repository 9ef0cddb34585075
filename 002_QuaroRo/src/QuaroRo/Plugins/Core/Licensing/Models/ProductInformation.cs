/*
 * Mutable product details; every property except SystemName enters the license signature.
 */
using System.Xml.Serialization;

namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class ProductInformation
    {
        public ProductInformation()
        {

        }

        /// <summary>
        /// XmlSerializer leaves this out, so after deserializing it must be set again before
        /// Verify.
        /// </summary>
        [XmlIgnore]
        public string ProductKey { get; set; }
        public string ProductName { get; set; }
        public string PlatformName { get; set; }
        public string PlatformVersion { get; set; }
        public string SystemName { get; set; }
    }
}
