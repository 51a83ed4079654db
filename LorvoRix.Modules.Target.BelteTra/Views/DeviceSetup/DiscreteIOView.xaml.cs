using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class DiscreteIOView : UserControl, IDiscreteIOView {
        /// <summary>
        /// DataContext is set after InitializeComponent, replacing any set in XAML, and flows down
        /// to the child controls.
        /// </summary>
        public DiscreteIOView(IDiscreteIOViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        /// <summary>
        /// An edited value is clamped into its symbol's range once its field loses focus.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e) {
            ((DiscreteIOViewModel)ViewModel).EditValue();
        }

        /// <summary>
        /// The getter throws unless DataContext is an IDiscreteIOViewModel.
        /// </summary>
        public IViewModel ViewModel {
            get { return (IDiscreteIOViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
