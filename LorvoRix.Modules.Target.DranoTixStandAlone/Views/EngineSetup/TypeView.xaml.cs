using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.EngineSetup
{
    /// <summary>
    /// Interaction logic for TypeView.xaml
    /// </summary>
    public partial class TypeView : UserControl, ITypeView
    {
        public TypeView(ITypeViewModel viewModel)
        {
            // Runs before the view model is assigned, so the injected view model replaces any
            // DataContext the markup sets.
            InitializeComponent();

            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            // Throws InvalidCastException if DataContext holds anything other than an
            // ITypeViewModel or null.
            get { return (ITypeViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
