/*
 * Mutable license details; only Domain and LicenseType enter the signed data, so Domains can
 * change without affecting a signature.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class LicensedInformation
    {
        public LicensedInformation()
        {

        }

        public string Domain { get; set; }
        public List<string> Domains { get; set; }
        public LicenseType LicenseType { get; set; }
    }
}
