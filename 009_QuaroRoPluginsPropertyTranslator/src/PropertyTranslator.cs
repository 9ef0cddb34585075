/*
 * Declares enums that select the sort field, the sort direction, a primary filter and a text match
 * mode.
 */
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;

namespace QuaroRo.Plugins.PropertyTranslator
{
    public enum OrderBy
    {
        /// <summary>
        /// Default is the zero value, so an unset OrderBy field resolves here.
        /// </summary>
        Default,
        Name,
        Value
    }

    public enum OrderDirection
    {
        Asc,
        Desc
    }

    public enum PrimaryFilter
    {
        All,
        SecondResourceNotTranslated,
        Same
    }

    public enum MatchOperation
    {
        Contains,
        StartWith
    }
}
