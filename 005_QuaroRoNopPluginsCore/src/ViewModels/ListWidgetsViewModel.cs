/*
 * View models for listing widgets. The list model owns one mutable list, created empty at
 * construction, and each entry holds a widget's system name, display name and the controller,
 * action and route values needed to build its link.
 */
using System.Collections.Generic;
using QuaroRo.Nop.Core.ViewModels;
using Microsoft.AspNetCore.Routing;

namespace QuaroRo.Nop.Plugins.Core.ViewModels
{
    public class ListWidgetsViewModel
    {
        /// <summary>
        /// Read-only field, so the list object is never replaced; callers fill it through the
        /// Widgets property.
        /// </summary>
        private readonly List<WidgetViewModel> _widgets;
        public ListWidgetsViewModel()
        {
            _widgets = new List<WidgetViewModel>();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so adding to it changes this model directly.
        /// </summary>
        public List<WidgetViewModel> Widgets => _widgets;
    }

    public class WidgetViewModel
    {
        private string _systemName;
        private string _name;
        private string _actionName;
        private string _controllerName;
        /// <summary>
        /// Null until set, because the constructor does not create a dictionary.
        /// </summary>
        private RouteValueDictionary _routeValues;

        public WidgetViewModel()
        {

        }

        public string SystemName
        {
            get => _systemName;
            set => _systemName = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string ActionName
        {
            get => _actionName;
            set => _actionName = value;
        }

        public string ControllerName
        {
            get => _controllerName;
            set => _controllerName = value;
        }

        public RouteValueDictionary RouteValues
        {
            get => _routeValues;
            set => _routeValues = value;
        }
    }
}
