using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.JalraNia.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for PositionView.xaml
    /// </summary>
    public partial class PositionView : UserControl, IPositionView
    {
        public PositionView(IPositionViewModel viewModel)
        {
            // Runs before the view model is assigned, so the injected view model replaces any
            // DataContext the markup sets.
            InitializeComponent();
            ViewModel = viewModel;
        }

        #region IView Members

        public IViewModel ViewModel
        {
            get
            {
                // Throws InvalidCastException if DataContext holds anything other than an
                // IPositionViewModel or null.
                return (IPositionViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion
    }
}
