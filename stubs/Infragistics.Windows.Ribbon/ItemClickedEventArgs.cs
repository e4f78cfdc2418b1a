// Stand-in for the Infragistics WPF menus' ItemClickedEventArgs (not served here): names the menu
// item that was clicked.
using System;
using System.Windows.Controls;

namespace Infragistics.Controls.Menus
{
    public class ItemClickedEventArgs : EventArgs
    {
        public ItemClickedEventArgs(HeaderedItemsControl item)
        {
            Item = item;
        }

        /// <summary>The clicked item; its Header is what the item shows.</summary>
        public HeaderedItemsControl Item { get; private set; }
    }
}
