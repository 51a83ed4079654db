/*
 * Polls a measurements view model every 500 ms while the view is shown, using one dispatcher timer
 * shared by all instances of this view. Each loaded instance hooks its tick handler, and the
 * static start and stop methods switch polling on or off for all of them at once. On each tick the
 * view model refreshes itself. Any exception is reported through the view model or the status bar
 * and stops the shared timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media.Effects;

using Microsoft.Practices.Prism.Events;

using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation;


namespace LorvoRix.Modules.Target.GallaVan.Views.DeviceOperation
{
    /// <summary>
    /// Interaction logic for TuneEpccMeasurementsView.xaml
    /// </summary>
    public partial class TuneEpccMeasurementsView : UserControl, ITuneEpccMeasurementsView
    {
        #region  static variables and events

        /// <summary>
        /// Static, so a single timer drives every instance, and stopping it halts updates in all
        /// loaded views.
        /// </summary>
        private static System.Windows.Threading.DispatcherTimer _timer = new System.Windows.Threading.DispatcherTimer();

        #endregion

        #region  Constructor(s)

        /// <summary>
        ///     Initializes a new instance of the TuneEpccMeasurementsView class.
        /// </summary>
        /// <param name="viewModel">The <see cref="ITuneEpccMeasurementsViewModel"/>.</param>
        public TuneEpccMeasurementsView(ITuneEpccMeasurementsViewModel viewModel)
        {
            this.InitializeComponent();
            this.ViewModel = viewModel;

            // Runs on every construction, resetting the shared interval to 500 ms each time.
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            // Each view adds its own handler to the shared timer while it is loaded and removes it
            // when unloaded, so only views currently shown run on each tick.
            this.Loaded += (s, args) => { _timer.Tick -= DispatcherTimerTick; _timer.Tick += DispatcherTimerTick; };
            this.Unloaded += (s, args) => { _timer.Tick -= DispatcherTimerTick; };
        }

        #endregion constructor(s)

        #region  IView implementation

        /// <summary>
        ///     Gets or sets the view model associated to the view.
        /// </summary>
        /// <value>The view model.</value>
        public IViewModel ViewModel
        {
            get
            {
                // Throws InvalidCastException if DataContext holds an object that does not
                // implement ITuneEpccMeasurementsViewModel.
                return (ITuneEpccMeasurementsViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }


        /// <summary>
        /// Calling this while the timer is already running does nothing, and ticks reach only views
        /// that are currently loaded.
        /// </summary>
        public static void timerStart()
        {
            if (_timer != null)
                if (_timer.IsEnabled == false)
                    _timer.Start();
        }


        public static void timerStop()
        {
            if (_timer != null)
                if (_timer.IsEnabled)
                    _timer.Stop();
        }

        #endregion IView implementation

        #region  private methods

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // Casts to the concrete view model, so a view model of another type fails here on
            // every tick.
            TuneEpccMeasurementsViewModel theParent = (TuneEpccMeasurementsViewModel)this.ViewModel;

            try
            {
                theParent.dynamicUpdate();
            }
            catch (CommunicationLostException ex)
            {
                theParent.sendLostCommunicationEvent(ex);
                // The timer stays stopped after an error until timerStart is called again.
                _timer.Stop();
            }
            catch (CommunicationException ex)
            {
                theParent.sendCommunicationEvent(ex);
                _timer.Stop();
            }
            catch (Exception ex)
            {
                // Errors of any other kind are shown in the status bar at ERROR urgency.
                theParent._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                  new StatusbarMessage(ex.Message, Properties.Resources.SDM_OP_ERROR, LorvoRix.Common.Enumerations.UrgencyLevel.ERROR));
                _timer.Stop();
            }
        }

        #endregion  methods
    }
}
