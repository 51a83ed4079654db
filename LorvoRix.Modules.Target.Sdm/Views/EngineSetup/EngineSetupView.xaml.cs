/*
 * WPF view that takes its engine setup view model through the constructor and exposes it as the
 * control's DataContext, so XAML bindings resolve against it.
 */
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.Sdm.Interfaces.EngineSetup;

namespace LorvoRix.Modules.Target.Sdm.Views.EngineSetup
{
    /// <summary>
    /// Interaction logic for EngineSetupView.xaml
    /// </summary>
    public partial class EngineSetupView : UserControl, IEngineSetupView
    {
        public EngineSetupView(IEngineSetupViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            // The cast throws InvalidCastException if DataContext holds anything other than an
            // IEngineSetupViewModel; a null DataContext returns null.
            get { return (IEngineSetupViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
