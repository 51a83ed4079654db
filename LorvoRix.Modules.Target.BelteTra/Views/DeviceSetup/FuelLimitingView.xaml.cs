/*
 * Code-behind for a WPF user control that edits fuel-limiting points and boost points and keeps
 * their graphs current. The view model passed to the constructor becomes the DataContext, and
 * every handler reads it back through the ViewModel property and casts it to the concrete
 * FuelLimitingViewModel. Keystrokes are filtered before they reach a text box. When a field loses
 * focus, its edit method runs first and then either the point graph or the boost graph is redrawn.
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
	public partial class FuelLimitingView : UserControl, IFuelLimitingView
	{
		public FuelLimitingView(IFuelLimitingViewModel viewModel)
		{
			// InitializeComponent runs before the DataContext is set, so the XAML-created controls
			// exist when their bindings pick up the view model.
			this.InitializeComponent();
            this.ViewModel = viewModel;
        }
        /// <summary>
        /// Setting Handled to true stops the typed text from being inserted, so only input that
        /// passes IsTextAllowed reaches the box.
        /// </summary>
        private void PreviewInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }
        /// <summary>
        /// Checks characters only, not their arrangement. "-1.5" passes, but so do "1..2" and "5-",
        /// because each of their characters is allowed.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            // A match means the text has at least one character other than a digit, a dot or a
            // minus. For example, "12a" matches on "a" and is rejected. A new Regex is built on
            // every call.
            Regex regex = new Regex("[^0-9.-]+");
            return !regex.IsMatch(text);
        }

        /// <summary>
        /// Unlike the per-point handlers below, this one calls EditValues and redraws no graph.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e)
        {
            // The hard cast throws InvalidCastException if the DataContext is some other
            // IFuelLimitingViewModel implementation; every handler in this class relies on the
            // same cast.
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditValues();
        }
        /// <summary>
        /// The P1 to P5 speed and limit handlers share one pattern: commit the field through its
        /// own Edit method, then call UpdateGraph so the redraw sees whatever that edit changed.
        /// </summary>
        private void P1Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP1SpeedValue();
            model.UpdateGraph();
        }
        private void P1Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP1LimitValue();
            model.UpdateGraph();
        }
        private void P2Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP2SpeedValue();
            model.UpdateGraph();
        }
        private void P2Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP2LimitValue();
            model.UpdateGraph();
        }
        private void P3Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP3SpeedValue();
            model.UpdateGraph();
        }
        private void P3Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP3LimitValue();
            model.UpdateGraph();
        }
        private void P4Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP4SpeedValue();
            model.UpdateGraph();
        }
        private void P4Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP4LimitValue();
            model.UpdateGraph();
        }
        private void P5Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP5SpeedValue();
            model.UpdateGraph();
        }
        private void P5Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditP5LimitValue();
            model.UpdateGraph();
        }

        /// <summary>
        /// The Boost handlers follow the same pattern but redraw with UpdateBoostGraph. The speed
        /// fields call EditBoostNValue, while the limit fields call EditBoostNLimitValue.
        /// </summary>
        private void Boost1Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost1Value();
            model.UpdateBoostGraph();
        }
        private void Boost1Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost1LimitValue();
            model.UpdateBoostGraph();
        }
        private void Boost2Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost2Value();
            model.UpdateBoostGraph();
        }
        private void Boost2Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost2LimitValue();
            model.UpdateBoostGraph();
        }
        private void Boost3Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost3Value();
            model.UpdateBoostGraph();
        }
        private void Boost3Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost3LimitValue();
            model.UpdateBoostGraph();
        }
        private void Boost4Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost4Value();
            model.UpdateBoostGraph();
        }
        private void Boost4Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost4LimitValue();
            model.UpdateBoostGraph();
        }
        private void Boost5Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost5Value();
            model.UpdateBoostGraph();
        }
        private void Boost5Limit_LostFocus(object sender, RoutedEventArgs e)
        {
            FuelLimitingViewModel model = (FuelLimitingViewModel)ViewModel;
            model.EditBoost5LimitValue();
            model.UpdateBoostGraph();
        }

        /// <summary>
        /// Backed entirely by DataContext, so no separate field can fall out of step with the
        /// bindings.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                // Returns null when DataContext is null. It throws InvalidCastException if
                // DataContext holds an object that does not implement IFuelLimitingViewModel.
                return (IFuelLimitingViewModel)this.DataContext;
            }
            set
            {
                // Accepts any IViewModel without a type check, so a value of another type is
                // stored here and only fails later, in the getter or in the handlers' casts.
                this.DataContext = value;
            }
        }
    }
}
