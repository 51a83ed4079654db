using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// A link to one device over one port and protocol (CAN/CCP, Modbus, serial ASCII): connects,
    /// reads and writes the device's symbols and items, and reads its fault codes.
    /// </summary>
    public interface ICommunicationChannel
    {
        int ChannelID { get; set; }

        Port Port { get; set; }

        Protocol Protocol { get; set; }

        bool IsConnected { get; set; }

        void Open();

        void Close();

        void Connect(Device device);

        void Disconnect();

        Device GetConnectedDevice();

        bool CheckOnline();

        bool CheckConnection();

        void DownloadApp(string fileName, Device device, bool isColdStart, DownloadDeviceType deviceType, int cardId);

        void ReadFaultCodes(Device device);

        void ClearFaults();

        void Write(Symbol symbol);

        void Write(string symbolTargetName, Symbol symbol);

        void Write(string symbolTargetName, string value);

        void WriteItem(Item item);

        string Read(Symbol symbol);

        string Read(string symbolTargetName, Symbol symbol);

        string Read(string symbolTargetName, bool isFloat = false);

        Item ReadItem(Item item);

        bool CheckIfSymbolExist(string symbolTargetName);

        string GetSymbolTargetName(string symbolName);

        SymbolConfiguration.FormatType GetSymbolFormat(string symbolName);

        void Persist();
    }
}
