/*
 * Code-behind for the info page view. It stores the injected view model as DataContext and runs a
 * one-second DispatcherTimer between Loaded and Unloaded. Each tick calls InfoPointTimer on the
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.InfoPoint.Interfaces;
using LorvoRix.Modules.InfoPoint.ViewModels;

namespace LorvoRix.Modules.InfoPoint.Views
{
    /// <summary>
    /// Interaction logic for InfoPointView.xaml
    /// </summary>
    public partial class InfoPointView : UserControl, IInfoPointView
    {
        private DispatcherTimer _timer;

        public InfoPointView(IInfoPointViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }
 
        #region IInfoPointView Members

        public IViewModel ViewModel
        {
            get
            {
                // The cast throws if DataContext is anything other than an IInfoPointViewModel.
                return (IInfoPointViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
        #endregion

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // This needs Loaded to have run first, since _timer is only created there.
            _timer.Stop();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each Loaded creates a new timer. Unloaded stops the current one.
            _timer = new DispatcherTimer();
            _timer.Interval = System.TimeSpan.FromMilliseconds(1000);
            _timer.Tick += new System.EventHandler(DispatcherTimerTick);
            _timer.Start();
        }
        private void DispatcherTimerTick(object sender, System.EventArgs e)
        {
            // Ticks run on the UI thread. The cast requires the concrete InfoPointViewModel, not
            // just the interface.
            InfoPointViewModel vm = (InfoPointViewModel)ViewModel;
            vm.InfoPointTimer();
        }
    }
}
