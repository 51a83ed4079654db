using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;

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
    }
}
