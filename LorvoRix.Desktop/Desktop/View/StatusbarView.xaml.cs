using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LorvoRix.Desktop.Interfaces;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Desktop.View
{
    /// <summary>
    /// Interactionslogik für StatusbarView.xaml
    /// </summary>
    public partial class StatusbarView : UserControl, IStatusbarView
    {
        #region Data
        DispatcherTimer _connectionTimer;
        DispatcherTimer _faultAlertTimer;
        #endregion

        #region Initialization
        public StatusbarView(IStatusbarViewModel viewModel)
		{
            InitializeComponent();
            this.ViewModel = viewModel;
        }
        #endregion

        #region Properties
        public IViewModel ViewModel
        {
            // A DataContext of another type throws InvalidCastException here.
            get { return (IStatusbarViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Both timers are created in Loaded. Stopping them here ends polling while the view is out
        /// of the visual tree.
        /// </summary>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Alle DispatcherTimer müssen gestoppt werden.
            this._connectionTimer.Stop();
            this._faultAlertTimer.Stop();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Das DispatcherConnectionTimer dient zum zyklischen prüfen, ob noch eine Verbindung existiert.
            this._connectionTimer = new DispatcherTimer();
            // Checks the connection every 5 seconds on the UI thread, so CheckConnection blocks
            // the window while it runs.
            this._connectionTimer.Interval = TimeSpan.FromMilliseconds(5000);
            this._connectionTimer.Tick += DispatcherConnectionTimerTick;
            this._connectionTimer.Start();

            // At 500 ms this timer ticks ten times per connection check, so the fault indicator
            // updates independently of the slower poll.
            this._faultAlertTimer = new DispatcherTimer();
            // In einem Zyklus muss genug Zeit sein, um die Status-LED eine Weile eingeschaltet zu lassen. 
            this._faultAlertTimer.Interval = TimeSpan.FromMilliseconds(500);
            this._faultAlertTimer.Tick += DispatcherFaultAlertTimerTick;
            this._faultAlertTimer.Start();
        }

        /// <summary>
        /// Eventhandler des DispatcherTimer.
        /// 
		/// Periodisches Aufrufen der CheckConnection()-Methode des zugehörigen ViewModel zum
        /// dynamischen Aktualisieren der Ansicht.
        /// </summary>
		private void DispatcherConnectionTimerTick(object sender, EventArgs e)
        {
			// Requires the DataContext to be a StatusbarViewModel. Any other IStatusbarViewModel
			// implementation throws InvalidCastException on the first tick.
			var viewModel = (StatusbarViewModel)this.ViewModel;
			viewModel.CheckConnection();
		}

        /// <summary>
        /// Eventhandler des DispatcherTimer.
        /// 
        /// Periodisches Aufrufen der UpdateFaultAlert()-Methode des zugehörigen ViewModel zum
        /// dynamischen Aktualisieren der Ansicht.
        /// </summary>
        private void DispatcherFaultAlertTimerTick(object sender, EventArgs e)
        {
			// Same cast rule as the connection tick, but this one runs every 500 ms.
			var viewModel = (StatusbarViewModel)this.ViewModel;
			viewModel.UpdateFaultAlert();
        }
        #endregion
    }
}
