/*
 * Base MVC controller for plugin controllers that keeps the injected settings service, service
 * factory and identity convertor, and resolves a logger and a language service lazily from the
 * service factory. CheckLicense reads the license status and writes it onto the ViewBag through
 * dynamic member-set call sites, which are built once and cached in static fields. When the
 * product is not licensed, it also writes a localized message that includes the product address.
 * The other helpers build the settings route, produce access-denied responses and fill localized
 * view models with one entry per language.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Holders;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.CSharp.RuntimeBinder;
using Nop.Services.Configuration;
using Nop.Web.Framework.Controllers;

namespace QuaroRo.Nop.Core.Controllers {
    public abstract class BaseQuaroRoController : BasePluginController
{
      /// <summary>
      /// These two are cached on first access by the Logger and LanguageService getters rather than
      /// injected.
      /// </summary>
      private ILogger _logger;
      private ILanguageService _languageService;
      /// <summary>
      /// This field is not read-only, so the internal SettingService setter can replace it after
      /// construction.
      /// </summary>
      private ISettingService _settingService;
      private readonly ICoreServiceFactory _serviceFactory;
      private readonly IIdentityConvertor<int> _identityConvertor;

      /// <summary>
      /// The settings service goes through SettingServiceAssigner, while the other two are stored
      /// directly and cannot change afterwards.
      /// </summary>
      protected BaseQuaroRoController(ISettingService settingService, ICoreServiceFactory serviceFactory, IIdentityConvertor<int> identityConvertor)
{
        SettingServiceAssigner.Call(this, settingService);
        _serviceFactory = serviceFactory;
        _identityConvertor = identityConvertor;
      }

      protected internal ISettingService SettingService
{
        get
{
          return _settingService;
        }
        internal set
{
          _settingService = value;
        }
      }

      /// <summary>
      /// Call this before rendering a view that reads these ViewBag entries; the flag is always
      /// written, the message only when the product is unlicensed.
      /// </summary>
      protected void CheckLicense()
{
        bool isLicensed = GoldenBoard.Invoke(LicenseStatusReader.Invoke(ServiceFactoryReader.Call(this)));
        // The call site lives in a static cache shared by every controller that derives from this
        // class, so the binder is created only on the first call; its flags, argument count and
        // slot indices come from embedded resource values.
        if (CallSiteCache.LicenseCheckCallSite == null)
{
          int binderFlags = EmbeddedResourceReader.ReadInt32(404);
          string memberName = StringPool.ReadString(1498);
          Type context = TypeFromHandleConverter.Call(ControllerTypeHandleProvider.GetBaseControllerHandle());
          CSharpArgumentInfo[] arguments = BinderArgumentArrayFactory.CreateBinderArgumentInfoArray(EmbeddedResourceReader.ReadInt32(408));
          arguments[EmbeddedResourceReader.ReadInt32(412)] = BinderArgumentInfoFactory.Call((CSharpArgumentInfoFlags)EmbeddedResourceReader.ReadInt32(416), CallSiteArgumentName.Text);
          arguments[EmbeddedResourceReader.ReadInt32(420)] = BinderArgumentInfoFactory.Call((CSharpArgumentInfoFlags)EmbeddedResourceReader.ReadInt32(424), CallSiteArgumentName.Text);
          // The binder describes a dynamic member assignment whose two arguments are the ViewBag
          // receiver and the bool value, matching the delegate signature of the site.
          CallSiteCache.LicenseCheckCallSite = BoolSetterCallSiteFactory.Call(SetMemberBinderFactory.Call((CSharpBinderFlags)binderFlags, memberName, context, arguments));
        }
        // Invokes the site's Target with the site itself as the first argument, as dynamic call
        // sites require, which sets the member on the ViewBag to the license result.
        BoolCallSiteInvoker.Invoke(CallSiteCache.LicenseCheckCallSite.Target, CallSiteCache.LicenseCheckCallSite, ViewBagReader.Call(this), isLicensed);
        if (!isLicensed)
{
          // The localized not-licensed text is followed by a formatted fragment built around the
          // address from ProductUrlReader.
          string message = LocalizedTextLookup.Invoke(LocalizationServiceResolver.Invoke(ServiceFactoryReader.Call(this)), CoreStringResources.ProductIsNotLicensedVisitUs);
          string productUrl = ProductUrlReader.Invoke(this);
          message = StringConcatenator.Call(message, MessageFormatter.Call(StringPool.ReadString(1519), productUrl, StringPool.ReadString(1540)));
          // This site is built once like the flag site, but it is typed for a string value.
          if (CallSiteCache.UrlCallSite == null)
{
            int binderFlags = EmbeddedResourceReader.ReadInt32(428);
            string memberName = StringPool.ReadString(1607);
            Type context = TypeFromHandleConverter.Call(ControllerTypeHandleProvider.GetBaseControllerHandle());
            CSharpArgumentInfo[] arguments = BinderArgumentArrayFactory.CreateBinderArgumentInfoArray(EmbeddedResourceReader.ReadInt32(432));
            arguments[EmbeddedResourceReader.ReadInt32(436)] = BinderArgumentInfoFactory.Call((CSharpArgumentInfoFlags)EmbeddedResourceReader.ReadInt32(440), CallSiteArgumentName.Text);
            arguments[EmbeddedResourceReader.ReadInt32(444)] = BinderArgumentInfoFactory.Call((CSharpArgumentInfoFlags)EmbeddedResourceReader.ReadInt32(448), CallSiteArgumentName.Text);
            CallSiteCache.UrlCallSite = StringSetterCallSiteFactory.Call(SetMemberBinderFactory.Call((CSharpBinderFlags)binderFlags, memberName, context, arguments));
          }
          StringCallSiteInvoker.Invoke(CallSiteCache.UrlCallSite.Target, CallSiteCache.UrlCallSite, ViewBagReader.Call(this), message);
        }
      }

      protected internal ICoreServiceFactory ServiceFactory
{
        get
{
          return _serviceFactory;
        }
      }

      protected internal IIdentityConvertor<int> IdentityConvertor
{
        get
{
          return _identityConvertor;
        }
      }

      /// <summary>
      /// If the resolver returns null, the field stays null and the next access resolves again.
      /// </summary>
      protected ILogger Logger
{
        get
{
          if (_logger == null)
{
            _logger = LoggerResolver.Invoke(ServiceFactoryReader.Call(this));
          }
          return _logger;
        }
      }

      /// <summary>
      /// Resolved on first access and then cached, in the same way as Logger.
      /// </summary>
      protected internal ILanguageService LanguageService
{
        get
{
          if (_languageService == null)
{
            _languageService = LanguageServiceResolver.Invoke(ServiceFactoryReader.Call(this));
          }
          return _languageService;
        }
      }

      /// <summary>
      /// The base returns an empty string; subclasses override it to supply a product page address.
      /// </summary>
      protected internal virtual string GetProductUrl()
{
        return string.Empty;
      }

      /// <summary>
      /// Builds a route whose controller is copied from the current request's route values and
      /// whose action and extra route value come from fixed entries, then passes it to
      /// ModelViewFactory with this controller.
      /// </summary>
      public ActionResult Settings()
{
        ConfigureRoute route = ConfigureRouteFactory.Call();
        RouteControllerSetter.Invoke(route, ValueToStringConverter.Invoke(RouteValueByKeyReader.Invoke(RouteValuesReader.Invoke(RouteDataReader.Call(this)), StringPool.ReadString(1642))));
        RouteActionSetter.Invoke(route, StringPool.ReadString(1663));
        RouteValueDictionary routeValues = RouteValueDictionaryFactory.Call();
        RouteValueAdder.Invoke(routeValues, StringPool.ReadString(1682), ObjectPayloadHolder.Payload);
        RouteValuesAssigner.Invoke(route, routeValues);
        return ModelViewFactory.Invoke(this, route);
      }

      /// <summary>
      /// Because new hides the base method, calls through a base-typed reference still reach the
      /// original; this version redirects and passes the current request path wrapped in a
      /// PageReference.
      /// </summary>
      protected new ActionResult AccessDeniedView()
{
        return ActionRedirector.Invoke(this, StringPool.ReadString(1691), StringPool.ReadString(1716), new PageReference<PathString>(PathStringResolver.Invoke(RequestReader.Call(this))));
      }

      /// <summary>
      /// Wraps the caller's message in an ErrorReport and returns it as JSON without checking it.
      /// </summary>
      protected JsonResult AccessDeniedJson(string errorMessage)
{
        return JsonResultFactory.Invoke(this, new ErrorReport<string>(errorMessage));
      }

      /// <summary>
      /// Works like AccessDeniedJson, but uses the localized insufficient-permissions text.
      /// </summary>
      protected JsonResult AccessDeniedNotSufficientPermissionsJson()
{
        return JsonResultFactory.Invoke(this, new ErrorReport<string>(LocalizedTextLookup.Invoke(LocalizationServiceResolver.Invoke(ServiceFactoryReader.Call(this)), CoreStringResources.ExceptionNotSufficientPermissions)));
      }

      protected void AddLocales<TLocalizedModelLocal>(IList<TLocalizedModelLocal> locales) where TLocalizedModelLocal : ILocalizedEntityViewModel
{
        AddLocales<TLocalizedModelLocal>(locales, null);
      }

      /// <summary>
      /// Appends one new model for each language the language service returns and never clears the
      /// list, so calling twice yields duplicate languages; an empty language list adds nothing.
      /// </summary>
      protected void AddLocales<TLocalizedModelLocal>(IList<TLocalizedModelLocal> locales, Action<TLocalizedModelLocal, int> configure) where TLocalizedModelLocal : ILocalizedEntityViewModel
{
        List<Language>.Enumerator enumerator = LanguageEnumeratorFactory.Invoke(AllLanguagesReader.Invoke(LanguageServiceReader.Call(this)));
        try
{
          while (LanguageEnumeratorAdvancer.Call(ref enumerator))
{
            Language language = EnumeratorCurrent.Call(ref enumerator);
            // The model type needs a public parameterless constructor; otherwise creation throws
            // at run time.
            TLocalizedModelLocal locale = Activator.CreateInstance<TLocalizedModelLocal>();
            // The language's id goes through the identity convertor before it is assigned, so
            // configure receives the converted value.
            locale.LanguageId = IdentityConversion.Invoke(IdentityConvertorReader.Call(this), LanguageIdExtractor.Invoke(language));
            if (configure != null)
{
              configure(locale, locale.LanguageId);
            }
            locales.Add(locale);
          }
        }
        finally
{
          // Runs even if configure or Add throws, so the enumerator is always released.
          enumerator.Dispose();
        }
      }

      /// <summary>
      /// Returns a named layout view with the given model instead of the default view for the
      /// action.
      /// </summary>
      protected ActionResult ViewCoreLayout(object model)
{
        return NamedViewFactory.Invoke(this, StringPool.ReadString(1733), model);
      }

      /// <summary>
      /// The static fields here are shared across all controller instances and subclasses; a null
      /// field means its call site has not been built yet.
      /// </summary>
      private static class CallSiteCache
{
        public static CallSite<Func<CallSite, object, bool, object>> LicenseCheckCallSite;
        public static CallSite<Func<CallSite, object, string, object>> UrlCallSite;
      }
    }
}
