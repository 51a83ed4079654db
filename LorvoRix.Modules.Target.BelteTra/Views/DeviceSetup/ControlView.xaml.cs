using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class ControlView : UserControl, IControlView {
        public ControlView(IControlViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        /// <summary>
        /// An edited value is clamped into its symbol's range once its field loses focus.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e) {
            ((ControlViewModel)ViewModel).EditValues();
        }

        /// <summary>
        /// Needs the view model to be the concrete ControlViewModel. Items must be strings; a
        /// cleared selection passes null to the command.
        /// </summary>
        private void RunEnableInputComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ((ControlViewModel)ViewModel).InputRunEnableSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        /// <summary>
        /// The getter throws unless DataContext is an IControlViewModel.
        /// </summary>
        public IViewModel ViewModel {
            get { return (IControlViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
