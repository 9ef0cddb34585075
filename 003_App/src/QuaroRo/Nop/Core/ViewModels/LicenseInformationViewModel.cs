/*
 * Carries plugin version, platform version, license type and licensed domain as plain strings for
 * display. Each stays null until assigned, and nothing in the class checks or formats them.
 */
using Nop.Web.Framework.Models;

namespace QuaroRo.Nop.Core.ViewModels
{
    /// <summary>
    /// It inherits from QuaroRoViewModel, so it is also a BaseNopEntityModel and carries whatever
    /// that base supplies.
    /// </summary>
    public class LicenseInformationViewModel : QuaroRoViewModel
    {
        private string _pluginVersion;
        private string _platformVersion;
        private string _licenseType;
        private string _licensedDomain;

        public LicenseInformationViewModel()
        {

        }

        public string PluginVersion
        {
            get => _pluginVersion;
            set => _pluginVersion = value;
        }

        public string PlatformVersion
        {
            get => _platformVersion;
            set => _platformVersion = value;
        }

        public string LicenseType
        {
            get => _licenseType;
            set => _licenseType = value;
        }

        public string LicensedDomain
        {
            get => _licensedDomain;
            set => _licensedDomain = value;
        }
    }
}
