using System.Windows.Controls;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// The engine page, shown in the site content region when an engine node is selected in the setup state; it holds the region in which the target modules place the engine's own views.
    /// </summary>
    public partial class EngineSetupView : UserControl, IView
    {
        public EngineSetupView()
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
