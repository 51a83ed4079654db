/*
 * Hosts the device configuration page; the view model passed in becomes the DataContext, so the
 * page's bindings resolve against it, and ViewModel reads that DataContext back.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : UserControl, IConfigurationView
    {
        public ConfigurationView(IConfigurationViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            // The getter casts, so a DataContext of any type other than IConfigurationViewModel
            // throws InvalidCastException, while null is returned as null.
            get { return (IConfigurationViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
