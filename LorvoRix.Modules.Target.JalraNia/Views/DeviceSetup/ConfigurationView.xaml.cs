/*
 * Code-behind for the configuration setup control. Beyond storing the injected view model as
 * DataContext, so the XAML bindings resolve against it, it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;

using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.JalraNia.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
	public partial class ConfigurationView : UserControl, IConfigurationView
    {
		public ConfigurationView(IConfigurationViewModel viewModel) {
			InitializeComponent();
            ViewModel = viewModel;
        }

        #region IView Members

        /// <summary>
        /// The getter cast throws if DataContext was set elsewhere to an object that is not an
        /// IConfigurationViewModel.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return (IConfigurationViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion
    }
}
