/*
 * Code-behind for the device operation overview. While the control is loaded, a 100 ms dispatcher
 * timer keeps asking the view model to refresh. On the first exception it reports the error
 * through the view model and stops polling until the control is loaded again. The view model is
 * kept in DataContext and cast to the concrete OverviewViewModel wherever its members are needed.
 * The other handlers edit the view model's user-defined test case: they flag whether the chosen
 * procedure is user-defined, append steps with rising ids, remove a step by id, and clamp typed
 * numbers when a text box loses focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceOperation;

namespace LorvoRix.Modules.Target.EvtaVex.Views.DeviceOperation
{
    public partial class OverviewView : UserControl, IOverviewView
    {
        #region --- Events ---
        /// <summary>
        /// User Control Unloaded.
        /// </summary>
        /// <param name="sender">Object sending unload.</param>
        /// <param name="e">Routed event arguments.</param>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops the polling when the control leaves the visual tree. Loaded builds a fresh
            // timer, so a later reload starts polling again.
            _timer.Stop();
        }

        /// <summary>
        /// User Control Loaded.
        /// </summary>
        /// <param name="sender">Object sending user control.</param>
        /// <param name="e">Routed event arguments.</param>
        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A new timer is created on every load, so polling resumes after an earlier error
            // stop. DispatcherTimer ticks on the dispatcher thread that created it, so the view
            // model's update runs on the UI thread.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += DispatcherTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// DispatchTimerTick
        /// </summary>
        /// <param name="sender">Object sending DispatchTimerTick.</param>
        /// <param name="e">Event arguments.</param>
        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            OverviewViewModel parent = (OverviewViewModel)ViewModel;
            /* Process communication and unknown exceptions */
            try
            {
                // Runs one refresh per tick, about ten refreshes a second while loaded and
                // error-free.
                parent.dynamicUpdate();
            }
            catch (CommunicationLostException excep)
            {
                // The catches are tried in order, so the lost-communication case is checked first.
                // Each case reports the exception once and stops the timer, so the failing update
                // is not retried every 100 ms.
                parent.sendLostCommunicationEvent(excep);
                _timer.Stop();
            }
            catch (CommunicationException excep)
            {
                parent.sendCommunicationEvent(excep);
                _timer.Stop();
            }
            catch (Exception excep)
            {
                parent.sendExceptionEvent(excep);
                _timer.Stop();
            }
        }
  
        #endregion Events ----------
        #region --- Private Members ---
        /// <summary>
        /// Timer instance.
        /// </summary>
        private DispatcherTimer _timer;
        #endregion Private Members ----------
        #region --- Constructors ---
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">Attached view model.</param>
        public OverviewView(IOverviewViewModel viewModel)
        {
            InitializeComponent();
            // Setting DataContext makes the view model the binding source for the XAML and the
            // object the ViewModel property returns.
            ViewModel = viewModel;
        }

        #endregion Constructors ----------
        #region --- IView members ---
        /// <summary>
        /// ViewModel
        /// </summary>
        public Common.Interfaces.IViewModel ViewModel
        {
            // Returns whatever DataContext currently holds. The cast throws InvalidCastException
            // if DataContext has been set to an object that does not implement IOverviewViewModel.
            get { return (IOverviewViewModel)DataContext; }
            set { DataContext = value; }
        }

      
        #endregion
        private void TestModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OverviewViewModel parent = (OverviewViewModel)ViewModel;
            // Uses the first added item; a selection change that only removes items (for example
            // clearing the list) leaves AddedItems empty and is ignored.
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            // The added item is cast to TestProcedure. Only the UserDefined type sets the flag;
            // every other type clears it.
            if( ((Common.TestEngine.TestProcedure)e.AddedItems[0]).Type == Common.TestEngine.TestType.UserDefined)
            {
                parent.IsUserDefTestCase = true;
            }
            else
            {
                parent.IsUserDefTestCase = false;
            }
        }
        /// <summary>
        /// Holds the id for the next new step. It starts at 1 and only grows for this view
        /// instance, so deleting steps never frees an id. For example, adding three steps gives ids
        /// 1, 2 and 3; deleting 2 and adding again gives 4.
        /// </summary>
        private int userTestStepIndex = 1;
        private void btnUserAddTestStep_Click(object sender, RoutedEventArgs e)
        {
            OverviewViewModel parent = (OverviewViewModel)ViewModel;
            // Each new step starts with time and step set to 0.
            OverviewViewModel.UserTestStep newTestStep = new OverviewViewModel.UserTestStep()
            {
                Id = userTestStepIndex++,
                Time = 0,
                Step = 0                       
            };
            parent.UserTestCase.Add(newTestStep);
        }
        private void UserDefinedTestStepDeleteIcon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // The icon's DataContext is turned into text and parsed as an int below, so it
                // must render as the step id. int.Parse throws FormatException otherwise.
                String id = ((System.Windows.Controls.Image)sender).DataContext.ToString();
                OverviewViewModel parent = (OverviewViewModel)ViewModel;
                OverviewViewModel.UserTestStep itemToRemove = null;
                foreach (OverviewViewModel.UserTestStep item in parent.UserTestCase)
                {
                    if (item.Id == int.Parse(id))
                    {
                        itemToRemove = item;
                        break;
                    }
                }
                // Nothing is removed when no step has that id. The removal is done after the loop,
                // so the collection does not change while it is being enumerated.
                if (itemToRemove != null)
                {
                    parent.UserTestCase.Remove(itemToRemove);
                }
            }
        }
        private void txtUserDefinedTestStepTime_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            int time = 0;
            // TryParse sets the out value to 0 on failure, so text that is not a number becomes 0,
            // and negative numbers are raised to 0. For example, "-5" and "abc" both show "0",
            // while "30" stays "30".
            if (int.TryParse(((System.Windows.Controls.TextBox)sender).Text, out time))
            {
                if (time < 0)
                {
                    time = 0;
                }
            }
            ((System.Windows.Controls.TextBox)sender).Text = time.ToString();
        }
        private void txtUserDefinedTestStep_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            int step = 0;
            // Uses the same rewrite as the time box, but keeps the value within 0 to 100. For
            // example, "150" becomes "100", and "-3" or non-numeric text becomes "0".
            if (int.TryParse(((System.Windows.Controls.TextBox)sender).Text, out step))
            {
                if (step < 0)
                {
                    step = 0;
                }
                else if (step > 100)
                {
                    step = 100;
                }
            }
            ((System.Windows.Controls.TextBox)sender).Text = step.ToString();
        }
        private void txtLoopUserTestCaseIdleTime_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            int idleTime = 0;
            // Uses the same non-negative clamp as the step time. For example, "12" stays "12" and
            // an empty box becomes "0".
            if (int.TryParse(((System.Windows.Controls.TextBox)sender).Text, out idleTime))
            {
                if (idleTime < 0)
                {
                    idleTime = 0;
                }
            }
            ((System.Windows.Controls.TextBox)sender).Text = idleTime.ToString();
        }
    }
}
