// Stand-in for the Infragistics WPF ribbon's tabs, groups and tools (not served here): plain WPF
// TabItem, Menu, Button and MenuItem controls that nest as the ribbon's XAML writes them.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Controls.Menus;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>A ribbon tab: children written inside it are its RibbonGroups, laid out side by side.</summary>
    [ContentProperty("RibbonGroups")]
    public class RibbonTabItem : TabItem
    {
        private readonly ItemsControl groups = new ItemsControl();

        public RibbonTabItem()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            groups.ItemsPanel = new ItemsPanelTemplate(panel);
            Content = groups;
        }

        public ItemCollection RibbonGroups
        {
            get { return groups.Items; }
        }
    }

    /// <summary>
    /// A group of tools in a tab: children written inside it are its Items (ButtonTools, MenuTools),
    /// side by side; a MenuTool drops down as in any menu bar.
    /// </summary>
    public class RibbonGroup : Menu
    {
        public RibbonGroup()
        {
            // The Alt key opens the application menu, not every group.
            IsMainMenu = false;
        }

        /// <summary>Tools stand in the group as they are, without a MenuItem around them.</summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is UIElement;
        }
    }

    /// <summary>A button tool: a Button showing its Caption, with Command and CommandParameter.</summary>
    public class ButtonTool : Button
    {
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(
            "Id", typeof(string), typeof(ButtonTool), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(ButtonTool), new FrameworkPropertyMetadata(null, OnCaptionChanged));

        /// <summary>The name the quick access toolbar keeps the tool under.</summary>
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        private static void OnCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ButtonTool)d).Content = e.NewValue;
        }

        /// <summary>Clicks the tool as the user would: Click is raised and the Command runs.</summary>
        internal void PerformClick()
        {
            OnClick();
        }
    }

    /// <summary>
    /// A menu tool: a MenuItem showing its Header, whose Items (ToolMenuItems, ButtonTools) drop
    /// down. Each entry of a bound list (ItemsSource) is a ToolMenuItem whose Header is the entry.
    /// </summary>
    public class MenuTool : MenuItem
    {
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(
            "Id", typeof(string), typeof(MenuTool), new FrameworkPropertyMetadata(string.Empty));

        public MenuTool()
        {
            AddHandler(ClickEvent, new RoutedEventHandler(OnEntryClick));
        }

        /// <summary>Raised when one of its ToolMenuItems is clicked; e.Item is that ToolMenuItem.</summary>
        public event EventHandler<ItemClickedEventArgs> ItemClicked;

        /// <summary>The name the quick access toolbar keeps the tool under.</summary>
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>Tools stand in the menu as they are, without a MenuItem around them.</summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ButtonTool || base.IsItemItsOwnContainerOverride(item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ToolMenuItem();
        }

        private void OnEntryClick(object sender, RoutedEventArgs e)
        {
            ToolMenuItem entry = e.OriginalSource as ToolMenuItem;
            if (entry != null && ItemClicked != null && ItemsControlFromItemContainer(entry) == this)
                ItemClicked(this, new ItemClickedEventArgs(entry));
        }
    }

    /// <summary>An entry of a MenuTool: a MenuItem with Header, Tag, Command and CommandParameter.</summary>
    public class ToolMenuItem : MenuItem
    {
    }

    /// <summary>
    /// A quick access toolbar entry standing for the ribbon's tool of TargetId: it shows that tool's
    /// caption, and clicking it clicks that tool (or opens that menu).
    /// </summary>
    public class QatPlaceholderTool : Button
    {
        private string targetId;

        public QatPlaceholderTool()
        {
            Loaded += (sender, e) => ShowTarget();
        }

        public QatPlaceholderTool(string targetId)
            : this()
        {
            TargetId = targetId;
        }

        public string TargetId
        {
            get { return targetId; }
            set
            {
                targetId = value;
                Content = value;
                ShowTarget();
            }
        }

        protected override void OnClick()
        {
            base.OnClick();
            FrameworkElement target = FindTarget();
            ButtonTool button = target as ButtonTool;
            if (button != null)
                button.PerformClick();
            MenuTool menu = target as MenuTool;
            if (menu != null)
                menu.IsSubmenuOpen = true;
        }

        private FrameworkElement FindTarget()
        {
            QuickAccessToolbar toolbar = Parent as QuickAccessToolbar;
            if (toolbar == null || toolbar.Ribbon == null || targetId == null)
                return null;
            return toolbar.Ribbon.FindTool(targetId);
        }

        private void ShowTarget()
        {
            FrameworkElement target = FindTarget();
            ButtonTool button = target as ButtonTool;
            if (button != null && button.Caption != null)
                Content = button.Caption;
            MenuTool menu = target as MenuTool;
            if (menu != null && menu.Header != null)
                Content = menu.Header as string ?? targetId;
        }
    }
}
