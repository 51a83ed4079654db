using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for FunctionalityView.xaml
    /// </summary>
    public partial class FunctionalityView : UserControl, IFunctionalityView
    {
        public FunctionalityView(IFunctionalityViewModel viewModel)
        {
            // Runs before the view model is assigned, so the injected view model replaces any
            // DataContext the markup sets.
            InitializeComponent();

            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            // Throws InvalidCastException if DataContext holds anything other than an
            // IFunctionalityViewModel or null.
            get { return (IFunctionalityViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
