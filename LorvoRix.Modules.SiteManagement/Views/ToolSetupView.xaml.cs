using System.Windows.Controls;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;
using LorvoRix.Modules.SiteManagement.ViewModels;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// Interaction logic for ToolSetupView.xaml
    /// </summary>
    public partial class ToolSetupView : UserControl, IToolSetupView
    {
        #region Consructors

        public ToolSetupView(IToolSetupViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion Constructors

        #region Properties

        public IViewModel ViewModel
        {
            // Throws InvalidCastException unless the value set is an IToolSetupViewModel; null
            // reads back as null.
            get { return (IToolSetupViewModel)DataContext; }
            set { DataContext = value; }
        }

        #endregion Properties

        /// <summary>
        /// The Loaded attribute in the XAML names this handler, so removing it alone breaks the
        /// build.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the user's pick only: the view model also sets the device and channel itself
        /// while it refills the connections, and the command writes the CAN config file.
        /// </summary>
        private void CanDeviceComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            ((ToolSetupViewModel)ViewModel).CanInterfaceSelectedCommand.Execute((CanDevice)((ComboBox)sender).SelectedItem);
        }

        private void CanChannelComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            ((ToolSetupViewModel)ViewModel).CanChannelSelectedCommand.Execute(((ComboBox)sender).SelectedItem);
        }
    }
}
