using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class SetPointView : UserControl, ISetPointView {
        public SetPointView(ISetPointViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        /// <summary>
        /// An edited value is clamped into its symbol's range once its field loses focus.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e) {
            ((SetPointViewModel)ViewModel).EditValues();
        }

        /// <summary>
        /// Both combo box handlers require a concrete SetPointViewModel and string items; clearing
        /// a selection sends null to the command.
        /// </summary>
        private void IdleRatedInputComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ((SetPointViewModel)ViewModel).InputIdleRatedSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        /// <summary>
        /// Kept apart from the idle-rated box, each box with its own command.
        /// </summary>
        private void RatedInputComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ((SetPointViewModel)ViewModel).InputRatedSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        /// <summary>
        /// The getter throws unless DataContext is an ISetPointViewModel; the setter accepts any
        /// IViewModel.
        /// </summary>
        public IViewModel ViewModel {
            get { return (ISetPointViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
