/*
 * Code-behind for the site screen that only loads the XAML and binds it to the injected view model
 * through DataContext.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// Interaction logic for SiteView.xaml
    /// </summary>
    public partial class SiteView : UserControl, ISiteView
    {
        #region Consructors

        public SiteView(ISiteViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion Constructors

        #region Properties

        public IViewModel ViewModel
        {
            // Reads back through DataContext, so replacing it with anything that is not an
            // ISiteViewModel makes this getter throw.
            get { return (ISiteViewModel)DataContext; }
            set { DataContext = value; }
        }

        #endregion Properties
    }
}
