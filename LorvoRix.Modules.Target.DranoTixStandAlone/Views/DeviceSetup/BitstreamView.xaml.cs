using System.Windows;
using System.Windows.Controls;
using LorvoRix.ChartControls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for BitstreamView.xaml
    /// </summary>
    public partial class BitstreamView : UserControl, IBitstreamView
    {
        public BitstreamView(IBitstreamViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;

            // A double click on the free chart adds a pulse there, a double click on a pulse removes it.
            pulseChart.AddHandler(PulseChartCanvas.ChartDoubleClickEvent, new RoutedEventHandler(ChartDoubleClick));
            // Attached on the chart so pulse double clicks raised inside it are caught while
            // routing upward.
            pulseChart.AddHandler(MoveThumb.PulseDoubleClickEvent, new RoutedEventHandler(PulseDoubleClick));
        }

        /// <summary>
        /// The event args must be ChartDoubleClickEventArgs; the cast throws otherwise.
        /// </summary>
        private void ChartDoubleClick(object sender, RoutedEventArgs e)
        {
            ((IBitstreamViewModel)ViewModel).AddPulseAtPosition((ChartDoubleClickEventArgs)e);
        }

        private void PulseDoubleClick(object sender, RoutedEventArgs e)
        {
            ((IBitstreamViewModel)ViewModel).RemovePulseItem(((PulseDoubleClickEventArgs)e).PulseItem);
        }

        /// <summary>
        /// The box's own DataContext, not the view model, tells the command which output was
        /// toggled; a concrete BitstreamViewModel is required.
        /// </summary>
        private void OutputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ((BitstreamViewModel)ViewModel).OutputSelectedCommand.Execute(((CheckBox)sender).DataContext);
        }

        private void OutputCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ((BitstreamViewModel)ViewModel).OutputUnselectedCommand.Execute(((CheckBox)sender).DataContext);
        }

        /// <summary>
        /// The getter throws unless DataContext is an IBitstreamViewModel.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return (IBitstreamViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
