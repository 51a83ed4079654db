/*
 * Shows the site navigation tree and hands each newly selected tree node to the view model's
 * NavigateCommand, while the view model itself lives only in DataContext.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// Interaction logic for SiteNavigationView.xaml
    /// </summary>
    public partial class SiteNavigationView : UserControl, ISiteNavigationView
    {
        #region Consructors

        public SiteNavigationView(ISiteNavigationViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so the tree that is already built inherits it, and the
            // selection handler relies on it being an ISiteNavigationViewModel.
            ViewModel = viewModel;
        }

        #endregion Constructors

        #region Properties

        public IViewModel ViewModel
        {
            get { return (ISiteNavigationViewModel)DataContext; }
            set { DataContext = value; }
        }

        #endregion Properties

        /// <summary>
        /// Hands the node selected in the tree to the view model's navigation.
        /// </summary>
        private void menuTree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            ((ISiteNavigationViewModel)ViewModel).NavigateCommand.Execute(e.NewValue);
        }
    }
}
