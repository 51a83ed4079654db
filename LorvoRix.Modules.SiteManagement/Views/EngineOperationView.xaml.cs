using System.Windows.Controls;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Views
{
    /// <summary>
    /// The engine page of the operation state, shown in the site content region when an engine node is selected there.
    /// </summary>
    public partial class EngineOperationView : UserControl, IView
    {
        public EngineOperationView()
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
