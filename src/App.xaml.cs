using System;
using System.Windows;
using PokeRclock.Classes.Helper;

namespace PokeRclock
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// Sets up the splash screen.
    /// </summary>
    public partial class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // The splash is shown before the Application exists so it appears during startup;
            // Show(true) closes it automatically once the first window has loaded.
            SplashScreen splashScreen = new SplashScreen("images/splash.png");
            splashScreen.Show(true);

            App app = new App();
            // InitializeComponent applies App.xaml, including StartupUri, which Run then opens as
            // the main window.
            app.InitializeComponent();
            app.Run();
        }
    }
}
