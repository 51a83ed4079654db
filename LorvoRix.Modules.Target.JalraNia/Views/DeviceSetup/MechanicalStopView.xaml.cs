/*
 * Code-behind for the mechanical-stop setup control. The constructor builds the XAML tree and then
 * assigns the view model to DataContext so the bindings can use it.
 */
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.JalraNia.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for MechanicalStopView.xaml
    /// </summary>
    public partial class MechanicalStopView : UserControl, IMechanicalStopView
    {
		   /// <summary>
		   /// InitializeComponent runs before the view model is assigned, so the bindings are
		   /// created first and resolve once DataContext is set.
		   /// </summary>
		   public MechanicalStopView(IMechanicalStopViewModel viewModel) {
			InitializeComponent();
            ViewModel = viewModel;
        }

        #region IView Members

        public IViewModel ViewModel
        {
            get
            {
                // Reading ViewModel throws if DataContext holds something other than an
                // IMechanicalStopViewModel; a null DataContext is returned as null.
                return (IMechanicalStopViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion
    }
}
