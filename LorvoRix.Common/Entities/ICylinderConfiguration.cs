using System.Collections.ObjectModel;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// A device that holds an engine's cylinders and ties them to its output channels.
    /// </summary>
    public interface ICylinderConfiguration
    {
        ObservableCollection<Cylinder> Cylinders { get; }

        /// <summary>
        /// Takes bitstreams and firing orders from the device's lists into the output channels.
        /// </summary>
        void UpdateCylinders();

        /// <summary>
        /// Writes the output channels' bitstreams and firing orders back into the device's lists.
        /// </summary>
        void UpdateItems();

        /// <summary>
        /// Gives cylinder i output channel i.
        /// </summary>
        void AssignDefaultOutputChannels();
    }
}
