/*
 * Shows a modal message box window and returns a result for it. Every static Show overload fills
 * in defaults and hands off to the full overload. That overload creates a new window and stores it
 * in a static field. It then binds a view model built from the arguments, blocks in ShowDialog and
 * returns the window's Result. CloseWindow closes whichever window the field holds, on that
 * window's dispatcher. While the window is loaded, a 100 ms dispatcher timer calls the view
 * model's dynamicUpdate.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Modules.WPFMessageBox.Interfaces;
using LorvoRix.Modules.WPFMessageBox.ViewModels;

namespace LorvoRix.Modules.WPFMessageBox.Views
{
    public partial class WPFMessageBoxView : Window, IWPFMessageBoxView
    {
        /// <summary>
        /// GWL_STYLE selects the window style word for the Win32 Get/SetWindowLong calls, and
        /// WS_SYSMENU is the style bit for the title-bar system menu.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const uint WS_SYSMENU = 0x80000;
        /// <summary>
        /// Holds the most recently shown box and is shared by Show, CloseWindow and the timer tick,
        /// so each new Show replaces what the others act on.
        /// </summary>
        private static WPFMessageBoxView _WPFMessageBox;
        private DispatcherTimer _timer;

        [DllImport("user32.dll")]
        private static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        public WPFMessageBoxResult Result { get; set; }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            // Clears only the WS_SYSMENU bit and keeps all other style bits, which removes the
            // title-bar close button. It runs here because the native handle exists once the
            // source is initialized.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);

            base.OnSourceInitialized(e);
        }

        public static WPFMessageBoxResult Show(string message)
        {
            return Show(message, string.Empty, string.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default, null);
        }

        public static WPFMessageBoxResult Show(string message, string title)
        {
            return Show(message, title, string.Empty, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default, null);
        }

        public static WPFMessageBoxResult Show(string message, string title, string details)
        {
            return Show(message, title, details, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Default, null);
        }

        public static WPFMessageBoxResult Show(string message, string title, WPFMessageBoxButtons buttonOption, IEventAggregator eventAggregator = null)
        {
            return Show(message, title, string.Empty, buttonOption, WPFMessageBoxImage.Default, eventAggregator);
        }

        public static WPFMessageBoxResult Show(string message, string title, string details, WPFMessageBoxButtons buttonOption, IEventAggregator eventAggregator = null)
        {
            return Show(message, title, details, buttonOption, WPFMessageBoxImage.Default, eventAggregator);
        }

        public static WPFMessageBoxResult Show(string message, string title, WPFMessageBoxImage image)
        {
            return Show(message, title, string.Empty, WPFMessageBoxButtons.OK, image, null);
        }

        public static WPFMessageBoxResult Show(string message, string title, string details, WPFMessageBoxImage image)
        {
            return Show(message, title, details, WPFMessageBoxButtons.OK, image, null);
        }

        public static WPFMessageBoxResult Show(string message, string title, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image, IEventAggregator eventAggregator = null)
        {
            return Show(message, title, string.Empty, buttonOption, image, eventAggregator);
        }

        /// <summary>
        /// Defaults from the shorter overloads are an empty details string, OK buttons, the Default
        /// image and no event aggregator.
        /// </summary>
        public static WPFMessageBoxResult Show(string message, string title, string details, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image, IEventAggregator eventAggregator = null)
        {
            try
            {
                // Stored before ShowDialog so that CloseWindow and the timer tick can reach this
                // instance while it is open.
                _WPFMessageBox = new WPFMessageBoxView();
                var _WPFMessageBoxViewModel = new WPFMessageBoxViewModel(_WPFMessageBox, title, message, details, buttonOption, image, eventAggregator);
                _WPFMessageBox.DataContext = _WPFMessageBoxViewModel;
                _WPFMessageBox.ShowDialog();

                return _WPFMessageBox.Result;
            }
            catch (Exception)
            {
            }

            // Reached only when an exception was thrown above, which is then reported as Close.
            return WPFMessageBoxResult.Close;
        }

        public static void CloseWindow()
        {
            var messageBox = _WPFMessageBox;
            // With no stored box, the current thread's dispatcher is used, so the action still
            // runs and only clears the field.
            Dispatcher dispatcher = messageBox != null ? messageBox.Dispatcher : Dispatcher.CurrentDispatcher;
            dispatcher.Invoke(new Action(() =>
            {
                // Checked again inside the invoked action because the field can change between the
                // read above and the call.
                if (_WPFMessageBox != null)
                {
                    _WPFMessageBox.Close();
                }
                _WPFMessageBox = null;
            }));
        }

        public WPFMessageBoxView()
        {
            this.InitializeComponent();
        }

        private void CloseButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closes the window that contains the button, which is this window, so ShowDialog in
            // Show returns.
            var parentWindow = Window.GetWindow(this);
            parentWindow.Close();
        }

        #region Events

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded must have run first so that _timer is set.
            _timer.Stop();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _timer = new DispatcherTimer();
            // Gives about ten dynamicUpdate calls per second.
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += new System.EventHandler(this.DispatcherTimerTick);
            _timer.Start();
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // Reads the static field rather than this instance, so it updates the most recently
            // shown box. Any exception, such as a null field, is swallowed so that a tick never
            // stops the dialog.
            try
            {
                ((WPFMessageBoxViewModel)_WPFMessageBox.DataContext).dynamicUpdate();
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        public IViewModel ViewModel
        {
            // The getter casts to IWPFMessageBoxViewModel, so a DataContext of another type throws
            // InvalidCastException, while the setter accepts any IViewModel.
            get { return (IWPFMessageBoxViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
