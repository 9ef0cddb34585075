// Stand-in for the host (Nop.*): base MVC controller of the host, with the access-denied, JSON error and locale helpers.
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Localization;
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Controllers
{
    /// <summary>
    /// Base controller
    /// </summary>
    public abstract class BaseController : Controller
    {
        /// <summary>
        /// Access denied view: redirects to the admin access-denied page, passing the URL that was denied
        /// </summary>
        protected virtual IActionResult AccessDeniedView()
        {
            return RedirectToAction("AccessDenied", "Security", new { area = AreaNames.Admin, pageUrl = $"{Request.Path}{Request.QueryString}" });
        }

        /// <summary>
        /// Error's JSON data
        /// </summary>
        protected JsonResult ErrorJson(string error)
        {
            return Json(new { error });
        }

        /// <summary>
        /// Error's JSON data for a grid
        /// </summary>
        protected JsonResult ErrorForKendoGridJson(string errorMessage)
        {
            return Json(new { Errors = errorMessage });
        }

        /// <summary>
        /// Access denied JSON data for a grid
        /// </summary>
        protected JsonResult AccessDeniedKendoGridJson()
        {
            return ErrorForKendoGridJson(GetAccessDeniedMessage());
        }

        /// <summary>
        /// Access denied JSON data for DataTables
        /// </summary>
        protected JsonResult AccessDeniedDataTablesJson()
        {
            return ErrorJson(GetAccessDeniedMessage());
        }

        private string GetAccessDeniedMessage()
        {
            return HttpContext.RequestServices.GetRequiredService<ILocalizationService>().GetResource("Admin.AccessDenied.Description");
        }

        /// <summary>
        /// Add locales for localizable entities: one locale model per language (hidden ones too)
        /// </summary>
        protected virtual void AddLocales<TLocalizedModelLocal>(ILanguageService languageService,
            IList<TLocalizedModelLocal> locales) where TLocalizedModelLocal : ILocalizedLocaleModel
        {
            AddLocales(languageService, locales, null);
        }

        /// <summary>
        /// Add locales for localizable entities; configure fills each locale model with its language id
        /// </summary>
        protected virtual void AddLocales<TLocalizedModelLocal>(ILanguageService languageService,
            IList<TLocalizedModelLocal> locales, Action<TLocalizedModelLocal, int> configure) where TLocalizedModelLocal : ILocalizedLocaleModel
        {
            foreach (var language in languageService.GetAllLanguages(true))
            {
                var locale = Activator.CreateInstance<TLocalizedModelLocal>();
                locale.LanguageId = language.Id;

                configure?.Invoke(locale, locale.LanguageId);

                locales.Add(locale);
            }
        }
    }
}
