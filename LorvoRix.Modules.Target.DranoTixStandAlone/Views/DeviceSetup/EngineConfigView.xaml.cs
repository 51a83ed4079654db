using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for EngineConfigView.xaml
    /// </summary>
    public partial class EngineConfigView : UserControl, IEngineConfigView
    {
        public EngineConfigView(IEngineConfigViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
        }

        /// <summary>
        /// Reading this throws an invalid cast if DataContext was set to anything other than an
        /// IEngineConfigViewModel.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return (IEngineConfigViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
