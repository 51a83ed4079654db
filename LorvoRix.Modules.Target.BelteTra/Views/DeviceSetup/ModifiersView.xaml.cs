/*
 * Code-behind for a WPF panel that edits modifier values. The view model is stored as the
 * control's DataContext through the ViewModel property. Keystrokes in numeric fields are filtered
 * before they reach a TextBox, and focus loss and combo box selections are handed on to the
 * concrete ModifiersViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;
using System.Text.RegularExpressions;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup
{
	public partial class ModifiersView : UserControl, IModifiersView
	{
		public ModifiersView(IModifiersViewModel viewModel)
		{
			this.InitializeComponent();
            this.ViewModel = viewModel;
        }

        private void PreviewInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text before the TextBox sees it.
            e.Handled = !IsTextAllowed(e.Text);
        }
        /// <summary>
        /// Allows text made only of digits, dots and minus signs, such as "-0.5". Empty text
        /// passes.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            Regex regex = new Regex("[^0-9.-]+");
            return !regex.IsMatch(text);
        }

        /// <summary>
        /// LostFocus bubbles from each TextBox to its StackPanel, and every field routes here. The
        /// cast requires the concrete ModifiersViewModel.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e)
        {
            ModifiersViewModel model = (ModifiersViewModel)ViewModel;
            model.EditValues();
        }
        
        /// <summary>
        /// SelectedItem is cast to string. When the selection is cleared it is null, and null is
        /// passed to the command.
        /// </summary>
        private void IsoDroopInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ModifiersViewModel)ViewModel).IsoDroopInputSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void RaiseInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ModifiersViewModel)ViewModel).RaiseInputSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void LowerInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ModifiersViewModel)ViewModel).LowerInputSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }
        
        public IViewModel ViewModel
		{
			get
			{
                // If DataContext holds any other type, this cast throws InvalidCastException; a
                // null DataContext returns null.
                return (IModifiersViewModel)this.DataContext;
            }
			set
			{
			    // The setter takes any IViewModel, but the handlers above need a
			    // ModifiersViewModel.
			    this.DataContext = value;
			}
		}
	}
}
