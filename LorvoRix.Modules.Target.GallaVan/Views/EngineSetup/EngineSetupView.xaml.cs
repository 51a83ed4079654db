/*
 * WPF user control that uses the view model passed to its constructor as its DataContext, so XAML
 * bindings resolve against it; the ViewModel property reads and writes DataContext directly.
 */
namespace LorvoRix.Modules.Target.GallaVan.Views.EngineSetup
{
    #region

    using System.Windows.Controls;

    using LorvoRix.Common.Interfaces;
    using LorvoRix.Modules.Target.GallaVan.Interfaces.EngineSetup;

    #endregion

    /// <summary>
    ///     Interaction logic for EngineSetupView.xaml
    /// </summary>
    public partial class EngineSetupView : UserControl, IEngineSetupView
    {
        #region Constructor

        public EngineSetupView(IEngineSetupViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion

        #region IEngineSetupView Members

        public IViewModel ViewModel
        {
            get
            {
                // Casts DataContext back to IEngineSetupViewModel; null returns null, while any
                // other IViewModel set through the setter makes this cast throw.
                return (IEngineSetupViewModel)DataContext;
            }

            set
            {
                DataContext = value;
            }
        }

        #endregion
    }
}
