using System.Windows;
using System.Windows.Controls;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using System.Windows.Threading;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for AutoFindCalView.xaml
    /// </summary>
    public partial class AutoFindCalView : UserControl, IAutoFindCalView
    {
        public AutoFindCalView(IAutoFindCalViewModel viewModel)
        {
            InitializeComponent();
            // The view model becomes the DataContext, so XAML bindings resolve against it.
            ViewModel = viewModel;
        }

        /// <summary>
        /// Property to access view model assigned to this view
        /// </summary>
        public IViewModel ViewModel
        {
            // Throws InvalidCastException if DataContext holds anything other than an
            // IAutoFindCalViewModel.
            get { return (IAutoFindCalViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
