/*
 * Shows a startup window positioned and sized from geometry stored on the application object,
 * scales its message font to that size, and writes the final position and size back when the
 * window closes. Either fade completion closes the window; the routed one first stops the "Round"
 * storyboard and hides the window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ElreBex
{
    /// <summary>
    /// Interaction logic for StartupView.xaml
    /// </summary>
    public partial class StartupView : Window, IDisposable
    {
        private App app = ((App)Application.Current);
        public StartupView()
        {
            InitializeComponent(); this.DataContext = this;

            this.Left = app.Left;
            this.Top = app.Top;

            this.Height = app.Height;
            this.Width = app.Width;
            double scale;

            const int referenceWidth = 500;
            const int referenceHeight = 100;

            #region this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Stored coordinates at exactly 0 or negative on both axes, such as a monitor left of
            // the primary, keep the markup's startup location instead of manual placement.
            if (Left > 0 || Top > 0)
                this.WindowStartupLocation = WindowStartupLocation.Manual;
            #endregion

            // Height is a double, so the division is not truncated; for 300×1000 the scale is
            // min(3, 2) = 2.
            scale = Math.Min(Height / referenceHeight, Width / referenceWidth);
            var fontBase = 45;
            // Continuing the example, 45 × 2 gives 90; a 50-high window gives 22.5, cast to 22,
            // and 22 is also the floor for anything smaller.
            this.OpeningMessage.FontSize = Math.Max(22, (int)(fontBase * scale));
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void OnClosed(object sender, EventArgs e)
        {
            // Writing the geometry back lets a later reader of these app properties reuse where
            // the user dragged or resized this window.
            app.Left = this.Left;
            app.Width = this.Width;
            app.Height = this.Height;
            app.Top = this.Top;
            Dispose();

        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
        }

        private void FadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hiding before Close removes the window from view immediately while the close runs.
        /// </summary>
        private void FadeOut_Completed(object sender, RoutedEventArgs e)
        {
            (FindResource("Round") as Storyboard).Stop(this);

            this.Visibility = Visibility.Hidden;
            this.Close();
        }
    }
}
