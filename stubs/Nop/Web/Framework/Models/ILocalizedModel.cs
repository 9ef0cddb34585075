// Stand-in for the host (Nop.*): a view model with one locale model per language.
using System.Collections.Generic;

namespace Nop.Web.Framework.Models
{
    /// <summary>
    /// Represents localized model
    /// </summary>
    public interface ILocalizedModel<TLocalizedModel> where TLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Gets or sets localized locale models
        /// </summary>
        IList<TLocalizedModel> Locales { get; set; }
    }
}
