using System.Resources;

namespace LorvoRix.Common.Resources.LanguageStrings
{
    /// <summary>
    /// The program's texts, looked up by name in LorvoRix_Resources.resx for the current UI culture.
    /// </summary>
    public class LorvoRix_Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources", typeof(LorvoRix_Resources).Assembly);

        public static string ChangeF_OpenFileTitle
        {
            get { return resourceManager.GetString("ChangeF_OpenFileTitle"); }
        }

        public static string ChangeF_SaveFileTitle
        {
            get { return resourceManager.GetString("ChangeF_SaveFileTitle"); }
        }

        public static string Logbook_N_A
        {
            get { return resourceManager.GetString("Logbook_N_A"); }
        }

        public static string Logbook_SaveDlg_Title
        {
            get { return resourceManager.GetString("Logbook_SaveDlg_Title"); }
        }

        public static string Logbook_Sort_Timestamp
        {
            get { return resourceManager.GetString("Logbook_Sort_Timestamp"); }
        }

        public static string Menu_OpenSiteDlg_Title
        {
            get { return resourceManager.GetString("Menu_OpenSiteDlg_Title"); }
        }

        public static string Menu_SaveSiteDlg_Title
        {
            get { return resourceManager.GetString("Menu_SaveSiteDlg_Title"); }
        }

        public static string Menu_SiteDlg_FiletypeFilter
        {
            get { return resourceManager.GetString("Menu_SiteDlg_FiletypeFilter"); }
        }

        public static string MfcCanChannel_ChkSymbolExist_Exception
        {
            get { return resourceManager.GetString("MfcCanChannel_ChkSymbolExist_Exception"); }
        }

        public static string MfcCanChannel_ClearFaultsFail
        {
            get { return resourceManager.GetString("MfcCanChannel_ClearFaultsFail"); }
        }

        public static string MfcCanChannel_Connect_LogDebug
        {
            get { return resourceManager.GetString("MfcCanChannel_Connect_LogDebug"); }
        }

        public static string MfcCanChannel_Disconnect_LogDebug
        {
            get { return resourceManager.GetString("MfcCanChannel_Disconnect_LogDebug"); }
        }

        public static string MfcCanChannel_DownloadApp_ProgFail_Aborted
        {
            get { return resourceManager.GetString("MfcCanChannel_DownloadApp_ProgFail_Aborted"); }
        }

        public static string MfcCanChannel_DownloadApp_ProgStart
        {
            get { return resourceManager.GetString("MfcCanChannel_DownloadApp_ProgStart"); }
        }

        public static string MfcCanChannel_DownloadApp_ProgSuccess_Msg
        {
            get { return resourceManager.GetString("MfcCanChannel_DownloadApp_ProgSuccess_Msg"); }
        }

        public static string MfcCanChannel_DownloadApp_ProgSuccess_Title
        {
            get { return resourceManager.GetString("MfcCanChannel_DownloadApp_ProgSuccess_Title"); }
        }

        public static string MfcCanChannel_Read_Exception
        {
            get { return resourceManager.GetString("MfcCanChannel_Read_Exception"); }
        }

        public static string MfcCanChannel_Write_Exception
        {
            get { return resourceManager.GetString("MfcCanChannel_Write_Exception"); }
        }

        public static string ModbusChannel_Connect_CouldNotRead
        {
            get { return resourceManager.GetString("ModbusChannel_Connect_CouldNotRead"); }
        }

        public static string ModbusChannel_Connect_Failed
        {
            get { return resourceManager.GetString("ModbusChannel_Connect_Failed"); }
        }

        public static string ModbusChannel_Connect_LogDebug
        {
            get { return resourceManager.GetString("ModbusChannel_Connect_LogDebug"); }
        }

        public static string ModbusChannel_Connect_WrongPort
        {
            get { return resourceManager.GetString("ModbusChannel_Connect_WrongPort"); }
        }

        public static string ModbusChannel_GetSymbolAddress_NoModbSymb
        {
            get { return resourceManager.GetString("ModbusChannel_GetSymbolAddress_NoModbSymb"); }
        }

        public static string ModbusChannel_GetSymbolList_SymbolNotPartOfList
        {
            get { return resourceManager.GetString("ModbusChannel_GetSymbolList_SymbolNotPartOfList"); }
        }

        public static string ModbusChannel_GetSymbolRegType_NoRegTypeDefined
        {
            get { return resourceManager.GetString("ModbusChannel_GetSymbolRegType_NoRegTypeDefined"); }
        }

        public static string ModbusChannel_LibError
        {
            get { return resourceManager.GetString("ModbusChannel_LibError"); }
        }

        public static string ModbusChannel_Read_BadSymbConfig
        {
            get { return resourceManager.GetString("ModbusChannel_Read_BadSymbConfig"); }
        }

        public static string ModbusChannel_Write_ReadOnlyError
        {
            get { return resourceManager.GetString("ModbusChannel_Write_ReadOnlyError"); }
        }

        public static string ModbusIpChannel_ChckNetwork_Error
        {
            get { return resourceManager.GetString("ModbusIpChannel_ChckNetwork_Error"); }
        }

        public static string ModbusIpChannel_Connect_Error
        {
            get { return resourceManager.GetString("ModbusIpChannel_Connect_Error"); }
        }

        public static string ModbusIpChannel_TcpConnect_NoResponse
        {
            get { return resourceManager.GetString("ModbusIpChannel_TcpConnect_NoResponse"); }
        }

        public static string ModbusIpChannel_TcpConnect_Timeout
        {
            get { return resourceManager.GetString("ModbusIpChannel_TcpConnect_Timeout"); }
        }

        public static string ModbusSerialChannel_Connect_BadConfig
        {
            get { return resourceManager.GetString("ModbusSerialChannel_Connect_BadConfig"); }
        }

        public static string ModbusSerialChannel_Connect_ClosePort_Error
        {
            get { return resourceManager.GetString("ModbusSerialChannel_Connect_ClosePort_Error"); }
        }

        public static string ModbusSerialChannel_Connect_OpenPort_Error
        {
            get { return resourceManager.GetString("ModbusSerialChannel_Connect_OpenPort_Error"); }
        }

        public static string Plot_AxisTitle_Date
        {
            get { return resourceManager.GetString("Plot_AxisTitle_Date"); }
        }

        public static string Plot_AxisTitle_Value
        {
            get { return resourceManager.GetString("Plot_AxisTitle_Value"); }
        }

        public static string Plot_PlotTitle
        {
            get { return resourceManager.GetString("Plot_PlotTitle"); }
        }

        public static string SerialASCIIChannel_Bad_Response
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Bad_Response"); }
        }

        public static string SerialASCIIChannel_Communication_Timeout
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Communication_Timeout"); }
        }

        public static string SerialASCIIChannel_Connect_BadConfig
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_BadConfig"); }
        }

        public static string SerialASCIIChannel_Connect_ClosePort_Error
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_ClosePort_Error"); }
        }

        public static string SerialASCIIChannel_Connect_CouldNotRead
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_CouldNotRead"); }
        }

        public static string SerialASCIIChannel_Connect_Failed
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_Failed"); }
        }

        public static string SerialASCIIChannel_Connect_LogDebug
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_LogDebug"); }
        }

        public static string SerialASCIIChannel_Connect_OpenPort_Error
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_OpenPort_Error"); }
        }

        public static string SerialASCIIChannel_Connect_WrongPort
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Connect_WrongPort"); }
        }

        public static string SerialASCIIChannel_Protocol_Error
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Protocol_Error"); }
        }

        public static string SerialASCIIChannel_Unknown_Error
        {
            get { return resourceManager.GetString("SerialASCIIChannel_Unknown_Error"); }
        }

        public static string StatusMsg_ChangeFile_FileNotSelected_Msg
        {
            get { return resourceManager.GetString("StatusMsg_ChangeFile_FileNotSelected_Msg"); }
        }

        public static string StatusMsg_ChangeFile_FileNotSelected_Title
        {
            get { return resourceManager.GetString("StatusMsg_ChangeFile_FileNotSelected_Title"); }
        }

        public static string StatusMsg_ChangeFile_NotConnected_Msg
        {
            get { return resourceManager.GetString("StatusMsg_ChangeFile_NotConnected_Msg"); }
        }

        public static string StatusMsg_ChangeFile_NotConnected_Title
        {
            get { return resourceManager.GetString("StatusMsg_ChangeFile_NotConnected_Title"); }
        }

        public static string StatusMsg_DevSetupInfo_NotConnected_Msg
        {
            get { return resourceManager.GetString("StatusMsg_DevSetupInfo_NotConnected_Msg"); }
        }

        public static string StatusMsg_DevSetupInfo_NotConnected_Title
        {
            get { return resourceManager.GetString("StatusMsg_DevSetupInfo_NotConnected_Title"); }
        }

        public static string StatusMsg_DeviceFirmware_NoFile
        {
            get { return resourceManager.GetString("StatusMsg_DeviceFirmware_NoFile"); }
        }

        public static string StatusMsg_Msg_BrokenComm
        {
            get { return resourceManager.GetString("StatusMsg_Msg_BrokenComm"); }
        }

        public static string StatusMsg_Title_CommErr
        {
            get { return resourceManager.GetString("StatusMsg_Title_CommErr"); }
        }

        public static string StatusMsg_Title_CommLostErr
        {
            get { return resourceManager.GetString("StatusMsg_Title_CommLostErr"); }
        }

        public static string Tool_Modbus_Interface_TCPIP
        {
            get { return resourceManager.GetString("Tool_Modbus_Interface_TCPIP"); }
        }

        public static string Tool_Modbus_Serial_Mode_ASCII
        {
            get { return resourceManager.GetString("Tool_Modbus_Serial_Mode_ASCII"); }
        }

        public static string Tool_Modbus_Serial_Mode_RTU
        {
            get { return resourceManager.GetString("Tool_Modbus_Serial_Mode_RTU"); }
        }

        public static string Tool_Modbus_Serial_Parity_Even
        {
            get { return resourceManager.GetString("Tool_Modbus_Serial_Parity_Even"); }
        }

        public static string Tool_Modbus_Serial_Parity_None
        {
            get { return resourceManager.GetString("Tool_Modbus_Serial_Parity_None"); }
        }

        public static string Tool_Modbus_Tcp
        {
            get { return resourceManager.GetString("Tool_Modbus_Tcp"); }
        }

        public static string Tool_Modbus_Udp
        {
            get { return resourceManager.GetString("Tool_Modbus_Udp"); }
        }
    }
}
