/*
 * A view model contract for removing pulse items, adding a pulse at a double-clicked chart
 * position, two print calls and a bindable view of pulse items.
 */
using System.Windows.Data;
using LorvoRix.Common.Interfaces;
using LorvoRix.ChartControls;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    public interface IBitstreamViewModel : IViewModel
    {
        #region Methods

        void RemovePulseItem(PulseItem item);

        void AddPulseAtPosition(ChartDoubleClickEventArgs chartPosition);

        void PrintPulses();

        void PrintPulseItems();

        CollectionViewSource PulseItemsViewSource { get; set; }

        #endregion Methods
    }
}
