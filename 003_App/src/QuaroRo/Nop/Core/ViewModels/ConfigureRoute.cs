/*
 * Holds a controller name, an action name and route values that together name an MVC route. All
 * three start null, because the constructor assigns nothing.
 */
using Microsoft.AspNetCore.Routing;

namespace QuaroRo.Nop.Core.ViewModels
{
    public class ConfigureRoute
    {
        #region members

        private string _controller;
        private string _action;
        private RouteValueDictionary _routeValues;

        #endregion
        #region constructors

        public ConfigureRoute()
        {

        }

        #endregion
        #region getters/setters

        public string Controller
        {
            get => _controller;
            set => _controller = value;
        }

        public string Action
        {
            get => _action;
            set => _action = value;
        }

        /// <summary>
        /// These extra route values are passed along with the controller and action; the property
        /// stays null unless a caller assigns a dictionary.
        /// </summary>
        public RouteValueDictionary RouteValues
        {
            get => _routeValues;
            set => _routeValues = value;
        }

        #endregion
    }
}
