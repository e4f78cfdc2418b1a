/*
 * Contract for one layout, which hosts user controls described by IControlProperties and arranges
 * them by an integer style. It exposes its root UIElement and can be activated, deactivated and
 * saved.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tellevex.Kali.Common.Service
{
    public interface ILayout
    {
        LayoutProperties Properties { get; set; }

        void AddUIControl(UserControl uc, IControlProperties properties);
        void DeleteUIComponent(UserControl uc);

        void ActivateUIComponent(UserControl uc);

        bool ArrangeUIComponents(int style);

        UIElement Layout { get; }

        bool DeactivateLayout();
        void ActivateLayout();

        bool? AddModalDialog(UserControl uc, IControlProperties properties);

        void SaveLayout();
        
        /// <summary>
        /// Unlike SaveLayout, returns the LayoutProperties stored under the given name.
        /// </summary>
        LayoutProperties SaveLayoutAs(string name);

    }
}
