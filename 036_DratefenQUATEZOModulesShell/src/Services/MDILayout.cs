using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    /// <summary>
    /// The layout LayoutManager creates by default: a canvas filling the shell's layout panel, on
    /// which each view stands in a child window with a title bar (drag to move, double-click to
    /// maximize), minimize, maximize and close buttons and a resize grip. The window settings
    /// (IControlProperties) follow the child: Position and Size hold its normal bounds,
    /// WindowState its state, and saving writes them, with each tool's context, into Properties.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Shell.Services.MDILayout", typeof(ILayout))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MDILayout : ILayout
    {
        #region Members
        private const double CascadeStep = 24;
        private const double MinimumSize = 60;
        private readonly Canvas _canvas = new Canvas();
        private readonly List<ChildWindow> _children = new List<ChildWindow>();
        private readonly IViewLocator _viewLocator;
        private readonly ILayoutStorageService _storageService;
        private bool _isActive;
        private int _topZIndex;
        #endregion Members

        /// <summary>
        /// One view in its child window.
        /// </summary>
        private class ChildWindow
        {
            public UserControl View;
            public IControlProperties Properties;
            public Border Frame;
            public Border Body;
            public Grid Client;
            public Point DragStart;
        }

        [ImportingConstructor]
        public MDILayout(IViewLocator viewLocator, ILayoutStorageService storageService)
        {
            _viewLocator = viewLocator;
            _storageService = storageService;
            Properties = new LayoutProperties();
            _canvas.ClipToBounds = true;
            _canvas.Background = SystemColors.AppWorkspaceBrush;
            _canvas.SizeChanged += (s, e) =>
            {
                foreach (ChildWindow child in _children.Where(c => c.Properties.WindowState == WindowState.Maximized))
                {
                    Place(child);
                }
            };
        }

        #region ILayout Members

        public LayoutProperties Properties { get; set; }

        public UIElement Layout
        {
            get { return _canvas; }
        }

        /// <summary>
        /// A view already in the layout is brought to the front (and, in an active layout, handed its
        /// new context). A new view without settings gets default ones, which are not saved; one the
        /// user opens in an active layout at 0,0 is cascaded below the others.
        /// </summary>
        public void AddUIControl(UserControl uc, IControlProperties properties)
        {
            ChildWindow child = Find(uc);
            if (child == null)
            {
                if (properties == null)
                {
                    properties = new WindowPropertyElement();
                }
                if (_isActive && properties.Position == new Point(0, 0))
                {
                    properties.Position = new Point(CascadeStep * _children.Count, CascadeStep * _children.Count);
                }
                child = CreateChild(uc, properties);
                _children.Add(child);
                _canvas.Children.Add(child.Frame);
                Place(child);
            }
            BringToFront(child);
            if (_isActive)
            {
                IToolWindow tool = Tool(uc);
                if (tool != null)
                {
                    tool.ActivatePane();
                }
            }
        }

        /// <summary>
        /// Deactivates the view's tool and takes the view out of the layout and of the views in use.
        /// </summary>
        public void DeleteUIComponent(UserControl uc)
        {
            ChildWindow child = Find(uc);
            if (child == null)
            {
                return;
            }

            IToolWindow tool = Tool(uc);
            if (tool != null)
            {
                tool.Deactivate();
            }
            child.Body.Child = null;
            _canvas.Children.Remove(child.Frame);
            _children.Remove(child);
            _viewLocator.RemoveView(uc);
        }

        public void ActivateUIComponent(UserControl uc)
        {
            ChildWindow child = Find(uc);
            if (child != null)
            {
                if (child.Properties.WindowState == WindowState.Minimized)
                {
                    SetState(child, WindowState.Normal);
                }
                BringToFront(child);
                uc.Focus();
            }
        }

        /// <summary>
        /// Tile (LayoutOrientation.Tile) puts the views in a grid of equal cells, as many columns
        /// as the square root of their count rounded up. Other styles are not applied.
        /// </summary>
        public bool ArrangeUIComponents(int style)
        {
            if (style != LayoutOrientation.Tile || _children.Count == 0)
            {
                return false;
            }

            int columns = (int)Math.Ceiling(Math.Sqrt(_children.Count));
            int rows = (int)Math.Ceiling((double)_children.Count / columns);
            double width = _canvas.ActualWidth / columns;
            double height = _canvas.ActualHeight / rows;
            for (int i = 0; i < _children.Count; i++)
            {
                ChildWindow child = _children[i];
                child.Properties.Position = new Point((i % columns) * width, (i / columns) * height);
                child.Properties.Size = new Size(width, height);
                SetState(child, WindowState.Normal);
            }
            return true;
        }

        /// <summary>
        /// Refused (false) when a tool cannot close; then nothing changes. Otherwise the views'
        /// settings are written into Properties and every view is taken out of the layout.
        /// </summary>
        public bool DeactivateLayout()
        {
            if (!_isActive)
            {
                return true;
            }
            if (_children.Any(c => Tool(c.View) != null && !Tool(c.View).CanCloseTool()))
            {
                return false;
            }

            UpdateProperties();
            foreach (ChildWindow child in _children.ToList())
            {
                DeleteUIComponent(child.View);
            }
            _isActive = false;
            return true;
        }

        public void ActivateLayout()
        {
            _isActive = true;
            foreach (ChildWindow child in _children.OrderBy(c => Panel.GetZIndex(c.Frame)))
            {
                IToolWindow tool = Tool(child.View);
                if (tool != null)
                {
                    tool.ActivatePane();
                }
            }
        }

        /// <summary>
        /// Shows the view in a dialog owned by the main window and returns its result.
        /// </summary>
        public bool? AddModalDialog(UserControl uc, IControlProperties properties)
        {
            Window dialog = new Window();
            dialog.Content = uc;
            dialog.Title = properties != null ? properties.Title : string.Empty;
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowInTaskbar = false;
            dialog.Owner = dialog.MainWindow();
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Writes the views' settings into Properties and stores the layout.
        /// </summary>
        public void SaveLayout()
        {
            UpdateProperties();
            Properties.FlushLayoutPropertiesEx(_storageService);
        }

        /// <summary>
        /// Stores a copy of this layout under the name, neither default nor protected, and returns
        /// it; this layout keeps its own name.
        /// </summary>
        public LayoutProperties SaveLayoutAs(string name)
        {
            UpdateProperties();
            LayoutProperties copy = new LayoutProperties();
            Properties.CopyTo(copy);
            copy.Name = name;
            copy.IsDefault = false;
            copy.IsDeletable = true;
            copy.FlushLayoutPropertiesEx(_storageService);
            return copy;
        }

        #endregion ILayout Members

        #region Private Methods

        private ChildWindow Find(UserControl uc)
        {
            return _children.FirstOrDefault(c => c.View == uc);
        }

        private static IToolWindow Tool(UserControl uc)
        {
            return (uc as IToolWindow) ?? (uc.DataContext as IToolWindow);
        }

        /// <summary>
        /// Contents lists the views from back to front; a view without a name cannot be opened
        /// again and is left out. Each gets a copy of its tool's context, so storing the layout
        /// cannot change the running tool's.
        /// </summary>
        private void UpdateProperties()
        {
            Properties.Contents.Clear();
            foreach (ChildWindow child in _children.OrderBy(c => Panel.GetZIndex(c.Frame)))
            {
                if (string.IsNullOrEmpty(child.Properties.ContractName))
                {
                    continue;
                }
                IToolWindow tool = Tool(child.View);
                if (tool != null && tool.LocalContext != null)
                {
                    child.Properties.Context = tool.LocalContext.Clone();
                }
                Properties.Contents.Add(child.Properties);
            }
        }

        private ChildWindow CreateChild(UserControl uc, IControlProperties properties)
        {
            ChildWindow child = new ChildWindow();
            child.View = uc;
            child.Properties = properties;

            TextBlock caption = new TextBlock();
            caption.Margin = new Thickness(4, 2, 4, 2);
            caption.VerticalAlignment = VerticalAlignment.Center;
            caption.TextTrimming = TextTrimming.CharacterEllipsis;
            IToolWindow tool = Tool(uc);
            if (tool != null)
            {
                caption.SetBinding(TextBlock.TextProperty, new Binding("ShortTitle") { Source = tool, TargetNullValue = properties.Title });
            }
            else
            {
                caption.Text = properties.Title;
            }

            DockPanel titleBar = new DockPanel();
            titleBar.Background = SystemColors.ActiveCaptionBrush;
            if (properties.CanClose)
            {
                titleBar.Children.Add(CaptionButton("r", () =>
                {
                    if (tool == null || tool.CanCloseTool())
                    {
                        DeleteUIComponent(uc);
                    }
                }));
            }
            titleBar.Children.Add(CaptionButton("1", () =>
                SetState(child, child.Properties.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized)));
            if (properties.CanMinimize)
            {
                titleBar.Children.Add(CaptionButton("0", () => SetState(child, WindowState.Minimized)));
            }
            titleBar.Children.Add(caption);
            titleBar.MouseLeftButtonDown += (s, e) =>
            {
                if (e.ClickCount == 2)
                {
                    SetState(child, child.Properties.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized);
                }
                else if (child.Properties.WindowState == WindowState.Normal)
                {
                    child.DragStart = e.GetPosition(_canvas);
                    titleBar.CaptureMouse();
                }
            };
            titleBar.MouseMove += (s, e) =>
            {
                if (titleBar.IsMouseCaptured)
                {
                    Point position = e.GetPosition(_canvas);
                    child.Properties.Position = child.Properties.Position + (position - child.DragStart);
                    child.DragStart = position;
                    Place(child);
                }
            };
            titleBar.MouseLeftButtonUp += (s, e) => titleBar.ReleaseMouseCapture();

            child.Body = new Border();
            child.Body.Child = uc;

            child.Client = new Grid();
            child.Client.Children.Add(child.Body);
            if (properties.IsResizable)
            {
                Thumb grip = new Thumb();
                grip.Width = 10;
                grip.Height = 10;
                grip.HorizontalAlignment = HorizontalAlignment.Right;
                grip.VerticalAlignment = VerticalAlignment.Bottom;
                grip.Cursor = Cursors.SizeNWSE;
                grip.DragDelta += (s, e) =>
                {
                    if (child.Properties.WindowState == WindowState.Normal)
                    {
                        Size size = child.Properties.Size;
                        child.Properties.Size = new Size(
                            Math.Max(Math.Max(MinimumSize, properties.MinWidth), size.Width + e.HorizontalChange),
                            Math.Max(Math.Max(MinimumSize, properties.MinHeight), size.Height + e.VerticalChange));
                        Place(child);
                    }
                };
                child.Client.Children.Add(grip);
            }

            DockPanel window = new DockPanel();
            DockPanel.SetDock(titleBar, Dock.Top);
            window.Children.Add(titleBar);
            window.Children.Add(child.Client);

            child.Frame = new Border();
            child.Frame.BorderThickness = new Thickness(1);
            child.Frame.BorderBrush = SystemColors.ActiveBorderBrush;
            child.Frame.Background = SystemColors.WindowBrush;
            child.Frame.Child = window;
            child.Frame.PreviewMouseDown += (s, e) => BringToFront(child);
            return child;
        }

        /// <summary>
        /// A title bar button showing a Marlett glyph ("r" close, "1" maximize, "0" minimize).
        /// </summary>
        private static Button CaptionButton(string glyph, Action click)
        {
            Button button = new Button();
            button.Content = glyph;
            button.FontFamily = new FontFamily("Marlett");
            button.Width = 18;
            button.Margin = new Thickness(1);
            button.Click += (s, e) => click();
            DockPanel.SetDock(button, Dock.Right);
            return button;
        }

        private void SetState(ChildWindow child, WindowState state)
        {
            child.Properties.WindowState = state;
            Place(child);
            BringToFront(child);
        }

        /// <summary>
        /// A normal child stands at its Position with its Size, a maximized one fills the canvas,
        /// a minimized one shows only its title bar at its Position.
        /// </summary>
        private void Place(ChildWindow child)
        {
            Point position = child.Properties.Position;
            Size size = child.Properties.Size;
            child.Client.Visibility = Visibility.Visible;
            child.Frame.Width = size.Width;
            child.Frame.Height = size.Height;
            switch (child.Properties.WindowState)
            {
                case WindowState.Maximized:
                    position = new Point(0, 0);
                    child.Frame.Width = _canvas.ActualWidth > 0 ? _canvas.ActualWidth : size.Width;
                    child.Frame.Height = _canvas.ActualHeight > 0 ? _canvas.ActualHeight : size.Height;
                    break;
                case WindowState.Minimized:
                    child.Client.Visibility = Visibility.Collapsed;
                    child.Frame.Height = double.NaN;
                    break;
            }
            Canvas.SetLeft(child.Frame, position.X);
            Canvas.SetTop(child.Frame, position.Y);
        }

        private void BringToFront(ChildWindow child)
        {
            Panel.SetZIndex(child.Frame, ++_topZIndex);
        }

        #endregion Private Methods
    }
}
