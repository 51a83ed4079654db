using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class AnalogIOView : UserControl, IAnalogIOView {
        public AnalogIOView(IAnalogIOViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        /// <summary>
        /// Reading throws an invalid cast if DataContext holds anything but an IAnalogIOViewModel.
        /// </summary>
        public IViewModel ViewModel {
            get { return (IAnalogIOViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
