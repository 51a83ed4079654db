using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup {
    public partial class AlarmShutdownView : UserControl, IAlarmShutdownView {
        /// <summary>
        /// The getter casts DataContext back, so it throws if anything other than an
        /// IAlarmShutdownViewModel was assigned.
        /// </summary>
        public AlarmShutdownView(IAlarmShutdownViewModel viewModel) {
            InitializeComponent();
            ViewModel = viewModel;
        }

        public IViewModel ViewModel {
            get { return (IAlarmShutdownViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
