/*
 * Code-behind for the device-operation overview control. While the control is loaded it polls its
 * view model every 100 ms and drives two drop-down popups, one for current errors and one for
 * warnings. UserControl_Loaded starts a DispatcherTimer; each tick refreshes the view model and
 * switches the caret images between active, grayed and open states. UserControl_Unloaded stops the
 * timer, so it depends on Loaded having created it first. A popup opens only on a mouse-up that
 * follows an odd number of mouse-downs while items exist, and closing it resets that toggle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using System.Windows.Threading;

using LorvoRix.Common.Interfaces;

using LorvoRix.Common.Exceptions;

using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.JalraNia.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceOperation;
using System.Text.RegularExpressions;


namespace LorvoRix.Modules.Target.JalraNia.Views.DeviceOperation
{
    /// <summary>
    /// Interaction logic for OverviewView.xaml
    /// </summary>
    public partial class OverviewView : UserControl,IOverviewView
    {
		/// <summary>
		/// Created in UserControl_Loaded. It is stopped on unload or after any exception in a tick,
		/// and polling does not resume until the control is loaded again.
		/// </summary>
		private DispatcherTimer _timer;
		/// <summary>
		/// Flipped on each mouse-down on the error caret, and a mouse-up opens the popup only while
		/// it is true. Cleared by UserControl_Loaded and popupError_Closed.
		/// </summary>
		private bool imgErrorSelClick = false;
		/// <summary>
		/// Same toggle for the warning caret, cleared by UserControl_Loaded and
		/// popupWarnings_Closed.
		/// </summary>
		private bool imgWarnSelClick = false;

        public OverviewView(IOverviewViewModel viewModel) {
			InitializeComponent();
            ViewModel = viewModel;
        }

        #region IView Members

        /// <summary>
        /// The view model lives in DataContext, so the XAML bindings and this property share one
        /// object. The getter cast throws if DataContext holds something that is not an
        /// IOverviewViewModel.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return (IOverviewViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

		public void UserControl_Unloaded(object sender, RoutedEventArgs e) 
		{
			// Relies on UserControl_Loaded having created _timer.
			_timer.Stop();
		}

		public void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Set up a timer to dynamically update the variables
			_timer = new DispatcherTimer();
			_timer.Interval = TimeSpan.FromMilliseconds(100);
			_timer.Tick += DispatcherTimerTick;
			_timer.Start();
			// After a reload both carets start untoggled, so the first press and release opens a
			// popup.
			imgErrorSelClick = false;
			imgWarnSelClick = false;
		}


		private void DispatcherTimerTick(Object sender,EventArgs e)
		{
			// The cast to the concrete OverviewViewModel sits outside the try, so a view model of
			// another type throws here instead of being reported through sendExceptionEvent.
			OverviewViewModel OVW = (OverviewViewModel)ViewModel;
			try
			{
				OVW.dynamicUpdate();

				// When errors exist and the popup is closed, the caret shows the active down
				// arrow. While the popup is open, the caret is left as popupErrors_Opened set it.
				if (OVW.CurrentErrors.Length > 0)
				{
					// still not displayed?
					if (!popupErrors.IsOpen)
					{
						imgErrorSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-down32x32.png", UriKind.Relative));
					}
				}
				else
				{
					// close popup
					popupErrors.IsOpen = false;
					// With no errors the popup is forced shut and the caret is grayed. If the
					// popup was open, popupError_Closed also runs and sets the same gray image.
					imgErrorSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/gray_caret-down32x32.png", UriKind.Relative));
				}
				// Warnings follow the same rules as errors, using their own popup and caret.
				if (OVW.CurrentWarnings.Length > 0)
				{
					// still not displayed?
					if (!popupWarnings.IsOpen)
					{
						imgWarnSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-down32x32.png", UriKind.Relative));
					}
				}
				else
				{
					// close popup
					popupWarnings.IsOpen = false;
					imgWarnSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/gray_caret-down32x32.png", UriKind.Relative));
				}

			}
			catch (CommunicationLostException clex)
			{
				// Each failure type is sent to its own view-model event and then the timer stops,
				// so one failed refresh ends polling.
				OVW.sendLostCommunicationEvent(clex);
				_timer.Stop();
			}
			catch (CommunicationException cex)
			{
				OVW.sendCommunicationEvent(cex);
				_timer.Stop();
			}
			catch (Exception ex)
			{
				OVW.sendExceptionEvent(ex);
				_timer.Stop();
			}
		}

		private void imgErrorSel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			OverviewViewModel OVW = (OverviewViewModel)ViewModel;
			// Opening requires the toggle to be set and at least one current error. Otherwise the
			// release does nothing.
			if ((imgErrorSelClick) && (OVW.CurrentErrors.Length > 0))
			{
				popupErrors.IsOpen = true;
				txtPopupErrors.Focus();
			}
		}

		private void imgErrorSel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			imgErrorSelClick = !imgErrorSelClick;
		}

		private void popupErrors_Opened(object sender, EventArgs e)
		{
			// The up arrow marks the open state, and the timer tick leaves it alone while the
			// popup stays open.
			imgErrorSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-up32x32.png", UriKind.Relative));
		}

		private void popupError_Closed(object sender, EventArgs e)
		{
			// Clearing the toggle here means the next press and release reopens the popup, however
			// it was closed.
			imgErrorSelClick = false;
			OverviewViewModel OVW = (OverviewViewModel)ViewModel;
			// The caret goes back to active or gray depending on whether errors remain when the
			// popup closes.
			if (OVW.CurrentErrors.Length > 0)
			{
				imgErrorSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-down32x32.png", UriKind.Relative));
			}
			else
			{
				imgErrorSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/gray_caret-down32x32.png", UriKind.Relative));
			}
		}

		private void imgWarnSel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			OverviewViewModel OVW = (OverviewViewModel)ViewModel;
			if ((imgWarnSelClick) && (OVW.CurrentWarnings.Length > 0))
			{
				popupWarnings.IsOpen = true;
				txtPopupWarnings.Focus();
			}
		}

		private void imgWarnSel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			imgWarnSelClick = !imgWarnSelClick;
		}

		private void popupWarnings_Opened(object sender, EventArgs e)
		{
			imgWarnSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-up32x32.png", UriKind.Relative));
		}

		private void popupWarnings_Closed(object sender, EventArgs e)
		{
			imgWarnSelClick = false;
			OverviewViewModel OVW = (OverviewViewModel)ViewModel;
			if (OVW.CurrentWarnings.Length > 0)
			{
				imgWarnSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/caret-down32x32.png", UriKind.Relative));
			}
			else
			{
				imgWarnSel.Source = new BitmapImage(new Uri("/LorvoRix.Common;component/Resources/Images/gray_caret-down32x32.png", UriKind.Relative));
			}

		}

		/// <summary>
		/// The pattern finds any character outside 0-9, '.' and '-', so text passes only if every
		/// character is one of those. For example "1.5" and "-3" pass, "1e5" fails, empty text
		/// passes, and "--.." also passes because order is not checked.
		/// </summary>
		private static bool IsTextAllowed(string text)
		{
			Regex regex = new Regex("[^0-9.-]+");
			return !regex.IsMatch(text);
		}

		public void ValidateNumericInput(object sender, TextCompositionEventArgs e)
		{
			// Setting Handled stops a rejected character from reaching the text box.
			e.Handled = !IsTextAllowed(e.Text);
		}
	
		private void ValidateNumericPasting(object sender, DataObjectPastingEventArgs e)
		{
			// A paste with no string data is cancelled outright. A string paste is cancelled only
			// if it contains a character that is not allowed.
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
