// Stand-in for the Infragistics WPF XamRibbon (not served here): a plain control that shows an
// application menu and a quick access toolbar above (or below) a TabControl of ribbon tabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Infragistics.Windows.Ribbon
{
    public enum QuickAccessToolbarLocation
    {
        AboveRibbon,
        BelowRibbon
    }

    /// <summary>
    /// Children written inside the ribbon (or inside XamRibbon.Tabs) are its RibbonTabItems.
    /// </summary>
    [ContentProperty("Tabs")]
    public class XamRibbon : ContentControl
    {
        private readonly Menu applicationMenuHost = new Menu();
        private readonly Border qatAboveHost = new Border();
        private readonly Border qatBelowHost = new Border();
        private readonly TabControl tabs = new TabControl();
        private ApplicationMenu applicationMenu;
        private QuickAccessToolbar quickAccessToolbar;
        private QuickAccessToolbarLocation quickAccessToolbarLocation;

        public XamRibbon()
        {
            DockPanel header = new DockPanel();
            DockPanel.SetDock(applicationMenuHost, Dock.Left);
            header.Children.Add(applicationMenuHost);
            header.Children.Add(qatAboveHost);

            DockPanel root = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            DockPanel.SetDock(qatBelowHost, Dock.Bottom);
            root.Children.Add(header);
            root.Children.Add(qatBelowHost);
            root.Children.Add(tabs);
            Content = root;

            ApplicationMenu = new ApplicationMenu();
            QuickAccessToolbar = new QuickAccessToolbar();
        }

        /// <summary>The RibbonTabItems, in order.</summary>
        public ItemCollection Tabs
        {
            get { return tabs.Items; }
        }

        /// <summary>The tabs that are not hidden or collapsed.</summary>
        public IEnumerable<RibbonTabItem> TabsInView
        {
            get
            {
                List<RibbonTabItem> inView = new List<RibbonTabItem>();
                foreach (object tab in tabs.Items)
                {
                    RibbonTabItem tabItem = tab as RibbonTabItem;
                    if (tabItem != null && tabItem.Visibility == Visibility.Visible)
                        inView.Add(tabItem);
                }
                return inView;
            }
        }

        /// <summary>The drop-down menu at the ribbon's top left; its Items are the tools it lists.</summary>
        public ApplicationMenu ApplicationMenu
        {
            get { return applicationMenu; }
            set
            {
                applicationMenuHost.Items.Clear();
                applicationMenu = value;
                if (value != null)
                    applicationMenuHost.Items.Add(value);
            }
        }

        /// <summary>The toolbar of QatPlaceholderTools, each standing for a tool of the ribbon.</summary>
        public QuickAccessToolbar QuickAccessToolbar
        {
            get { return quickAccessToolbar; }
            set
            {
                if (quickAccessToolbar != null)
                    quickAccessToolbar.Ribbon = null;
                qatAboveHost.Child = null;
                qatBelowHost.Child = null;
                quickAccessToolbar = value;
                if (value != null)
                {
                    value.Ribbon = this;
                    PlaceQuickAccessToolbar();
                }
            }
        }

        /// <summary>Whether the quick access toolbar stands above the tabs or below them.</summary>
        public QuickAccessToolbarLocation QuickAccessToolbarLocation
        {
            get { return quickAccessToolbarLocation; }
            set
            {
                quickAccessToolbarLocation = value;
                PlaceQuickAccessToolbar();
            }
        }

        private void PlaceQuickAccessToolbar()
        {
            if (quickAccessToolbar == null)
                return;
            Border from = quickAccessToolbarLocation == QuickAccessToolbarLocation.BelowRibbon ? qatAboveHost : qatBelowHost;
            Border to = quickAccessToolbarLocation == QuickAccessToolbarLocation.BelowRibbon ? qatBelowHost : qatAboveHost;
            from.Child = null;
            to.Child = quickAccessToolbar;
        }

        /// <summary>
        /// The ButtonTool or MenuTool of this id (ignoring case) in the tabs' groups or the
        /// application menu, searching menus to any depth; null when there is none.
        /// </summary>
        internal FrameworkElement FindTool(string id)
        {
            foreach (object tab in tabs.Items)
            {
                RibbonTabItem tabItem = tab as RibbonTabItem;
                if (tabItem == null)
                    continue;
                foreach (object group in tabItem.RibbonGroups)
                {
                    RibbonGroup ribbonGroup = group as RibbonGroup;
                    FrameworkElement tool = ribbonGroup != null ? FindTool(ribbonGroup.Items, id) : null;
                    if (tool != null)
                        return tool;
                }
            }
            return applicationMenu != null ? FindTool(applicationMenu.Items, id) : null;
        }

        private static FrameworkElement FindTool(IEnumerable items, string id)
        {
            foreach (object item in items)
            {
                ButtonTool button = item as ButtonTool;
                if (button != null && string.Equals(button.Id, id, StringComparison.OrdinalIgnoreCase))
                    return button;
                MenuTool menu = item as MenuTool;
                if (menu != null && string.Equals(menu.Id, id, StringComparison.OrdinalIgnoreCase))
                    return menu;
                ItemsControl nested = item as ItemsControl;
                FrameworkElement found = nested != null ? FindTool(nested.Items, id) : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>The ribbon's application menu: a drop-down whose Items are MenuTools and ButtonTools.</summary>
    public class ApplicationMenu : MenuItem
    {
        public ApplicationMenu()
        {
            Header = "File";
        }

        /// <summary>Tools stand in the menu as they are, without a MenuItem around them.</summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is UIElement;
        }
    }

    /// <summary>The quick access toolbar: its Items are QatPlaceholderTools.</summary>
    public class QuickAccessToolbar : ToolBar
    {
        internal XamRibbon Ribbon { get; set; }

        public bool IsBelowRibbon
        {
            get { return Ribbon != null && Ribbon.QuickAccessToolbarLocation == QuickAccessToolbarLocation.BelowRibbon; }
        }
    }
}
