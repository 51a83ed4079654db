/*
 * Backs the device setup screen by loading the XAML tree first and then making the injected view
 * model the DataContext that its bindings inherit.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// Interaction logic for DeviceSetupView.xaml
    /// </summary>
    public partial class DeviceSetupView : UserControl, IDeviceSetupView
    {
        #region Consructors

        public DeviceSetupView(IDeviceSetupViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion Constructors

        #region Properties

        public IViewModel ViewModel
        {
            // DataContext must hold an IDeviceSetupViewModel or null, or this cast throws.
            get { return (IDeviceSetupViewModel)DataContext; }
            set { DataContext = value; }
        }

        #endregion Properties
    }
}
