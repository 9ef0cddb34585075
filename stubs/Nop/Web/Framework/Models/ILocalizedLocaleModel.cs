// Stand-in for the host (Nop.*): the locale model of one language.
namespace Nop.Web.Framework.Models
{
    /// <summary>
    /// Represents localized locale model
    /// </summary>
    public interface ILocalizedLocaleModel
    {
        /// <summary>
        /// Gets or sets language identifier
        /// </summary>
        int LanguageId { get; set; }
    }
}
