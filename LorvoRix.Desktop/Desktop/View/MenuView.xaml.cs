/*
 * Code-behind for a menu control that keeps its view model as DataContext and has it refresh
 * itself every five seconds while the control is loaded. The refresh comes from a DispatcherTimer
 * that is created in Loaded and stopped in Unloaded. Pressing Return in the user name or password
 * box clicks the login button through UI Automation, so both keys share the button's own click
 * path. KeepAlive returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Regions;
using LorvoRix.Desktop.Interfaces;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Common.Interfaces;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace LorvoRix.Desktop.View
{
    /// <summary>
    /// Interactionslogik für MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl, IMenuView
    {
        #region Data
        /// <summary>
        /// A new timer is built on each Loaded, and Unloaded stops whichever one is current.
        /// </summary>
        DispatcherTimer _timer;
        #endregion
        public MenuView(IMenuViewModel viewModel)
        {
            InitializeComponent();
            this.ViewModel = viewModel;
        }

        #region Properties
        public IViewModel ViewModel
        {
            // The getter casts DataContext to IMenuViewModel, so a DataContext of any other type
            // throws InvalidCastException here.
            get { return (IMenuViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
        #endregion

        #region Events
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this._timer.Stop();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Das DispatcherTimer dient zum dynamischen Aktualisieren der Ansicht.
            this._timer = new DispatcherTimer();
            // Ticks run on the UI thread, so each DynamicUpdate call may touch bound properties
            // directly.
            this._timer.Interval = TimeSpan.FromMilliseconds(5000);
            this._timer.Tick += DispatcherTimerTick;
            this._timer.Start();
        }

        /// <summary>
        /// Eventhandler des DispatcherTimer.
        ///
        /// Periodisches Aufrufen der DynamicUpdate()-Methode des zugehörigen ViewModel zum
        /// dynamischen Aktualisieren der Ansicht.
        /// </summary>
        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // DynamicUpdate is reached through the concrete MenuViewModel type, so an injected
            // IMenuViewModel of another class fails this cast on the first tick.
            var viewModel = (MenuViewModel)this.ViewModel;
            viewModel.DynamicUpdate();
        }
        #endregion

        #region IView-Members
        public bool KeepAlive
        {
            get
            {
                // return false to indicate away view objects are destroyed when they are deactivated.
                return false;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Damit man mouseOver im MenuItem-Header sehen kann
        /// muss man den Button-Event weiterleiten.
        /// </summary>
        private void TopLevelHeaderButton_Click(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops the Click from bubbling further up the tree.
            e.Handled = true;
        }

        private void pwdBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                invokeLoginBtn();
            }
        }

        private void txtUserName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                invokeLoginBtn();
            }
        }

        private void pwdBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The box gets focus only when it becomes visible. Hiding it changes nothing.
            if ((bool)e.NewValue == true)
            {
                pwdBox.Focusable=true;
                System.Windows.Input.Keyboard.Focus(pwdBox);
            }
        }

        /// <summary>
        /// Invoke Login
        /// </summary >
        private void invokeLoginBtn()
        {
            ButtonAutomationPeer peer = new ButtonAutomationPeer(btnLogin);

            // Invoking the peer's Invoke pattern raises btnLogin's Click as a real click would. A
            // disabled button makes Invoke throw ElementNotEnabledException.
            IInvokeProvider invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
            invokeProv.Invoke();
        }
        #endregion
    }
}
