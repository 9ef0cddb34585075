using Nop.Web.Framework.Models;

namespace QuaroRo.Nop.Core.ViewModels
{
    /// <summary>
    /// Locale model of one language, as created by the controller's AddLocales.
    /// </summary>
    public interface ILocalizedEntityViewModel : ILocalizedLocaleModel
    {
    }
}
