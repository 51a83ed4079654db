/*
 * Code-behind for the analog I/O setup control. The constructor stores the view model in
 * DataContext for the XAML bindings. The typed and pasted input handlers limit text to digits, '.'
 * and '-' using the same regular-expression check as the overview view. LostFocus_Input only casts
 * the view model and does nothing else.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using LorvoRix.Common.Interfaces;

using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;
using System.Text.RegularExpressions;

namespace LorvoRix.Modules.Target.JalraNia.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for AnalogIOView.xaml
    /// </summary>
	public partial class AnalogIOView : UserControl, IAnalogIOView
    {
		   public AnalogIOView(IAnalogIOViewModel viewModel) {
			InitializeComponent();
            ViewModel = viewModel;
        }

		private void LostFocus_Input(object sender, RoutedEventArgs e)
		{
			// The cast throws if the view model is not an AnalogIOViewModel; focus loss has no
			// other effect.
			AnalogIOViewModel AIVM = (AnalogIOViewModel)ViewModel;


		}

        #region IView Members

        public IViewModel ViewModel
        {
            get
            {
                return (IAnalogIOViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

		/// <summary>
		/// For example "12.5" and "-0.1" pass, while "1,5" fails because of the comma.
		/// </summary>
		private static bool IsTextAllowed(string text)
		{
			Regex regex = new Regex("[^0-9.-]+");
			return !regex.IsMatch(text);
		}

        
		public void ValidateNumericInput(object sender, TextCompositionEventArgs e)
		{
			e.Handled = !IsTextAllowed(e.Text);
		}
	
		/// <summary>
		/// A paste is cancelled when it has no string data or contains any character that is not
		/// allowed.
		/// </summary>
		private void ValidateNumericPasting(object sender, DataObjectPastingEventArgs e)
		{
			if (e.DataObject.GetDataPresent(typeof(String))) 
			{
				String text = (String)e.DataObject.GetData(typeof(String));
				if (!IsTextAllowed(text)) 
				{
					e.CancelCommand();
				}
			}
			else 
			{
				e.CancelCommand();
			}
		}

        #endregion
    }
}
