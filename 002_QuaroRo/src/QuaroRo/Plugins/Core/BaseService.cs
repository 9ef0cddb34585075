/*
 * Gives derived services a license check and shortcuts for building operation results. IsLicensed
 * asks the plugin once and then keeps the answer for the life of the instance. The failure helpers
 * turn a resource name into text through the localization service. OperationFailedWithMessage
 * passes its text through unchanged. The content helpers do the same for a typed payload.
 */
using App;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;

namespace QuaroRo.Plugins.Core
{
    public abstract class BaseService
    {
        private readonly IPlugin _pluginService;
        private readonly ILocalizationService _localizationService;
        private bool _preparedLicense;
        private bool _isLicensed;
        /// <summary>
        /// Stored by both constructors but not read by any member of this class.
        /// </summary>
        private IXmlValidator _xmlValidator;
        private readonly ILogger _logger;

        protected BaseService(
            ILogger logger,
            IPlugin pluginService,
            ILocalizationService localizationService,
            IXmlValidator xmlValidator)
        {
            _xmlValidator = xmlValidator;
            _logger = logger;
            _pluginService = pluginService;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Uses the shared validator from SharedXmlValidatorStore.Value, so services built this way
        /// share one instance.
        /// </summary>
        protected BaseService(
            ILogger logger,
            IPlugin pluginService,
            ILocalizationService localizationService) : this(logger, pluginService, localizationService, SharedXmlValidatorStore.Value)
        {           
        }

        /// <summary>
        /// Return license state
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                // _preparedLicense separates "not asked yet" from a stored false. Without it, an
                // unlicensed result would call IsLicenseActive again on every read.
                if (_preparedLicense)
                {
                    return _isLicensed;
                }

                // IsLicenseActive returns false on any exception, so a failed check is cached as
                // unlicensed until the service is recreated.
                _isLicensed = _pluginService.IsLicenseActive();
                _preparedLicense = true;

                return _isLicensed;
            }
        }

        protected ILogger Logger => _logger;

        protected OperationResult OperationSucceed()
        {
            return new OperationResult();
        }

        /// <summary>
        /// Falls back to the common failure text when the caller has no specific resource name.
        /// </summary>
        protected OperationResult OperationFailed()
        {
            return new OperationResult(_localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed));
        }

        /// <summary>
        /// resourceName is a key such as a CoreStringResources value, not display text. GetResource
        /// looks up the text to show.
        /// </summary>
        protected OperationResult OperationFailed(string resourceName)
        {
            return new OperationResult(_localizationService.GetResource(resourceName));
        }

        protected OperationResult OperationFailedWithMessage(string message)
        {
            return new OperationResult(message);
        }

        protected OperationContentResult<T> OperationContentFailed<T>()
        {
            return OperationContentResult.Fail<T>(_localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed));
        }

        /// <summary>
        /// Uses the restricted-data text, not ProductIsNotLicensedVisitUs, so the user sees the
        /// generic access message.
        /// </summary>
        protected OperationContentResult<T> OperationFailedBecauseNotLicensed<T>()
        {
            return OperationContentResult.Fail<T>(_localizationService.GetResource(CoreStringResources.ExceptionRestrictedData));
        }

        protected OperationResult OperationFailedBecauseNotLicensed()
        {
            return new OperationResult(_localizationService.GetResource(CoreStringResources.ExceptionRestrictedData));
        }

        protected OperationContentResult<T> OperationContentFailed<T>(string resourceName)
        {
            return OperationContentResult.Fail<T>(_localizationService.GetResource(resourceName));
        }

        protected OperationContentResult<T> SuccessfulOperationContentResult<T>(T t)
        {
            return OperationContentResult.Successful(t);
        }
    }
}
