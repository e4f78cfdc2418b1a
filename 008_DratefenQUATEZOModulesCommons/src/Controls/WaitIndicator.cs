using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Dratefen.QUATEZO.Modules.Commons.Controls
{
    /// <summary>
    /// A turning ring shown while work is under way; hidden while IsAnimating is false.
    /// </summary>
    public class WaitIndicator : UserControl
    {
        public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.Register(
            "IsAnimating", typeof(bool), typeof(WaitIndicator), new PropertyMetadata(false, OnIsAnimatingChanged));

        private readonly RotateTransform _rotation = new RotateTransform();

        public WaitIndicator()
        {
            Ellipse ring = new Ellipse
            {
                Width = 24,
                Height = 24,
                StrokeThickness = 4,
                Stroke = new LinearGradientBrush(Colors.SteelBlue, Colors.Transparent, 0),
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = _rotation
            };
            Content = ring;
            Visibility = Visibility.Collapsed;
        }

        public bool IsAnimating
        {
            get { return (bool)GetValue(IsAnimatingProperty); }
            set { SetValue(IsAnimatingProperty, value); }
        }

        private static void OnIsAnimatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WaitIndicator indicator = (WaitIndicator)d;
            if ((bool)e.NewValue)
            {
                indicator.Visibility = Visibility.Visible;
                DoubleAnimation turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1)))
                {
                    RepeatBehavior = RepeatBehavior.Forever
                };
                indicator._rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
            }
            else
            {
                indicator._rotation.BeginAnimation(RotateTransform.AngleProperty, null);
                indicator.Visibility = Visibility.Collapsed;
            }
        }
    }
}
