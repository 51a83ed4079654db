/*
 * Hosts the device operation screen and keeps its injected view model only in DataContext, so
 * ViewModel reads and writes go straight through that property.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// Interaction logic for DeviceOperationView.xaml
    /// </summary>
    public partial class DeviceOperationView : UserControl, IDeviceOperationView
    {
        #region Consructors

        public DeviceOperationView(IDeviceOperationViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion Constructors

        #region Properties

        public IViewModel ViewModel
        {
            // Casts back to IDeviceOperationViewModel, so a null DataContext reads as null and any
            // other type throws.
            get { return (IDeviceOperationViewModel)DataContext; }
            set { DataContext = value; }
        }

        #endregion Properties
    }
}
