/*
 * Implements a nopCommerce shipping-rate method that turns a cart request into zone-based delivery
 * options, and builds the plugin's admin menu and configuration URL. Numbers and text used by
 * these members come from two embedded resources, each loaded into a byte array by the static
 * constructor of EmbeddedData or EmbeddedStrings on first use of that class. Members read those
 * arrays by byte offset. Strings and byte blocks sit behind a variable-length prefix that gives
 * their byte length. The menu, configuration URL and fixed-rate members reach nopCommerce types
 * through DelegateBinding members, while GetShippingOptions calls the shipping, pricing and plugin
 * services directly.
 */
namespace DelegateBinding
{
    /// <summary>
    /// Immutable pair of a zone id and a redirect flag. The debugger shows it as { zoneId = ...,
    /// isRedirect = ... } and hides the backing fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute(
    "\\{ zoneId = {zoneId}, isRedirect = {isRedirect} }",
    Type = "<Anonymous Type>")
    ]
    internal sealed class ZoneRedirect<TZoneId, TIsRedirect>
    {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TZoneId _zoneId;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TIsRedirect _isRedirect;

        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public ZoneRedirect(TZoneId zoneId, TIsRedirect isRedirect)
        {
            _zoneId = zoneId;
            _isRedirect = isRedirect;
        }


        public TZoneId zoneId
        {
            get { return _zoneId; }
        }
        public TIsRedirect isRedirect
        {
            get { return _isRedirect; }
        }

        /// <summary>
        /// Computes (k1 * k2 + hash(zoneId)) * k3 + hash(isRedirect), where k1, k2 and k3 are the
        /// ints at bytes 168, 172 and 176 of the embedded data. Unless the build enables overflow
        /// checking, the multiplications wrap. EqualityComparer.Default hashes a null field to 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public int GetHashCode()
        => ( ( ( ( ( EmbeddedData.ReadInt32(168) ) * ( EmbeddedData.ReadInt32(172) ) ) + ( global::System.Collections.Generic.EqualityComparer<TZoneId>.Default.GetHashCode(_zoneId) ) ) * ( EmbeddedData.ReadInt32(176) ) ) + ( global::System.Collections.Generic.EqualityComparer<TIsRedirect>.Default.GetHashCode(_isRedirect) ) );
        /// <summary>
        /// Formats both fields with the embedded format string at offset 466. The null provider
        /// makes the current culture apply.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public string ToString()
        => global::System.String.Format(null, EmbeddedStrings.ReadString(466), new object[] { _zoneId, _isRedirect } );
    }

    /// <summary>
    /// Immutable holder of a single error value, shown in the debugger as { Error = ... }.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute(
    "\\{ Error = {Error} }",
    Type = "<Anonymous Type>")
    ]
    internal sealed class ErrorPayload<TError>
    {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TError _error;

        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public ErrorPayload(TError error)
        {
            _error = error;
        }


        public TError Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Computes k1 * k2 + hash(error), with k1 and k2 read from bytes 196 and 200 of the
        /// embedded data.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public int GetHashCode()
        => ( ( ( EmbeddedData.ReadInt32(196) ) * ( EmbeddedData.ReadInt32(200) ) ) + ( global::System.Collections.Generic.EqualityComparer<TError>.Default.GetHashCode(_error) ) );
        /// <summary>
        /// Formats the error with the embedded format string at offset 539.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public string ToString()
        => global::System.String.Format(null, EmbeddedStrings.ReadString(539), new object[] { _error } );
    }

    /// <summary>
    /// Immutable holder of an errors value, shown in the debugger as { Errors = ... }.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute(
    "\\{ Errors = {Errors} }",
    Type = "<Anonymous Type>")
    ]
    internal sealed class ErrorsPayload<TErrors>
    {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TErrors _errors;

        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public ErrorsPayload(TErrors errors)
        {
            _errors = errors;
        }


        public TErrors Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Computes k1 * k2 + hash(errors), with k1 and k2 read from bytes 216 and 220.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public int GetHashCode()
        => ( ( ( EmbeddedData.ReadInt32(216) ) * ( EmbeddedData.ReadInt32(220) ) ) + ( global::System.Collections.Generic.EqualityComparer<TErrors>.Default.GetHashCode(_errors) ) );
        /// <summary>
        /// Formats the errors with the embedded format string at offset 574.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute]
        public string ToString()
        => global::System.String.Format(null, EmbeddedStrings.ReadString(574), new object[] { _errors } );
    }
}

namespace DelegateBinding
{
    internal sealed class EmbeddedData
    {
        internal static readonly byte[] data;
        internal readonly int version;

        /// <summary>
        /// Runs once, before the first use of EmbeddedData, so data is filled before any Read* or
        /// CopyPrefixedBytes call.
        /// </summary>
        static EmbeddedData()
        {
            if (data == null)
            {
                // The resource name is stored Base64-encoded and is decoded as UTF-8 before the
                // lookup in the executing assembly's manifest resources.
                global::System.String resourceName = "Q29tRXh0ZW4uTm9wLlBsdWdpbnMuWm9uYWJsZVNoaXBwaW5nJQ==";;byte[] resourceNameBytes = global::System.Convert.FromBase64String(resourceName);
                resourceName = global::System.Text.Encoding.UTF8.GetString(resourceNameBytes, 0, resourceNameBytes.Length);
                global::System.IO.Stream stream = global::System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                // The result becomes the shared array for every reader. An exception here surfaces
                // as a TypeInitializationException on the first use of EmbeddedData.
                data = ResourceDecryptor.DecryptResourceWithFallback(97L, stream);
            }
        }

        /// <summary>
        /// Reads four bytes in the machine's byte order; ReadInt32(168), for example, uses bytes
        /// 168 to 171. BitConverter throws if fewer than four bytes remain.
        /// </summary>
        internal static int ReadInt32(int offset)
        => global::System.BitConverter.ToInt32(data, offset);

        /// <summary>
        /// Reads eight bytes from offset to offset + 7.
        /// </summary>
        internal static long ReadInt64(int offset)
        => global::System.BitConverter.ToInt64(data, offset);

        internal static float ReadSingle(int offset)
        => global::System.BitConverter.ToSingle(data, offset);

        internal static double ReadDouble(int offset)
        => global::System.BitConverter.ToDouble(data, offset);

        /// <summary>
        /// Reads a length prefix at offset, then copies that many bytes of data into destination.
        /// </summary>
        internal static void CopyPrefixedBytes(global::System.Array destination, int offset) {
            int length = 0;

            // Top bit clear: the first byte alone is the length, 0 to 127, and one byte is
            // skipped.
            if ((data[offset] & 0x80) == 0) {
                length = (int)(data[offset]);
                offset++;
            } else if ((data[offset] & 0x40) == 0) {
                // Prefix bits 10: a 14-bit length made from the low six bits of the first byte and
                // the whole second byte. For example, 0x81 0x05 gives (0x01 << 8) | 0x05 = 261,
                // and two bytes are skipped.
                length = (int)(data[offset] & ~0x80) << 8;
                length |= (int)data[offset + 1];
                offset += 2;
            } else {
                // Prefix bits 11: a 30-bit length made from the low six bits of the first byte and
                // the next three bytes, and four bytes are skipped.
                length = (int)(data[offset] & ~0xC0) << 24;
                length |= (int)data[offset + 1] << 16;
                length |= (int)data[offset + 2] << 8;
                length |= (int)data[offset + 3];
                offset += 4;
            }

            // A zero length leaves destination untouched.
            if (length < 1)
                return;

            // The length counts bytes, not elements, and copying starts at the beginning of
            // destination. Buffer.BlockCopy throws if destination is not a primitive array or is
            // too short.
            global::System.Buffer.BlockCopy(data, offset, destination, 0, length);
        }
    }
}

namespace QuaroRo.Nop.Plugins.ZonableShipping
{
    /// <summary>
    /// Carries an optional error message; Error is null until set.
    /// </summary>
    public class SimpleJsonResult
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String _error;

        public SimpleJsonResult()
        {
        }

        public System.String Error
        {
            get => _error;
            set => _error = value;
        }
    }

    /// <summary>
    /// Shipping-rate plugin whose options come from the zonable shipping service created by
    /// _serviceFactory. The same factory is also passed to the base class.
    /// </summary>
    public class ZonableShippingNopPlugin : global::QuaroRo.Nop.Core.Infrastructure.QuaroRoNopPlugin, global::Nop.Services.Shipping.IShippingRateComputationMethod, global::Nop.Services.Plugins.IPlugin
    {
        private readonly QuaroRo.Plugins.Core.Base.IIdentityConvertor<System.Int32> _identityConvertor;
        private readonly global::Nop.Core.IWebHelper _webHelper;
        private readonly global::Nop.Services.Stores.IStoreService _storeService;
        private readonly global::Nop.Core.IWorkContext _workContext;
        private readonly global::Nop.Core.IStoreContext _storeContext;
        private readonly global::QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces.IZonableShippingServiceFactory _serviceFactory;
        private readonly global::Nop.Services.Catalog.IPriceCalculationService _priceCalculationService;
        private readonly global::Nop.Services.Shipping.IShippingService _shippingService;

        public ZonableShippingNopPlugin(QuaroRo.Plugins.Core.Base.IIdentityConvertor<System.Int32> identityConvertor, global::Nop.Core.IWebHelper webHelper, global::Nop.Services.Stores.IStoreService storeService, global::Nop.Core.IWorkContext workContext, global::Nop.Core.IStoreContext storeContext, global::QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces.IZonableShippingServiceFactory serviceFactory, global::Nop.Services.Catalog.IPriceCalculationService priceCalculationService, global::Nop.Services.Shipping.IShippingService shippingService)
        : base(serviceFactory)
        {
            _identityConvertor = identityConvertor;
            _webHelper = webHelper;
            _storeService = storeService;
            _workContext = workContext;
            _storeContext = storeContext;
            _serviceFactory = serviceFactory;
            _priceCalculationService = priceCalculationService;
            _shippingService = shippingService;
        }

        /// <summary>
        /// Builds a root menu node with two children. The localization service comes from
        /// PluginServiceFactoryReader applied to this plugin, not from _serviceFactory.
        /// </summary>
        public override global::Nop.Web.Framework.Menu.SiteMapNode GetPluginMenu() {
            var localizationService = DelegateBinding.LocalizationServiceCreator.InvokeOn(DelegateBinding.PluginServiceFactoryReader.Invoke(this));

            var item = DelegateBinding.SiteMapNodeCreator.Invoke();
            DelegateBinding.SiteMapNodeSystemNameSetter.InvokeOn(item, DelegateBinding.EmbeddedStrings.ReadString(789));
            DelegateBinding.SiteMapNodeTitleSetter.InvokeOn(item, DelegateBinding.LocalizedResourceLookup.InvokeOn(localizationService, DelegateBinding.EmbeddedStrings.ReadString(822)));
            // Visibility is true when the embedded int is nonzero.
            DelegateBinding.SiteMapNodeVisibilitySetter.InvokeOn(item, DelegateBinding.EmbeddedData.ReadInt32(236) != 0);
            var routeValues = DelegateBinding.RouteValuesCreator.Invoke();
            // The route key at offset 905 is also used by the second node, each time with a
            // different value.
            DelegateBinding.RouteValueAdder.InvokeOn(routeValues, DelegateBinding.EmbeddedStrings.ReadString(905), DelegateBinding.RootMenuNodeRouteValue.Value);
            DelegateBinding.SiteMapNodeRouteValuesSetter.InvokeOn(item, routeValues);
            // The root is reached by URL, while the second node is reached by controller and
            // action.
            DelegateBinding.SiteMapNodeUrlSetter.InvokeOn(item, DelegateBinding.RootMenuNodeUrl.Text);

            var item2 = DelegateBinding.SiteMapNodeCreator.Invoke();
            DelegateBinding.SiteMapNodeSystemNameSetter.InvokeOn(item2, DelegateBinding.EmbeddedStrings.ReadString(914));
            DelegateBinding.SiteMapNodeTitleSetter.InvokeOn(item2, DelegateBinding.LocalizedResourceLookup.InvokeOn(localizationService, DelegateBinding.EmbeddedStrings.ReadString(967)));
            DelegateBinding.SiteMapNodeVisibilitySetter.InvokeOn(item2, DelegateBinding.EmbeddedData.ReadInt32(240) != 0);
            var routeValues2 = DelegateBinding.RouteValuesCreator.Invoke();
            DelegateBinding.RouteValueAdder.InvokeOn(routeValues2, DelegateBinding.EmbeddedStrings.ReadString(905), DelegateBinding.EmbeddedStrings.ReadString(1054));
            DelegateBinding.SiteMapNodeRouteValuesSetter.InvokeOn(item2, routeValues2);
            DelegateBinding.SiteMapNodeControllerSetter.InvokeOn(item2, DelegateBinding.EmbeddedStrings.ReadString(1065));
            DelegateBinding.SiteMapNodeActionSetter.InvokeOn(item2, DelegateBinding.EmbeddedStrings.ReadString(1096));

            var item3 = DelegateBinding.SiteMapNodeCreator.Invoke();
            // The third node links by URL only and sets no route values.
            DelegateBinding.SiteMapNodeUrlSetter.InvokeOn(item3, DelegateBinding.EmbeddedStrings.ReadString(1107));
            DelegateBinding.SiteMapNodeSystemNameSetter.InvokeOn(item3, DelegateBinding.EmbeddedStrings.ReadString(1241));
            // Its title is looked up from the shared LabelHelp resource key instead of an embedded
            // string.
            DelegateBinding.SiteMapNodeTitleSetter.InvokeOn(item3, DelegateBinding.LocalizedResourceLookup.InvokeOn(localizationService, global::QuaroRo.Plugins.Core.CoreStringResources.LabelHelp));
            DelegateBinding.SiteMapNodeVisibilitySetter.InvokeOn(item3, DelegateBinding.EmbeddedData.ReadInt32(244) != 0);

            // Only the root is returned; the other two nodes appear as its children, second node
            // first.
            DelegateBinding.SiteMapNodeListAdder.InvokeOn(DelegateBinding.SiteMapNodeChildren.InvokeOn(item), item2);
            DelegateBinding.SiteMapNodeListAdder.InvokeOn(DelegateBinding.SiteMapNodeChildren.InvokeOn(item), item3);
            return item;
        }

        public global::Nop.Services.Shipping.ShippingRateComputationMethodType ShippingRateComputationMethodType
        {
            // A cast to an enum accepts any int, so the embedded value is not checked against the
            // defined members.
            get { return (global::Nop.Services.Shipping.ShippingRateComputationMethodType)DelegateBinding.EmbeddedData.ReadInt32(248); }
        }

        /// <summary>
        /// Gets a shipment tracker
        /// </summary>
        public global::Nop.Services.Shipping.Tracking.IShipmentTracker ShipmentTracker
        {
            get { throw DelegateBinding.NotImplementedExceptionCreator.Invoke(); }
        }

        /// <summary>
        ///  Gets available shipping options
        /// </summary>
        /// <param name="getShippingOptionRequest">A request for getting shipping options</param>
        /// <returns>Represents a response of getting shipping rate options</returns>
        public global::Nop.Services.Shipping.GetShippingOptionResponse GetShippingOptions(global::Nop.Services.Shipping.GetShippingOptionRequest getShippingOptionRequest)
        {
            if (getShippingOptionRequest == null)
                throw new System.ArgumentNullException(nameof(getShippingOptionRequest));

            var response = new global::Nop.Services.Shipping.GetShippingOptionResponse();

            // A null item list and an empty one both end in an error response rather than an
            // exception.
            if (getShippingOptionRequest.Items == null || !System.Linq.Enumerable.Any(getShippingOptionRequest.Items))
            {
                response.AddError("No shipment items");
                return response;
            }

            // The null-conditional makes a missing address and a missing country the same case.
            if (getShippingOptionRequest.ShippingAddress?.CountryId == null)
            {
                response.AddError("Shipping address is not set");
                return response;
            }

            // The request is put in the library's terms: the address as identities, the weight of
            // the items and the subtotal of the cart.
            var deliveryRequest = new global::QuaroRo.Plugins.ZonableShipping.Models.DeliveryRequest
            {
                // Nop integer ids become the library's identities through _identityConvertor.
                CountryId = _identityConvertor.ToIdentity(getShippingOptionRequest.ShippingAddress.CountryId.Value),
                ProvinceId = getShippingOptionRequest.ShippingAddress.StateProvinceId.HasValue ? _identityConvertor.ToIdentity(getShippingOptionRequest.ShippingAddress.StateProvinceId.Value) : null,
                ZipCode = getShippingOptionRequest.ShippingAddress.ZipPostalCode,
                Weight = _shippingService.GetTotalWeight(getShippingOptionRequest, ignoreFreeShippedItems: true),
                OrderSubTotal = System.Linq.Enumerable.Sum(getShippingOptionRequest.Items, item => _priceCalculationService.GetSubTotal(item.ShoppingCartItem))
            };

            // A new zonable shipping service is requested from the factory on each call.
            var deliveryOptions = _serviceFactory.CreateZonableShippingService().GetDeliveryOptions(deliveryRequest);
            // On failure the response carries the library's error message and no options.
            if (!deliveryOptions.IsSuccessful)
            {
                response.AddError(deliveryOptions.ErrorMessage);
                return response;
            }

            // The delivery dates are named in the working language, else by their default name.
            var localizationItemService = _serviceFactory.CreateLocalizationItemService();
            // The language id is read once and used for every option.
            var languageId = _workContext.WorkingLanguage.Id;
            // Each delivery option becomes one shipping option, in the order of Content. An empty
            // Content gives a response with neither options nor errors.
            foreach (var deliveryOption in deliveryOptions.Content)
            {
                response.ShippingOptions.Add(new global::Nop.Services.Shipping.ShippingOption
                {
                    Name = deliveryOption.ShippingProviderName,
                    Description = deliveryOption.DeliveryDates == null ? null : localizationItemService.GetLocalized(deliveryOption.DeliveryDates, x => x.Name, languageId),
                    Rate = deliveryOption.Price
                });
            }

            return response;
        }

        /// <summary>
        /// Gets a fixed shipping rate (if shipping rate computation method allows it and the rate can be calculated before checkout).
        /// </summary>
        /// <param name="getShippingOptionRequest">A request for getting shipping options</param>
        /// <returns>Fixed shipping rate; or null in case there's no fixed shipping rate</returns>
        public decimal? GetFixedRate(global::Nop.Services.Shipping.GetShippingOptionRequest getShippingOptionRequest)
        {
            // r starts as null, and the method returns whatever NullableDecimalReset.Reset leaves
            // in it.
            decimal? r = default(System.Nullable<decimal>);
            DelegateBinding.NullableDecimalReset.Reset(ref r);
            return r;
        }

        /// <summary>
        /// Gets a configuration page URL
        /// </summary>
        public override string GetConfigurationPageUrl()
        {
            // useSsl starts as null and is passed by reference to NullableBoolResetter.Reset
            // before it is used as the SSL flag.
            bool? useSsl = default(System.Nullable<bool>);
            DelegateBinding.NullableBoolResetter.Reset(ref useSsl);
            // The embedded path at offset 1387 is appended to the store location that _webHelper
            // returns.
            return DelegateBinding.TextConcatenator.Invoke(DelegateBinding.StoreLocationReader.InvokeOn(_webHelper, useSsl), DelegateBinding.EmbeddedStrings.ReadString(1387));
        }

        /// <summary>
        /// Prepends the embedded text at offset 1442 to value.
        /// </summary>
        private static string AddPrefix(string value)
        {
            return DelegateBinding.TextConcatenator.Invoke(DelegateBinding.EmbeddedStrings.ReadString(1442), value);
        }

        private static string RemovePrefix(string value)
        {
            // Passes the same embedded text as AddPrefix to TextReplacer with an empty
            // replacement, so the two methods mirror each other.
            return DelegateBinding.TextReplacer.InvokeOn(value, DelegateBinding.EmbeddedStrings.ReadString(1442), "");
        }
    }
}
namespace DelegateBinding
{
    /// <summary>
    /// Holds the embedded text table that ReadString reads by byte offset.
    /// </summary>
    internal sealed class EmbeddedStrings {
        internal static readonly byte[] data;

        /// <summary>
        /// Loads the same way as EmbeddedData, but from its own resource.
        /// </summary>
        static EmbeddedStrings()
        {
            if (data == null)
            {
                global::System.String resourceName = "Q29tRXh0ZW4uTm9wLlBsdWdpbnMuWm9uYWJsZVNoaXBwaW5nJA==";;byte[] resourceNameBytes = global::System.Convert.FromBase64String(resourceName);
                resourceName = global::System.Text.Encoding.UTF8.GetString(resourceNameBytes, 0, resourceNameBytes.Length);
                global::System.IO.Stream stream = global::System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = ResourceDecryptor.DecryptResourceWithFallback(97L, stream);
            }
        }

        /// <summary>
        /// Uses the same length prefix as CopyPrefixedBytes. Here the length counts bytes of UTF-16
        /// text, so a length of 10 decodes to 5 characters.
        /// </summary>
        internal static global::System.String ReadString(int offset) {
            int length = 0;

            if ((data[offset] & 0x80) == 0) {
                length = (int)(data[offset]);
                offset++;
            } else if ((data[offset] & 0x40) == 0) {
                length = (int)(data[offset] & ~0x80) << 8;
                length |= (int)data[offset + 1];
                offset += 2;
            } else {
                length = (int)(data[offset] & ~0xC0) << 24;
                length |= (int)data[offset + 1] << 16;
                length |= (int)data[offset + 2] << 8;
                length |= (int)data[offset + 3];
                offset += 4;
            }

            // A zero length yields string.Empty without decoding.
            if (length < 1)
                return string.Empty;

            global::System.String result = global::System.Text.Encoding.Unicode.GetString(data, offset, length);
            // Interning makes repeated reads of one offset, or of equal text, return the same
            // string instance.
            return global::System.String.Intern(result);
        }
    }
}
