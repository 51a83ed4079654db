/*
 * Sets the injected advanced setup view model as the control's DataContext, and the ViewModel
 * property reads it back as IAdvancedViewModel.
 */
namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup
{
    using System.Windows.Controls;

    using LorvoRix.Common.Interfaces;
    using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;

    /// <summary>
    /// Interaction logic for AdvancedView.xaml
    /// </summary>
    public partial class AdvancedView : UserControl, IAdvancedView
    {
        public AdvancedView(IAdvancedViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            get
            {
                // Throws InvalidCastException if DataContext holds another type.
                return (IAdvancedViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
    } 
}
