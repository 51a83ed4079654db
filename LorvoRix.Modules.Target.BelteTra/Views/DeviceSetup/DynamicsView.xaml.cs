/*
 * Code-behind for a WPF user control that filters typed characters and, when fields lose focus,
 * tells the view model to commit edits. The ViewModel property is the control's DataContext, and
 * every handler casts it to the concrete DynamicsViewModel, so another IDynamicsViewModel
 * implementation would throw InvalidCastException. Most handlers call an edit method and then
 * UpdateGraph, so the graph is redrawn from the newly committed value.
 */
using System.Text.RegularExpressions;

using System.Windows.Controls;

using System.Windows.Input;

using System.Windows;

using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;

using LorvoRix.Common.Interfaces;

using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;



namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup

{

    /// <summary>

    /// Interaction logic for DynamicsView.xaml

    /// </summary>

    public partial class DynamicsView : UserControl, IDynamicsView

    {

        /// <summary>
        /// InitializeComponent builds the XAML tree first; assigning ViewModel afterwards sets
        /// DataContext, so bindings resolve against the injected view model.
        /// </summary>
        public DynamicsView(IDynamicsViewModel viewModel)

        {

            InitializeComponent();

            ViewModel = viewModel;

        }



        /// <summary>
        /// Setting Handled to true swallows the typed text so it never reaches the control; typing
        /// "a" is blocked, typing "7" passes.
        /// </summary>
        private void PreviewInput(object sender, TextCompositionEventArgs e)

        {

            e.Handled = !IsTextAllowed(e.Text);

        }



        /// <summary>
        /// The regex matches any run of characters other than digits, '.' or '-', so text is
        /// allowed only when no such run exists. It checks characters, not their order or count:
        /// "-1.5" and "1..-" both pass, "1e3" fails, and an empty string passes.
        /// </summary>
        private static bool IsTextAllowed(string text)

        {

            var regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text

            return !regex.IsMatch(text);

        }



        /// <summary>
        /// This commits values without calling UpdateGraph.
        /// </summary>
        private void LostFocus_Values(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditValues();

        }



        /// <summary>
        /// SelectedItem is cast to string, so a non-string item throws, while a null selection
        /// passes null to the command.
        /// </summary>
        private void AltDynInput_SelectionChanged(object sender, SelectionChangedEventArgs e)

        {

            ((DynamicsViewModel)ViewModel).AltDynInputSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);

        }



        /// <summary>
        /// EditGain1Value runs before UpdateGraph, so the redraw uses the edited gain; the other
        /// gain handlers follow the same order.
        /// </summary>
        private void Gain1_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain1Value();

            VM.UpdateGraph();

        }

        private void Gain2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain2Value();

            VM.UpdateGraph();

        }

        private void Gain3_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain3Value();

            VM.UpdateGraph();

        }

        private void Gain4_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain4Value();

            VM.UpdateGraph();

        }

        private void Gain5_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain5Value();

            VM.UpdateGraph();

        }





        /// <summary>
        /// The "_2" handlers repeat the same pattern for a second set of gain fields, each with its
        /// own edit method.
        /// </summary>
        private void Gain1_2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain1_2Value();

            VM.UpdateGraph();

        }

        private void Gain2_2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain2_2Value();

            VM.UpdateGraph();

        }

        private void Gain3_2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain3_2Value();

            VM.UpdateGraph();

        }

        private void Gain4_2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain4_2Value();

            VM.UpdateGraph();

        }

        private void Gain5_2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditGain5_2Value();

            VM.UpdateGraph();

        }





        /// <summary>
        /// This handler and GraphValue2_LostFocus commit the rated gain idle values, then refresh
        /// the graph.
        /// </summary>
        private void GraphValue_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditRatedGainIdleValue();

            VM.UpdateGraph();

        }



        private void GraphValue2_LostFocus(object sender, RoutedEventArgs e)

        {

            var VM = (DynamicsViewModel)ViewModel;

            VM.EditRatedGainIdleValue2();

            VM.UpdateGraph();

        }

        /// <summary>
        /// The setter accepts any IViewModel, but the getter casts DataContext to
        /// IDynamicsViewModel and throws if it holds another type.
        /// </summary>
        public IViewModel ViewModel

        {

            get { return (IDynamicsViewModel)DataContext; }

            set { DataContext = value; }

        }



    }

}
