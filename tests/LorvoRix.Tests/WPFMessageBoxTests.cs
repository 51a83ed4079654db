using LorvoRix.Modules.WPFMessageBox;
using LorvoRix.Modules.WPFMessageBox.ViewModels;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The message box view model as the container builds it. Its buttons close the WPF window,
    /// which does not run here.
    /// </summary>
    public class WPFMessageBoxTests
    {
        [Fact]
        public void ProgressEventsMoveTheProgressBar()
        {
            EventAggregator events = new EventAggregator();
            WPFMessageBoxViewModel viewModel = new WPFMessageBoxViewModel(events, null);

            events.GetEvent<ProgressBarChangedEvent>().Publish(40);

            Assert.Equal(40, viewModel.ProgressBarValue);
            Assert.False(viewModel.IsUnknownProgress);
        }
    }
}
