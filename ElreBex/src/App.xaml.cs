using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime;
using System.Windows;
using System.Windows.Threading;
using ControlzEx.Theming;

namespace ElreBex
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    ///
    public partial class App : Application
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public static IServiceProvider? ServiceProvider;
        public static string settingPath;
        /// <summary>
        /// The static constructor runs before Startup, so profiling begins before any settings or
        /// registry work.
        /// </summary>
        static App()
        {
            //Path to folder containing .nprof file - in this case app's installed folder
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            //Tell .NET preloader where to look for the files
            ProfileOptimization.SetProfileRoot(baseDir);
            //Load the files - cannot use CustomAssemblies or startup will be impacted
            ProfileOptimization.StartProfile("ElreBex.nprof");

        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // A stored size of zero or less falls back to 500 by 100; position values are used as
            // stored.
            Width = ElreBex.Properties.Settings.Instance.WindowWidth > 0 ? ElreBex.Properties.Settings.Instance.WindowWidth : 500;
            Height = ElreBex.Properties.Settings.Instance.WindowHeight > 0 ? ElreBex.Properties.Settings.Instance.WindowHeight : 100;
            Left = ElreBex.Properties.Settings.Instance.WindowLeft;
            Top = ElreBex.Properties.Settings.Instance.WindowTop;
            using RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"software\ElreBex");
            // Without the registry key, the home folder fields are left unchanged.
            if (key != null)
            {
                object? home = key.GetValue("Home");
                if (home != null)
                {
                    APP.WiseHome = home as string;
                    APP.IsWiseHomeSet = true;

                }
            }
            ServiceCollection serviceCollection = new();
            ConfigureServices(serviceCollection); // 注册服务
            // Built before the main window is created, so ServiceProvider is already set while the
            // window is constructed.
            ServiceProvider = serviceCollection.BuildServiceProvider();
            this.DispatcherUnhandledException += Application_DispatcherUnhandledException;
            AppDomain.CurrentDomain.ProcessExit += ApplicationExitHandler;
            ThemeManager.Current.ChangeTheme(this, "Light.Steel");
            new MainWindow().Show();
            new StartupView().Show();
        }
        private void ConfigureServices(IServiceCollection services)
        {


            // 注册其他服务，如MainViewModel
            services.AddSingleton<MainViewModel>();

        }

        private static void ApplicationExitHandler(object? sender, EventArgs e)
        {
        }

        // 应用程序异常处理方法
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e);
        }
        private bool showingError;
        private void HandleException(DispatcherUnhandledExceptionEventArgs e)
        {

            // Marking the exception handled keeps the dispatcher running and the app stays open.
            // The error is shown to the user, one message at a time: the message box keeps the
            // timer ticking, so an error that repeats on each tick does not stack more boxes.
            e.Handled = true;
            if (showingError)
                return;
            showingError = true;
            MessageBox.Show(e.Exception.Message, "ElreBex", MessageBoxButton.OK, MessageBoxImage.Error);
            showingError = false;
        }
    }
}
