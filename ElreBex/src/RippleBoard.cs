/*
 * Draws a one-off ripple on this canvas. Each call adds its own stroked circle, grows its radius
 * from zero while fading it from opaque to clear over 800 ms, and removes the circle when the fade
 * ends. Calls made close together overlap, each with its own path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace ElreBex
{
    /// <summary>
    /// A transparent layer that draws a ripple: a circle that grows and fades, then is removed.
    /// </summary>
    public class RippleBoard : Canvas
    {
        public void DoEffect()
        {
            // Before layout, ActualWidth and ActualHeight are 0, so the ripple sits at (0,0) with
            // a target radius of 0.
            DoEffect(new Point(ActualWidth / 2, ActualHeight / 2));
        }

        public void DoEffect(Point point)
        {
            var circle = new EllipseGeometry(point, 0, 0);
            var ripple = new Path { Data = circle, Stroke = Brushes.SteelBlue, StrokeThickness = 3 };
            Children.Add(ripple);

            var duration = new Duration(TimeSpan.FromMilliseconds(800));
            // Target radius is half the longer side. On a 300 by 200 board it is 150, so a centred
            // ripple reaches the edges of the wider axis.
            var grow = new DoubleAnimation(0, Math.Max(ActualWidth, ActualHeight) / 2, duration);
            circle.BeginAnimation(EllipseGeometry.RadiusXProperty, grow);
            circle.BeginAnimation(EllipseGeometry.RadiusYProperty, grow);

            var fade = new DoubleAnimation(1, 0, duration);
            // Removal hangs on the fade alone. The radius animations share its duration, so the
            // circle stops growing as it is removed.
            fade.Completed += (s, e) => Children.Remove(ripple);
            ripple.BeginAnimation(OpacityProperty, fade);
        }
    }
}
