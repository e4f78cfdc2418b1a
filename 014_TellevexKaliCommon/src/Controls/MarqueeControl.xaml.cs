using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace Tellevex.Kali.Common.Controls
{
    /// <summary>
    /// Interaction logic for MarqueeControl.xaml
    /// </summary>
    public partial class MarqueeControl : UserControl
    {
        Storyboard _sb = new Storyboard();
        DoubleAnimation _da = new DoubleAnimation();

        // Creation of dependency properties
        // Now these properties can be used from xaml, as propertyname=""
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "MarqueeContent", typeof(string), typeof(MarqueeControl), new PropertyMetadata(MarqueeContentValueChanged));
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register(
            "Duration", typeof(double), typeof(MarqueeControl), new PropertyMetadata(DurationValueChanged));

        public MarqueeControl()
        {
            InitializeComponent();
            // Width and Height are NaN unless set, so this does not size the canvas; Animate
            // relies on actual sizes instead.
            canvas.Height = this.Height;
            canvas.Width = this.Width;

            // Animate runs on load and on every resize, so From and To track the current sizes.
            this.Loaded += new RoutedEventHandler(Animate);
            this.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
            // Overriding the default value as "Duration", so that on creation
            // of the control, the default value is taken.
            Duration = 5.0;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Animate(sender, e);
        }

        /// <summary>
        /// Property for getting the scrolling text
        /// </summary>
        public string MarqueeContent
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Scrolling text value change callback function.
        /// </summary>
        private static void MarqueeContentValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MarqueeControl ctlMarquee = sender as MarqueeControl;
            ctlMarquee.tbmarquee.Text = (string)e.NewValue ?? string.Empty;
        }

        /// <summary>
        /// It gives the speed of the scrolling text.
        /// The more the value, the slower the scrolling text.
        /// </summary>
        public double Duration
        {
            get { return (double)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        /// <summary>
        /// Value change call back property.
        /// When the duration changed, it calls
        /// the animate function to start animation on
        /// updated time.
        /// </summary>
        private static void DurationValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MarqueeControl ctlMarquee = sender as MarqueeControl;
            // Restarts the animation with the new duration. The constructor's Duration assignment
            // also lands here before the control is loaded, while actual sizes are still zero.
            ctlMarquee.Animate(sender, null);
        }

        /// <summary>
        /// Does the animation for the input string.
        /// Gets the ActualHeight and ActualWidth of the canvas
        /// and creates a animation speed with respect to the duration.
        /// </summary>
        private void Animate(object sender, RoutedEventArgs e)
        {                        
            // Centres the text vertically: a 30 px canvas with 16 px text gives a 7 px top margin.
            double valueDifference = canvas.ActualHeight - tbmarquee.ActualHeight;
            tbmarquee.Margin = new Thickness(0, valueDifference / 2, 0, 0);
            // Canvas.Right runs from minus the text width to the canvas width, so the text enters
            // at the right edge and leaves fully past the left; one pass takes Duration seconds.
            _da.From = -tbmarquee.ActualWidth;
            _da.To = canvas.ActualWidth;
            _da.RepeatBehavior = RepeatBehavior.Forever;
            _da.Duration = new Duration(TimeSpan.FromSeconds(Duration));
            Storyboard.SetTarget(_da, tbmarquee);
            Storyboard.SetTargetProperty(_da, new PropertyPath(Canvas.RightProperty));
            // The animation is added only once; later calls just update its values.
            if (!_sb.Children.Contains(_da))
            {
                _sb.Children.Add(_da);
            }
            // Begin starts again from From on every call, so a resize or duration change restarts
            // the scroll.
            _sb.Begin();
        }

        /// <summary>
        /// When the mouse enters the control, it just pauses the
        /// animation.
        /// </summary>        
        private void Marquee_MouseEnter(object sender, MouseEventArgs e)
        {
            _sb.Pause();
        }
        /// <summary>
        /// When the mouse leaves the control, it just
        /// restarts the animation from the point of pause.
        /// </summary>        
        private void Marquee_MouseLeave(object sender, MouseEventArgs e)
        {
            _sb.Resume();
        }
    }
}
