/*
 * Draws a tab as a chevron: OnApplyTemplate finds the template's polygon part and, on every
 * resize, rewrites its points from the tab's current size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace CustomControlLibrary
{
    public class ProcessTabItem : TabItem
    {
        /// <summary>
        /// Depth of the notch and the point; half of it, 5, is used on each side.
        /// </summary>
        private const double distance = 10.0;
        private Polygon polygon;

        static ProcessTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessTabItem), new FrameworkPropertyMetadata(typeof(ProcessTabItem)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            polygon = GetTemplateChild("PART_polygon") as Polygon;
            this.AddHandler(SizeChangedEvent, new RoutedEventHandler((object sender, RoutedEventArgs e) =>
            {
                // The template's polygon needs at least seven points. For a 100×30 tab, the notch
                // is at (5,15), the tip is at (105,15), and the shape closes back at (0,0).
                polygon.Points[0] = new Point(0, 0);
                polygon.Points[1] = new Point(distance / 2, ActualHeight / 2);
                polygon.Points[2] = new Point(0, ActualHeight);
                polygon.Points[3] = new Point(ActualWidth, ActualHeight);
                polygon.Points[4] = new Point(ActualWidth + distance / 2, ActualHeight / 2);
                polygon.Points[5] = new Point(ActualWidth, 0);
                polygon.Points[6] = new Point(0, 0);
            }));
        }
    }
}
