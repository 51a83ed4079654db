using System.Windows.Controls;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// The site page, shown in the site content region when the site node is selected in the setup state.
    /// </summary>
    public partial class SiteSetupView : UserControl, IView
    {
        public SiteSetupView()
        {
            InitializeComponent();
        }

        public IViewModel ViewModel
        {
            get { return DataContext as IViewModel; }
            set { DataContext = value; }
        }
    }
}
