/*
 * Sets the process to English culture, configures log4net and starts the Bootstrapper, then
 * forwards application exit, activation and deactivation to it.
 */
using LorvoRix.Desktop;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Desktop.View;
using LorvoRix.Desktop.Interfaces;
using System.Windows;
using log4net;
using LorvoRix.Common.Interfaces;
using System.Windows.Markup;
using System;
using System.Globalization;
using System.Threading;
using LorvoRix.Common.Resources;

namespace LorvoRix
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private Bootstrapper bootstrapper;

        protected override void OnStartup(StartupEventArgs e)
        {
            // Both UI and formatting culture are fixed to "en" before base.OnStartup and before
            // any window exists, so resources and number or date formatting do not follow the
            // machine's regional settings.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en");
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en");
            // WPF elements take their language from this property rather than the thread culture,
            // so bindings format with "en" too.
            FrameworkElement.LanguageProperty.OverrideMetadata
                (typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CreateSpecificCulture("en").IetfLanguageTag)));                   
            base.OnStartup(e);
            log4net.Config.XmlConfigurator.Configure();

            bootstrapper = new Bootstrapper();
            // Run performs the whole Prism startup sequence; the forwarding handlers below depend
            // on it having finished.
            bootstrapper.Run();
           
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            bootstrapper.AppExits();
        }

        private void Application_Activated(object sender, EventArgs e)
        {
            bootstrapper.AppActivated();
        }

        private void Application_Deactivated(object sender, EventArgs e)
        {
            bootstrapper.AppDeactivated();
        }
    }
}
