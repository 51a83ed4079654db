using System.Windows.Controls;
using LorvoRix.Desktop.Interfaces;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Desktop.View
{
    /// <summary>
    /// Interactionslogik für StartPageView.xaml
    /// </summary>
    public partial class StartPageView : UserControl, IStartPageView
    {
        #region Initialization
        public StartPageView(IStartPageViewModel viewModel)
        {
            this.InitializeComponent();
            this.ViewModel = viewModel;
        }
        #endregion

        #region IView-Members
        /// <summary>
        /// This view starts no timers, so keeping the instance alive keeps no periodic work
        /// running.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                // return true to indicate away view objects can be kept alive when they are deactivated.
                return true;
            }
        }
        #endregion

        public IViewModel ViewModel
        {
            // The cast throws InvalidCastException for a DataContext that is not an
            // IStartPageViewModel, while null passes through.
            get { return (IStartPageViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
