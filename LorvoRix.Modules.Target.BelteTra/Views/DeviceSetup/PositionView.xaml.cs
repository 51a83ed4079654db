/*
 * WPF user control that stores its constructor-injected view model as its DataContext, so the XAML
 * bindings resolve against it.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class PositionView : UserControl, IPositionView {
        public PositionView(IPositionViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        public IViewModel ViewModel {            
            // The cast throws InvalidCastException if DataContext holds a non-null object that
            // does not implement IPositionViewModel.
            get { return (IPositionViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
