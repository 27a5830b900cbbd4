/*
 * Shows a window that rotates through a shuffled list of feature blurbs every five seconds, with a
 * one-based counter, while turning a four-page FlipView in step. The constructor makes the window
 * its own DataContext, shuffles the shared feature array, shows the first entry and starts the
 * timer; each tick then advances both the feature and the page. Closing has two stages: a close
 * request at full opacity is cancelled and a fade-out storyboard runs, and its completion calls
 * Close again. Mouse handlers drag the window, pause or resume the rotation and open links in the
 * shell.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Reflection;
using System.Windows.Threading;

namespace ElreBex
{
    /// <summary>
    /// Interaction logic for SplashView.xaml
    /// </summary>
    public partial class SplashView : Window, IDisposable
    {
        /// <summary>
        /// Dependency properties raise change notification when set, so anything bound to them
        /// through the DataContext set in the constructor picks up each new feature text.
        /// </summary>
        public static readonly DependencyProperty CurrentFeatureProperty =
            DependencyProperty.Register("CurrentFeature", typeof(string), typeof(SplashView));

        public string CurrentFeature
        {
            get
            {
                return (string)GetValue(CurrentFeatureProperty);
            }
            set
            {
                SetValue(CurrentFeatureProperty, value);
            }
        }

        /// <summary>
        /// Holds the counter text such as "4/33"; the timer tick rewrites it together with
        /// CurrentFeature.
        /// </summary>
        public static readonly DependencyProperty FeatureCounterProperty =
            DependencyProperty.Register("FeatureCounter", typeof(string), typeof(SplashView));

        public string FeatureCounter
        {
            get
            {
                return (string)GetValue(FeatureCounterProperty);
            }
            set
            {
                SetValue(FeatureCounterProperty, value);
            }
        }

        public string current_version = "";

        /// <summary>
        /// Static, so every instance shares one array, and each constructor call shuffles it in
        /// place; the order seen by one window changes whenever another SplashView is created.
        /// </summary>
        private static readonly string[] features = {
            "Five Free Indicators with more to come (Trend Lines, Channel Break Your Way, Instant Mega Volume…).",
            "Amazing Earning Calendar sure to improve you trading results.",
            "Powerful and Effective Backtester to help you evaluate your strategy.",
            "Powerful Tick Replay that allows you to practice trading directly in the price chart.",
            "You can trade Forex, Futures, and CFDs.",
            "Three strategies to help grow your account – Align - Three Screen Method and Trend Follow.",
            "World-Class Services on Market Data (Real-Time and Historical), more than 10,000+ symbols.",
            "Easy & easiest order entry with customizable keyboard hotkeys.",
            "Auto-Trade and Data Import still in the making and scheduled for the upcoming versions.",
            "TS Analysis for your advanced Technical Analysis",
            "Covers major stock markets of 15 countries and regions globally",
            "Unlimited real-time data via multiple data sources",
            "Direct Data Downloader for high-accuracy Equity data",
            "10 more professional indicators, with your favorites displayed all the time",
            "2 kinds of Chart Types: K Line, Equivolume",
            "Buy Sell Signal System based only on price and volume",
            "Cycle analysis by smart focus on key opportunity zones",
            "Smart Trading Platform by blending on Price, Time, Volume",
            "Advanced real-time decision engine by mixing indicators simply by IF",
            "Powerful and intuitive Equity Scanner can find plenty of opportunities",
            "Trendlines help you to stay on the right side of the market",
            "User-defined algorithms and live rule scripts running around the clock",
            "Seamlessly integrated between Technical Indicators and Global News Feeds",
            "Decision-grade Financial Performance is another key driver",
            "Stock Spread and Seasonality quickly assist your fundamental analysis",
            "Inter-market analysis with US Fixed Income, Currencies and Treasuries",
            "Easy backtesting for better understanding of your strategy and current position",
            "Portfolio Management with Equities, Futures, and Forex positions",
            "Chart objects, windows and customized views can be easily saved in a template",
            "Theme backup and restore from local file system to public cloud services",
            "Download high-quality imagery from your daily operations",
            "Keyboard shortcuts help you work faster and more efficiently",
            "8 powerful and popular data sources for your unlimited choices",
        };

        /// <summary>
        /// featureIndex indexes the next feature to show; flipIndex indexes the next FlipView page,
        /// cycling 0 to flipCount - 1.
        /// </summary>
        private int featureIndex = 0;
        /// <summary>
        /// Fires every five seconds to advance the feature and the FlipView page; the mouse
        /// handlers at the end of the class stop and restart it.
        /// </summary>
        private DispatcherTimer featureTimer;
        private int flipIndex = 0;
        private int flipCount = 4;

        /// <summary>
        /// IsSplash defaults to true, so a plain new SplashView() opens in splash mode.
        /// </summary>
        public SplashView(bool IsSplash = true)
        {
            InitializeComponent();
            this.DataContext = this;

            // Splash mode hides DorreRix and the close button; any other mode shows them.
            DorreRix.Visibility = IsSplash ? Visibility.Collapsed : Visibility.Visible;
            CloseButton.Visibility = IsSplash ? Visibility.Collapsed : Visibility.Visible;

            // The timer is bound to this window's dispatcher, so ticks run on the UI thread and
            // cannot interleave with the rest of the constructor, even though it starts before the
            // shuffle.
            featureTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            featureTimer.Interval = new TimeSpan(0, 0, 5);
            featureTimer.Tick += featureTimer_Tick;
            featureTimer.Start();

            // Shuffling before the first read means even the entry shown at startup is random.
            Random.Shared.Shuffle(features);

            // The post-increment leaves featureIndex at 1, which makes the counter one-based, for
            // example "1/33".
            CurrentFeature = features[featureIndex++];

            // After the post-increment above, featureIndex equals the one-based position of the
            // shown entry.
            FeatureCounter = "" + featureIndex + "/" + features.Length;

            VersionNoti.Text = Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        void featureTimer_Tick(object sender, EventArgs e)
        {
            // Once all 33 features have shown ("33/33"), featureIndex wraps to 0 and the next counter
            // reads "1/33".
            if (featureIndex >= features.Length)
                featureIndex = 0;

            CurrentFeature = features[featureIndex++];
            FeatureCounter = "" + featureIndex + "/" + features.Length;

            // With flipCount at 4, SelectedIndex runs 0, 1, 2, 3, 0, …, and the first tick selects
            // page 0.
            if (flipIndex >= flipCount)
                flipIndex = 0;

            // The first tick shows page 0, not page 1, because flipIndex starts at 0 and is
            // incremented only after use.
            this.FlipView.SelectedIndex = flipIndex;
            flipIndex++;
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        /// <summary>
        /// DragMove throws when the left button is no longer pressed; the empty catch swallows that
        /// so a stray click cannot crash the window.
        /// </summary>
        void SplashView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try {
                DragMove();
            }
            catch{
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stopping the timer keeps ticks from firing into a closed window, and unhooking the
        /// handler drops the timer's reference to it; Dispose itself does nothing further.
        /// </summary>
        void OnClosed(object sender, EventArgs e)
        {
            featureTimer.Stop();
            featureTimer.Tick -= featureTimer_Tick;
            
            Dispose();
        }

        void OnClosing(object sender, CancelEventArgs e)
        {
            // A first Close at full opacity is cancelled and the fade starts; FadeOut_Completed
            // calls Close again, which goes through only if the opacity is no longer exactly 1.0,
            // otherwise the fade restarts.
            if (this.Opacity == 1.0)
            {
                e.Cancel = true;
                (FindResource("FadeOut") as Storyboard).Begin(this);
            }
        }

        /// <summary>
        /// Second stage of closing, reached when the FadeOut storyboard from OnClosing finishes.
        /// </summary>
        void FadeOut_Completed(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Clicking this button just closes the window, which runs the fade in OnClosing.
        /// </summary>
        private void GotoHomepageButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void GotoHomepageButton_MouseEnter(object sender, RoutedEventArgs e)
        {
            // Opens the link as soon as the pointer enters the button, not on click;
            // UseShellExecute is needed because Process.Start on .NET Core otherwise treats the
            // string as an executable path.
            Process.Start(new ProcessStartInfo("https://www.dorrerix.com/wisetrader") { UseShellExecute = true });
        }

        private void GotoCafeButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(@"https://www.dorrerix.com/wisetrader/cafe-forum/") { UseShellExecute = true });
        }

        /// <summary>
        /// Leaving the border pauses the rotation on the current feature until a mouse-up restarts
        /// it.
        /// </summary>
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            featureTimer.Stop();
        }

        private void Border_MouseUp(object sender, MouseEventArgs e)
        {
            featureTimer.Start();
        }
    }
}
