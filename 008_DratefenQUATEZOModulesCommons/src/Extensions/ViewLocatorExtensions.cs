/*
 * Adds a view through an IViewLocator and registers it with a layout service, using window
 * properties looked up by composition name when the caller passes none. The two services live in
 * static Lazy fields that every locator shares, set by SetLayoutService.
 */
using System;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;

namespace Dratefen.QUATEZO.Modules.Commons.Extensions
{
    public static class ViewLocatorExtensions
    {
        /// <summary>
        /// Must be set through SetLayoutService before AddViewEx runs with a non-null view, or
        /// reading Value fails on the null field.
        /// </summary>
        static Lazy<ILayoutService> _layoutService;
        static Lazy<IWindowConfigService> _winConfigService;

        public static void SetLayoutService(this IViewLocator viewLocator, Lazy<IWindowConfigService> winConfigService, Lazy<ILayoutService> layoutService)
        {
            _winConfigService = winConfigService;
            _layoutService = layoutService;
        }

        public static System.Windows.Controls.UserControl AddViewEx(this IViewLocator viewLocator, string compositionName,
                                                     Context context = null, bool newWindow = true, IControlProperties properties = null)
        {
            System.Windows.Controls.UserControl view = null;

            view = viewLocator.AddView(compositionName, context, newWindow);
            if (view != null && _layoutService.Value != null)
            {
                if (properties == null && _winConfigService.Value != null)
                {
                    properties = _winConfigService.Value.GetProperty(compositionName);
                }
                _layoutService.Value.AddUIComponent(view, properties);
            }

            return view;
        }
    }
}
