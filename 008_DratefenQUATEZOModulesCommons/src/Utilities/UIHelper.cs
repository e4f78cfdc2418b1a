using System.Windows;
using System.Windows.Media;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Lookups in the visual tree of a window or control.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// The first element of type T named childName below parent, searched depth first through
        /// the visual tree; an empty name matches any element of type T. Null when none is found,
        /// which includes a parent whose template is not yet applied.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                FrameworkElement element = child as FrameworkElement;
                if (child is T && (string.IsNullOrEmpty(childName) || (element != null && element.Name == childName)))
                {
                    return (T)child;
                }

                T found = FindChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
