/*
 * Code-behind for the firmware view: the constructor receives the view model from the container
 * and makes it the DataContext, so the XAML bindings and commands work against it.
 */
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Modules.Target.Firmware.Interfaces;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Firmware.Views.DeviceSetup
{
	/// <summary>
	/// Interaction logic for DeviceFirmwareView.xaml
	/// </summary>
   public partial class DeviceFirmwareView : UserControl, IDeviceFirmwareView
    {
        public DeviceFirmwareView(IDeviceFirmwareViewModel viewModel)
		{
			this.InitializeComponent();
            this.ViewModel = viewModel;
		}

        public IViewModel ViewModel
        {
            get
            {
                // The getter casts the DataContext to IDeviceFirmwareViewModel, and the setter
                // stores any IViewModel without a check.
                return (IDeviceFirmwareViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
