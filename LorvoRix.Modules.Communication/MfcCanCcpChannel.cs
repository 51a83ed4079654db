/*
 * Drives a CAN bus CCP connection through a native driver library and implements
 * ICommunicationChannel for one driver slave, identified by ChannelID. Connect registers and
 * activates that slave and caches the target configuration. For some device ids it also reads
 * software and FPGA info and starts a periodic fault-code poll. Symbol reads and writes, fault
 * reads, fault clearing and persisting take the static comLock, which every instance shares, and
 * reselect the slave through CheckCanId before calling the driver. Negative driver codes are
 * mapped to messages from the device configuration's ErrorDictionary and thrown as exceptions.
 * DownloadApp flashes firmware on a background worker while a modal window blocks the caller, and
 * pauses polling for the duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.WPFMessageBox.ViewModels;
using LorvoRix.Modules.WPFMessageBox.Views;
using System.Runtime.InteropServices;
using System.Text;
using log4net;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using MessageBox = System.Windows.MessageBox;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Common.Enumerations;

namespace LorvoRix.Modules.Communication
{      
    /// <summary>
    /// The driver holds several slaves and one active slave at a time (hasSlave, isActiveSlave,
    /// setActiveSlave). This instance's slave must therefore be made active through CheckCanId
    /// before slave-dependent traffic.
    /// </summary>
    public class MfcCanCcpChannel : ICommunicationChannel
    {
        // reserved numbers from MfcCcpDriver
        public  const int COMMUNICATION_LOST = -22;

        /// <summary>
        /// Driver code for an unknown symbol. The symbol-based Read and Write disable the symbol
        /// and throw SymbolNotFoundException for it, and CheckIfSymbolExist maps it to false.
        /// COMMUNICATION_LOST (-22) is also the preset result of TimedTryToRead and
        /// TimedTryToWrite, so a call that outlasts its wait reports lost communication.
        /// </summary>
        public const int SYMBOL_NOT_FOUND = -5;

        /// <summary>
        /// Relative library path shared by every MfcCanCcpDll import; the library is bound when the
        /// first of them is called.
        /// </summary>
        private const string dllPath = @"Kvaser\ccpdrv_kvaser.dll";
               
        /// <summary>
        /// Static, so all channel instances serialize their driver traffic on one lock. The active
        /// slave is state inside the single loaded driver, and selecting a slave and then using it
        /// must not be interleaved with another instance switching slaves.
        /// </summary>
        private readonly static object comLock = new object();
        /// <summary>
        /// Slave id passed to slave-specific driver calls. It is also the first key into a device
        /// configuration's FaultDictionary.
        /// </summary>
        private int _ChannelId;
        private Port _communicationPort;
        private Protocol _communicationProtocol;
        /// <summary>
        /// ISO-8859-1 bytes of the last A2L path handed to loadA2LFiles.
        /// </summary>
        private byte[] a2lPathAsBytes;
        private Device _connectedDevice;
        private readonly IEventAggregator _eventAggregator;
        private readonly IConfigurationService _configurationService;
        /// <summary>
        /// Loaded by Connect and LoadA2LFile from the configuration service for the device's
        /// protocol type and site. Read, write, symbol lookup and fault paths dereference it to
        /// find the connected device's tables, so it must be set before any of them run.
        /// </summary>
        private TargetConfiguration _targetConfiguration;
        /// <summary>
        /// Compared with each symbol's required level in Write. It holds the enum default until the
        /// first AuthorizationChangedEvent arrives.
        /// </summary>
        private AuthorizationLevel _authorizationLevel;
        /// <summary>
        /// Boxed driver result of the last download. DownloadCall writes it on the worker thread
        /// and DownloadApp reads it after the modal window closes; null means no result was stored.
        /// </summary>
        private object _download_result;
        private bool _hasFpga;
        private bool _hasProp;
        /// <summary>
        /// When true, fault polling skips and CheckOnline reports online without asking the driver.
        /// PauseCommunicationEvent writes it, Disconnect sets it and a USB Connect clears it at the
        /// end.
        /// </summary>
        bool _pauseCommunication;

        /// <summary>
        /// Win32 import that finds a top-level window by its caption; IntPtr.Zero for the class
        /// argument matches any window class.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

        /// <summary>
        /// Win32 import that queues a message on a window's thread and returns without waiting for
        /// it to be handled.
        /// </summary>
        [DllImport("user32.Dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// Per-instance lock used by ExternalCall and ActionCall. ReadFaultCodes takes it while
        /// already holding comLock, so code that needs both must take them in that order.
        /// </summary>
        private readonly object _canLock = new object();
        /// <summary>
        /// Character counts used to pre-size the info buffers in Connect. Each buffer is filled
        /// with this many '0' characters, so the StringBuilder handed to the driver has at least
        /// this capacity.
        /// </summary>
        private int TARGET_FPGA_SIZE = 32;
        private int TARGET_SW_SIZE = 21;
        private int TARGET_PROP_SIZE = 21;
        
        private static readonly ILog log = LogManager.GetLogger
           (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Its name is the class logger's name plus ".Symbol", which places it as a child of the
        /// class logger in log4net's dotted hierarchy.
        /// </summary>
        private static readonly ILog symblog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + ".Symbol");

        /// <summary>
        /// Subscribes to authorization and pause events, so both fields track application state
        /// from construction on. The driver is not touched until Connect or ConnectChannel.
        /// </summary>
        public MfcCanCcpChannel(IEventAggregator eventAggregator, IConfigurationService configurationService)
        {
            _eventAggregator = eventAggregator;
            _configurationService = configurationService;
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationLevelChanged);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunication);
        }

        private void PauseCommunication(bool pauseCommunication)
        {
            _pauseCommunication = pauseCommunication;
        }

        /// <summary>
        /// Not supported; the connected device is recorded only by a successful Connect.
        /// </summary>
        public void SetDevice(Device device)
        {
            throw new NotSupportedException();
        }

        private void AuthorizationLevelChanged(AuthorizationLevel authorizationLevel)
        {
            _authorizationLevel = authorizationLevel;
        }

        // Channel methods          
        internal Object ExternalCall(Func<Object> callAction)
        {
            // Runs the delegate while holding this instance's _canLock and returns its boxed
            // result; ReadFaultCodes casts it back to int.
            lock (_canLock)
            {
                return callAction();
            }
        }

        internal void ActionCall(Action callAction)
        {
            // Same as ExternalCall, for delegates without a result.
            lock (_canLock)
            {
                callAction();
            }
        }

        #region DllHandler
        /// <summary>
        /// P/Invoke declarations for the CCP driver. Each import's calling convention must match
        /// the native export, or the stack is corrupted on x86. Under the default ANSI character
        /// set, char parameters go out as one byte, and string and StringBuilder go out as ANSI
        /// text.
        /// </summary>
        private class MfcCanCcpDll
        {
            /// <summary>
            /// Fills the buffer with FPGA info. Connect treats a positive return as success.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getFpgaInfo(StringBuilder fpgaInfo);

            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int initOnline(char baud, char driver, char channel);

            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getSWInfo(StringBuilder swInfo);

            //Can Properties
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int initSlave(int slaveId, UInt32 tx, UInt32 rx, ushort stationAddress,
                char baud, char driver,
                char channel);


            /// <summary>
            /// Makes the slave current for later symbol and fault calls. Connect treats a return
            /// above 0 as success and otherwise looks the value up in ErrorDictionary.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int setActiveSlave(int slaveId);

            /// <summary>
            /// With no MarshalAs attribute, this bool and hasSlave's are marshaled as a four-byte
            /// Win32 BOOL.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern bool isActiveSlave(int slaveId);

            /// <summary>
            /// Tells whether the driver already holds a slave with this id. Connect and
            /// ConnectChannel call initSlave only when it does not, so a slave is created once and
            /// afterwards only reactivated.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern bool hasSlave(int slaveId);

            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern void setCanId(UInt32 tx, UInt32 rx, ushort stationAddress);

            /// <summary>
            /// Marshaled as a one-byte bool, unlike isActiveSlave and hasSlave.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool isCurrentCanId(UInt32 tx, UInt32 rx, ushort stationAddress);
            
            //A2L Config

            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int loadA2LFiles(int slaveId, Byte[] path);

            /// <summary>
            /// StdCall, unlike the slave and info functions. DownloadApp runs it on a background
            /// worker and treats a negative result as failure.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int downloadApp(string fileName, char baud,
                char driver, char channel, string deviceId, int flashVersion, bool coldStart, int targetDeviceType);

            /// <summary>
            /// Returns one fault record per call into the four buffers. ReadFaultCodes calls it
            /// repeatedly until the dtc code reads 0xFFFF.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int readFaultCodes(StringBuilder dtc, StringBuilder hard, StringBuilder soft, StringBuilder tftdc);

            /// <summary>
            /// Writes the symbol value as text into val, and callers treat a result above 0 as
            /// success. The float flag is set for symbols whose configured format is Int32Float.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int readSymbolAsString(string path, StringBuilder val, bool floatValue);

            /// <summary>
            /// The offset is always 0 from this class, because TimedTryToWrite is only called with
            /// its default offset.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int writeSymbolAsString(string path, string val, int offset);

            /// <summary>
            /// Returns false on failure, and ClearFaults turns that into a CommunicationException.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            public static extern bool clearFaults();

            /// <summary>
            /// CheckIfSymbolExist accepts SYMBOL_NOT_FOUND or UsbReturnValue.VALUE_FOUND from this
            /// call and throws for any other code.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.StdCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int checkIfSymbolExist(string name);

            /// <summary>
            /// CheckOnline treats a negative result as offline.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int checkOnline(int slaveId);

            /// <summary>
            /// StopCom calls this without taking comLock.
            /// </summary>
            [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern void stopCom();           


        }        
    #endregion

        #region Properties

        /// <summary>
        /// Set before Connect or ConnectChannel. Changing it afterwards points later driver calls
        /// and fault lookups at a different slave.
        /// </summary>
        public Int32 ChannelID
        {
            get
            {
                return _ChannelId;
            }
            set
            {
                _ChannelId = value;
            }
        }

        /// <summary>
        /// Connect overwrites this with the device's default port. ConnectChannel casts it to
        /// UsbPort.
        /// </summary>
        public Port Port
        {
            get { return _communicationPort; }
            set { _communicationPort = value; }
        }

        /// <summary>
        /// Connect overwrites this with the device's default protocol. ConnectChannel casts it to
        /// CanCcpProtocol.
        /// </summary>
        public Protocol Protocol
        {
            get { return _communicationProtocol; }
            set { _communicationProtocol = value; }
        }

        #endregion

        #region ICommunicationChannel Members

        /// <summary>
        /// Clears only the flag. The driver slave and _connectedDevice are left as they are, unlike
        /// in Disconnect.
        /// </summary>
        public void Close()
        {
            IsConnected = false;
        }

        public void ClearFaults()
        {
            bool canCall;
            // Slave selection and the clear run together under comLock. FaultCodeClearedEvent is
            // published only on success, after the lock is released, because a failure throws
            // first.
            lock (comLock)
            {
                CheckCanId(false);
                canCall = MfcCanCcpDll.clearFaults();
                if (!canCall)
                {
                    // _connectedDevice is dereferenced here, so ClearFaults needs a prior
                    // successful Connect.
                    throw new CommunicationException
                        (LorvoRix_Resources.MfcCanChannel_ClearFaultsFail, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                }
            }
            _eventAggregator.GetEvent<FaultCodeClearedEvent>().Publish(true);
        }

        private int GetDownloadProgress()
        {
            return 0;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Clearing the result first keeps a value from an
        /// earlier download from being read as this one's. Any managed exception from the call,
        /// including a failure to load the library, is stored as -10, so DownloadApp sees it as a
        /// negative code.
        /// </summary>
        private void DownloadCall(string fileName, char baud, char driver, char channel, string deviceId, int flashVersion, bool isColdStart, DownloadDeviceType deviceType)
        {
            try 
            {
                _download_result = null;
                //Do the actual thing
                _download_result = MfcCanCcpDll.downloadApp(fileName, baud, driver, channel, deviceId, flashVersion, isColdStart, (int)deviceType);
            }
            catch (Exception) 
            {
                //Just in case.
                _download_result = -10;
            }
        }

        /// <summary>
        /// Works in a fixed order. It chooses the device id and flash version, publishes a pause,
        /// selects the slave, and asks the user to power off for cold starts or ZaltaRen-SDM. Then
        /// it runs the driver download in DownloadWorkerModalWindow and checks the result. A
        /// failure disconnects and throws; a successful cold-start or ZaltaRen-SDM download
        /// reconnects after a power cycle. The pause is lifted on both success and exception paths.
        /// The port must be a UsbPort and the protocol a CanCcpProtocol, since both are
        /// dereferenced.
        /// </summary>
        public void DownloadApp(string fileName, Device device, bool isColdStart, DownloadDeviceType deviceType, int cardId)
        {
            StringBuilder sb_pcbsw = new StringBuilder();
            string msg;
            DeviceConfiguration tConfig;

            var cca_protocol = _communicationProtocol as CanCcpProtocol;
            UsbPort port = _communicationPort as UsbPort;
            bool isDranotix = false;
            
            int flashVersion = 0;

            // Format the device name. (The device name that was passed does not work with the FlashObj.dll)
            string deviceId = device.Id;
            // Only ZaltaRen-SDM gets a card suffix. A cardId outside the three listed cards leaves
            // the id unchanged. These devices and the two PelreVan ids flash with version 1, and
            // all others flash with 0.
            if (deviceId.Equals("ZaltaRen-SDM"))
            {
                // isDranotix gives this device the cold-start prompts and the reconnect after
                // download, even when isColdStart is false.
                isDranotix = true;
                flashVersion = 1;
                switch (cardId)
                {
                    case (int)SdmCardName.CARD_SDG1:
                        deviceId = deviceId + "-SDG1";
                        break;
                    case (int)SdmCardName.CARD_BB3_CTRL:
                        deviceId = deviceId + "-BB3_CTRL";
                        break;
                    case (int)SdmCardName.CARD_BB3_POS:
                        deviceId = deviceId + "-BB3_POS";
                        break;
                }
            }
            else if (deviceId.Equals("PelreVan8R"))
            {
                flashVersion = 1;
            }
            else if (deviceId.Equals("JalraNia"))
            {
                flashVersion = 1;
            }

            // This instance subscribes to the event itself and sets _pauseCommunication, so
            // timer-driven fault reads skip while flashing.
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Publish(true);
            CheckCanId(false);
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                new StatusbarMessage(LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgStart,
                    LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgSuccess_Title, UrgencyLevel.UserAttention));

            try
            {
                // Cancel on the first prompt throws, and the catch at the end lifts the pause
                // before rethrowing.
                if (isColdStart || isDranotix)
                {
                    var result = WPFMessageBoxView.Show("Turn off the Device.\r\nThen click Ok", "Ready to start Download", WPFMessageBoxButtons.OkCancel);
                    if (result != Modules.WPFMessageBox.Enums.WPFMessageBoxResult.Ok)
                    {
                        throw new CommunicationException("Download aborted unexpected!", device.Id, cca_protocol.ProtocolType.ToString());
                    }
                    WPFMessageBoxView.Show("ColdStart procedure:\r\n Click the Ok button, then turn on the power on the Device", "Ready to start Download - ColdStart");
                }

                // Baud rate, hardware config id and channel are cast to char, which the import
                // sends as single bytes; deviceType is passed as its int value.
                var work = new Action(() => DownloadCall(fileName, (Char)port.Baudrate, (Char)port.Device.ConfigId, (Char)port.Channel, deviceId, flashVersion, isColdStart, deviceType));
                // Blocks until the worker has finished and closed the window, so _download_result
                // is final when it is read below.
                DownloadWorkerModalWindow(work);
                
                // Handle return result
                if (_download_result == null) 
                {
                    // A null result means DownloadCall had not stored a value when the window
                    // closed.
                    throw new CommunicationException("Download aborted unexpected!", device.Id, cca_protocol.ProtocolType.ToString());
                }
                if ((int)_download_result < 0)
                {
                    // With a device entry, the message comes from its ErrorDictionary and is null
                    // for an unlisted code. Without an entry, the text carries the raw code, for
                    // example "Firmware download failed with error code: -3".
                    if (_targetConfiguration != null && _targetConfiguration.DeviceConfigurations.TryGetValue(device.Id, out tConfig))
                    {
                        tConfig.ErrorDictionary.TryGetValue((int) _download_result, out msg);
                    }
                    else
                    {
                        msg = "Firmware download failed with error code: " + _download_result.ToString();
                    }
                    // Disconnects before throwing, so after a failed flash the channel reports no
                    // connected device.
                    Disconnect();
                    throw new CommunicationException(msg, device.Id, cca_protocol.ProtocolType.ToString());
                }
                
                msg = LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgSuccess_Msg;
                
                #region PublishOk
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                        new StatusbarMessage(msg,
                                                 LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgSuccess_Title,
                                                 UrgencyLevel.Normal));
                #endregion

                // Connect, called below, also clears _pauseCommunication, and for ZaltaRen-SDM it
                // starts another fault-code timer. DeviceConnectedEvent and OnlineEvent are then
                // published again for the same device.
                if (isColdStart || isDranotix)
                {
                    // Toggling Power On/Off on the device, so we need to reconnect. (ColdStart procedure)
                    Disconnect();
                    WPFMessageBoxView.Show("Do a power cycle of the Device. Then click Ok", msg);
                    Connect(device);
                    _eventAggregator.GetEvent<DeviceConnectedEvent>().Publish(device);
                    _eventAggregator.GetEvent<OnlineEvent>().Publish(true);
                }
                else
                {
                    WPFMessageBoxView.Show(msg);
                }

                // Lifts the pause published at the start; the catch below does the same when
                // anything above throws.
                _eventAggregator.GetEvent<PauseCommunicationEvent>().Publish(false);
            }
            catch (Exception)
            {
                _eventAggregator.GetEvent<PauseCommunicationEvent>().Publish(false);
                throw;
            }
        }

        /// <summary>
        /// The worker starts from the window's Loaded handler, so the work cannot finish and close
        /// the window before ShowDialog has shown it. BackgroundWorker raises RunWorkerCompleted on
        /// the UI thread that started it, where closing the window is allowed, and ShowDialog
        /// returns then. An exception from the work is not rethrown here; DownloadCall catches its
        /// own.
        /// </summary>
        private void DownloadWorkerModalWindow(Action work)
        {
            WPFMessageBoxView msgBox = new WPFMessageBoxView();
            // No buttons and an hourglass image: the window only indicates progress and is closed
            // by code.
            WPFMessageBoxViewModel viewModel = new WPFMessageBoxViewModel(msgBox, 
                title: "Downloading...", 
                message: "Please wait...\r\nThis Window will close when finished.", 
                innerMessage: string.Empty, 
                buttonOption: WPFMessageBoxButtons.None,
                image: WPFMessageBox.Enums.WPFMessageBoxImage.Hourglass,
                eventAggregator: _eventAggregator);
            msgBox.DataContext = viewModel;

            msgBox.Loaded += (object _, System.Windows.RoutedEventArgs args) =>
            {
                var worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += (object sender, System.ComponentModel.DoWorkEventArgs workerArgs) =>
                {
                    work();
                };
                worker.RunWorkerCompleted += (object sender, System.ComponentModel.RunWorkerCompletedEventArgs workerArgs) =>
                {
                    msgBox.Close();
                };

                worker.RunWorkerAsync();
            };

            msgBox.ShowDialog();
        }

        /// <summary>
        /// Reloads _targetConfiguration for the device's protocol and site, then loads the A2L file
        /// into the driver for this instance's slave. When the device has no entry in that
        /// configuration, nothing is loaded and no error is raised.
        /// </summary>
        public void LoadA2LFile(string a2lFileName, Device device)
        {
            string msg;
            DeviceConfiguration tConfig;

            // Rejects null and empty names; names made only of whitespace pass through to the
            // driver.
            if ((a2lFileName == "") || (a2lFileName == null))
            {
                throw new A2LFileExceptionException("A2LFile is not chosen for use with a connection.", device.Id, device.DefaultProtocol.ToString());
            }

            _targetConfiguration = _configurationService.GetTargetConfiguration(
                device.DefaultProtocol.ProtocolType, device.Site.Name);
            if (_targetConfiguration.DeviceConfigurations.TryGetValue(device.Id, out tConfig))
            {
                // Held so the driver load does not interleave with symbol traffic from any
                // instance.
                lock (comLock)
                {
                    string computerPath = a2lFileName;
                    
                    // Mfc Dll takes in only 8 bit File names, so we need to convert the string byte 
                    // by byte on a specific encoding.
                    Encoding isoLatin = Encoding.GetEncoding("iso-8859-1");
                    // Characters that ISO-8859-1 cannot represent become '?' bytes under this
                    // encoding's default replacement fallback.
                    a2lPathAsBytes = isoLatin.GetBytes(computerPath);

                    var returnValue = MfcCanCcpDll.loadA2LFiles(this.ChannelID, a2lPathAsBytes);
               
                    if (returnValue < 0)
                    {
                        // An unlisted negative code leaves msg null, and the exception is still
                        // thrown.
                        tConfig.ErrorDictionary.TryGetValue(returnValue, out msg);
                        throw new A2LFileExceptionException(msg, device.Id, device.DefaultProtocol.ProtocolType.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Drains the driver's fault records for the connected device and publishes a
        /// DeviceFaultCodeEvent for each active one that has a text. It returns quietly while
        /// paused, when no device is connected, or when CheckCanId throws
        /// A2LFileExceptionException. The whole drain holds comLock, and each driver call also
        /// takes _canLock through ExternalCall.
        /// </summary>
        public void ReadFaultCodes(Device device)
        {
            lock (comLock)
            {
                if (_pauseCommunication || _connectedDevice == null)
                {
                    return;
                }
                try
                {
                    CheckCanId();
                }
                catch (A2LFileExceptionException)
                {
                    return;
                }
                
                string faultInformation;

                StringBuilder dtc = new StringBuilder();
                StringBuilder hard = new StringBuilder();
                StringBuilder soft = new StringBuilder();
                StringBuilder tftdc = new StringBuilder();

                int result;
                DeviceConfiguration deviceConfig;
                int firstPart = 1;

                do
                {
                    try
                    {
                        // Any exception from the driver call ends the loop and propagates; the
                        // lock statement releases comLock on the way out.
                        result = (int)ExternalCall(() => MfcCanCcpDll.readFaultCodes(dtc, hard, soft, tftdc));
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // The first two characters of dtc form a 16-bit code, low byte first. For
                    // example, dtc[0] = 0x34 and dtc[1] = 0x12 give 0x1234. Fewer than two
                    // characters carry no code, so reading ends as at the end marker.
                    if (dtc.Length > 1)
                    {
                        firstPart = dtc[0];
                        firstPart |= dtc[1] << 8;
                    }
                    else
                    {
                        firstPart = 65535;
                    }

                    // A record is published only when the driver returns 6, the code is not the
                    // end marker, and the first character of soft, hard or tftdc has numeric value
                    // 1. Char.GetNumericValue gives -1 for non-digits, so a letter never matches.
                    // Example: result 6, code 0x1234 and hard "1" publish; the same record with
                    // all three flags "0" is skipped, but the loop continues.
                    if (result == 6 && firstPart != 65535 && ((soft.Length > 0 && (int)Char.GetNumericValue(soft[0]) == 1) || (hard.Length > 0 && (int)Char.GetNumericValue(hard[0]) == 1) || (tftdc.Length > 0 && (int)Char.GetNumericValue(tftdc[0]) == 1)))
                    {
                        // A device without an entry in _targetConfiguration is skipped silently.
                        // An entry whose FaultDictionary is null throws, which ends the drain.
                        if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out deviceConfig))
                        {
                            if (deviceConfig.FaultDictionary == null)
                            {
                                throw new Exception("FaultDictionary is Empty, ReadFaultCodes should not be run.");
                            }
                            // Looked up by ChannelID first and then by the 16-bit code. A code
                            // missing from the inner table publishes nothing.
                            if (deviceConfig.FaultDictionary[ChannelID].TryGetValue(firstPart, out faultInformation))
                            {
                                var faultCode = new FaultCode(faultInformation, device.Id, _communicationProtocol.ProtocolType.ToString());
                                _eventAggregator.GetEvent<DeviceFaultCodeEvent>().Publish(faultCode);
                            }
                        }
                    }
                }
                while (firstPart != 65535);
            }
        }

        public Device GetConnectedDevice()
        {
            return _connectedDevice;
        }

        /// <summary>
        /// While paused, returns true without a driver call. CheckOnlineEvent is published only
        /// with false, either when no device is connected or when the driver result is negative; a
        /// true result publishes nothing.
        /// </summary>
        public bool CheckOnline()
        {
            if (_pauseCommunication)
            {
                return true;
            }

            int result;
            if (_connectedDevice != null)
            {
                lock (comLock)
                {
                    try
                    {
                        // Queries by slave id without calling CheckCanId first.
                        result = MfcCanCcpDll.checkOnline(ChannelID);
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    if (result < 0)
                    {
                        _eventAggregator.GetEvent<CheckOnlineEvent>().Publish(false);
                        return false;
                    }
                }
            }
            else
            {
                _eventAggregator.GetEvent<CheckOnlineEvent>().Publish(false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes this instance's slave the driver's active one when the driver holds it and it is
        /// not already active. When the driver has no slave with ChannelID, nothing changes, and
        /// later calls go to whichever slave is active.
        /// </summary>
        public void CheckCanId(bool ChkA2L = true)
        {
            if (MfcCanCcpDll.hasSlave(ChannelID))
            {
                if (!MfcCanCcpDll.isActiveSlave(ChannelID)) 
                {
                    MfcCanCcpDll.setActiveSlave(ChannelID);
                }
            }
        }

        /// <summary>
        /// Acts only when the device's default port is a UsbPort; any other port leaves everything
        /// unchanged. It stores port, protocol and target configuration, creates the driver slave
        /// on first use and activates it. On success it records the device and sets IsConnected.
        /// For DranoTixSlave, DranoTixStandAlone and ZaltaRen-SDM it also starts fault polling and
        /// reads software info, plus FPGA info when HasFpga is set.
        /// </summary>
        public void Connect(Device device)
        {
            string msg;
            StringBuilder sb_sw = new StringBuilder();
            StringBuilder sb_fpga = new StringBuilder();
            StringBuilder sb_prop = new StringBuilder();
            int result;

            //connect to the device only if communication port is USB
            if (device.DefaultPort is UsbPort)
            {
                _communicationPort = device.DefaultPort;
                _communicationProtocol = device.DefaultProtocol;

                // The protocol must be a CanCcpProtocol, since its members are dereferenced after
                // this as-cast.
                var cca_protocol = _communicationProtocol as CanCcpProtocol;
                var cca_port = _communicationPort as UsbPort;

                _targetConfiguration = _configurationService.GetTargetConfiguration(
                    _communicationProtocol.ProtocolType, device.Site.Name);

                DeviceConfiguration tConfig;
                // tConfig stays null when the device has no entry. It is used only to look up
                // error messages on the failure paths below.
                _targetConfiguration.DeviceConfigurations.TryGetValue(device.Id, out tConfig);

                char baudrate = (Char)cca_port.Baudrate;
                char port = (Char)cca_port.Channel;
                char hw = (Char)cca_port.Device.ConfigId;

                // The CCP driver supports multiple CAN/CCP slaves. Use initSlave to configure a new CAN ID
                // (and thus handle a new slave). Use setActiveSlave to connect to that (existing) slave.
                // Many slaves can be connected for the purpose of loading multiple A2L files.
                if (!MfcCanCcpDll.hasSlave(ChannelID))
                {
                    MfcCanCcpDll.initSlave(ChannelID, cca_protocol.TxId, cca_protocol.RxId, cca_protocol.StationAddress, baudrate, hw, port);
                }
                result = MfcCanCcpDll.setActiveSlave(ChannelID);
                if (result > 0) //setActiveCAN is equal to 1
                {
                    // The device is recorded before the info reads below, so a failure there
                    // throws while it still counts as connected.
                    _connectedDevice = device;
                    log.DebugFormat(LorvoRix_Resources.MfcCanChannel_Connect_LogDebug, device.Id, _communicationPort.ToString(), _communicationProtocol.ProtocolType);
                    IsConnected = true;
                }
                else
                {
                    tConfig.ErrorDictionary.TryGetValue(result, out msg);
                    throw new CommunicationException(msg, device.Id, _communicationProtocol.ProtocolType.ToString());
                }

                // _connectedDevice is non-null here, because a failed activation has already
                // thrown.
                switch (_connectedDevice.Id)
                {
                    case ("DranoTixSlave"):
                    case ("DranoTixStandAlone"):
                    case ("ZaltaRen-SDM"):
                        // Start subscribing to ReadFaultCodes event.
                        StartFaultCodeTimer();

                        // Get info
                        for (int i = 0; i < TARGET_SW_SIZE; i++) { sb_sw.Append(0); }
                        // load SW info
                        result = MfcCanCcpDll.getSWInfo(sb_sw);
                        // On a positive result, the text in the pre-filled buffer becomes
                        // TargetSwId and is published together with the protocol's StationName.
                        if (result > 0)
                        {
                            _connectedDevice.TargetSwId = sb_sw.ToString();
                            _eventAggregator.GetEvent<TargetSwInfoUpdatedEvent>().Publish(new Pair<string, string>(cca_protocol.StationName, sb_sw.ToString()));
                        }
                        else
                        {
                            tConfig.ErrorDictionary.TryGetValue(result, out msg);
                            throw new CommunicationException(msg, device.Id, device.DefaultProtocol.ProtocolType.ToString());
                        }

                        // FPGA info is read only when HasFpga was set before Connect. On failure,
                        // a null TargetFpgaInfoUpdatedEvent is published before the exception is
                        // thrown.
                        if (HasFpga)
                        {
                            for (int i = 0; i < TARGET_FPGA_SIZE; i++) { sb_fpga.Append(0); }
                            // load FPGA info
                            result = MfcCanCcpDll.getFpgaInfo(sb_fpga);
                            if (result > 0)
                            {
                                _connectedDevice.TargetFpgaId = sb_fpga.ToString();
                                _eventAggregator.GetEvent<TargetFpgaInfoUpdatedEvent>().Publish(sb_fpga.ToString());
                            }
                            else
                            {
                                _eventAggregator.GetEvent<TargetFpgaInfoUpdatedEvent>().Publish(null);
                                tConfig.ErrorDictionary.TryGetValue(result, out msg);
                                throw new CommunicationException(msg, device.Id, device.DefaultProtocol.ProtocolType.ToString());
                            }
                        }
                        break;
                }

                // Clears any pause left by Disconnect or a download, so polling and CheckOnline
                // resume for the new connection. Every USB connect that did not throw reaches this
                // line.
                _pauseCommunication = false;
            }
        }
        
        /// <summary>
        /// Kept out of Connect, so that Connect also runs where WPF's dispatcher cannot be loaded.
        /// </summary>
        private void StartFaultCodeTimer()
        {
            // A DispatcherTimer ticks on the dispatcher thread that created it, here every 10 s,
            // and each call adds another running timer. After Disconnect the ticks continue, but
            // DispatcherTimerTick returns early because _connectedDevice is null.
            var timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(10000);
            timer.Tick += new EventHandler(DispatcherTimerTick);
            timer.Start();
        }

        /// <summary>
        /// Same slave creation and activation as Connect, but built from the Port and Protocol
        /// properties. These must already hold a UsbPort and a CanCcpProtocol, or the casts throw
        /// InvalidCastException. It records no device, does not set IsConnected and ignores the
        /// activation result.
        /// </summary>
        public void ConnectChannel() 
        {
            if (!MfcCanCcpDll.hasSlave(ChannelID))
            {
                MfcCanCcpDll.initSlave(ChannelID, ((CanCcpProtocol)Protocol).TxId, ((CanCcpProtocol)Protocol).RxId, ((CanCcpProtocol)Protocol).StationAddress, (Char)((UsbPort)Port).Baudrate,
                    (Char)((UsbPort)Port).Device.ConfigId, (Char)((UsbPort)Port).Channel);
            }
            MfcCanCcpDll.setActiveSlave(ChannelID);
        }

        /// <summary>
        /// Runs on the dispatcher thread, so ReadFaultCodes and its driver calls block that thread
        /// while they hold comLock. It polls only for a connected device with HasFaultCodes set and
        /// while not paused; ReadFaultCodes checks the pause again under the lock.
        /// </summary>
        public void DispatcherTimerTick(object sender, EventArgs e)
        {
            if (_connectedDevice != null && _connectedDevice.HasFaultCodes && !_pauseCommunication)
            {
                ReadFaultCodes(_connectedDevice);
            }
        }

        /// <summary>
        /// Publishes DeviceDisconnectedEvent while _connectedDevice still refers to the device,
        /// then clears it and pauses. The driver slave stays registered, so a later Connect only
        /// reactivates it. With no device connected, it does nothing.
        /// </summary>
        public void Disconnect()
        {
            if (_connectedDevice != null)
            {
                _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Publish(_connectedDevice);
                log.DebugFormat(LorvoRix_Resources.MfcCanChannel_Disconnect_LogDebug, _connectedDevice.Id);
                IsConnected = false;
                _connectedDevice = null;
                _pauseCommunication = true;
            }
        }

        /// <summary>
        /// Nothing to open; Connect or ConnectChannel sets up the driver slave.
        /// </summary>
        public void Open()
        {
        }

        public void StopCom()
        {
            MfcCanCcpDll.stopCom();
        }

        /// <summary>
        /// Maps an application symbol name to its target name through the connected device's
        /// SymbolDictionary, returning an empty string when the device or the symbol has no entry.
        /// Both _targetConfiguration and _connectedDevice must be set.
        /// </summary>
        public string GetSymbolTargetName(string symbolName)
        {
            DeviceConfiguration tConfig;
            SymbolConfiguration sConfig;
            
            if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig) &&
                tConfig.SymbolDictionary.TryGetValue(symbolName, out sConfig))
            {
                return sConfig.TargetSymbolName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Falls back to Int32 for unconfigured symbols, so Read passes the float flag only for
        /// symbols configured as Int32Float.
        /// </summary>
        public SymbolConfiguration.FormatType GetSymbolFormat(string symbolName)
        {
            DeviceConfiguration tConfig;
            SymbolConfiguration sConfig;

            if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig) &&
                tConfig.SymbolDictionary.TryGetValue(symbolName, out sConfig))
            {
                return sConfig.Format;
            }
            return SymbolConfiguration.FormatType.Int32;
        }

        /// <summary>
        /// Calls the driver without comLock or CheckCanId.
        /// </summary>
        public bool CheckIfSymbolExist(string symbolTargetName)
        {
            bool doesExist;            
            int result = MfcCanCcpDll.checkIfSymbolExist(symbolTargetName);

            switch (result)
            {
                case SYMBOL_NOT_FOUND:
                    {
                        doesExist = false;
                        break;
                    }
                case (int)UsbReturnValue.VALUE_FOUND:
                    {
                        doesExist = true;
                        break;
                    }
                default:
                    {
                        throw new Exception(LorvoRix_Resources.MfcCanChannel_ChkSymbolExist_Exception);
                    }
            }
            return doesExist;
        }

        /// <summary>
        /// Connect sets it. Close, Disconnect, CheckConnection and failed reads or writes clear it.
        /// </summary>
        public bool IsConnected { get; set; }

        public bool HasFpga
        {
            get
            {
                return _hasFpga;
            }
            set
            {
                _hasFpga = value;
            }
        }

        public bool HasProp
        {
            get
            {
                return _hasProp;
            }
            set
            {
                _hasProp = value;
            }
        }

        /// <summary>
        /// Can only lower IsConnected, never raise it. A connected device that fails CheckOnline,
        /// or no device at all, clears it, and the current flag is returned. While paused,
        /// CheckOnline answers true, so the flag is kept.
        /// </summary>
        public bool CheckConnection()
        {
            if (_connectedDevice != null)
            {
                bool online = CheckOnline();
                if (!online)
                {
                    IsConnected = false;
                }
            }
            else
            {
                IsConnected = false;
            }

            return IsConnected;
        }

        /// <summary>
        /// Writes a raw string to a target symbol name, with no authorization check and no
        /// symbol-not-found handling. On a negative result, IsConnected is cleared only when the
        /// device has a configuration entry. COMMUNICATION_LOST, which also covers a timed-out
        /// write, throws CommunicationLostException; any other negative code throws
        /// CommunicationException.
        /// </summary>
        public void Write(string symbolTargetName, string value)
        {
            string msg;
            int result;
            DeviceConfiguration tConfig;

            result = TimedTryToWrite(symbolTargetName, value);
            if (result < 0)
            {
                if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig))
                {
                    IsConnected = false;
                    tConfig.ErrorDictionary.TryGetValue(result, out msg);
                    if (result == COMMUNICATION_LOST)
                    {
                        throw new CommunicationLostException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                    }
                    throw new CommunicationException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                }
                throw new CommunicationException(LorvoRix_Resources.MfcCanChannel_Write_Exception, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
            }
        }

        /// <summary>
        /// An unconfigured symbol resolves to an empty target name, which is passed on to the
        /// driver as it is.
        /// </summary>
        public void Write(Symbol symbol)
        {
            string targetName = GetSymbolTargetName(symbol.Name);
            Write(targetName, symbol);
        }

        /// <summary>
        /// Converts the value of symbol to a string and writes it to the device.
        /// </summary>
        /// <param name="symbol">Symbol to be written to the device.</param>
        /// <exception cref="CommunicationException">Exception is thrown if writing is not successfull.</exception>
        public void Write(string symbolTargetName, Symbol symbol)
        {
            // Symbol authorization level is lower or equal than user authorization level
            if (symbol.AuthorizationLevelRequired > _authorizationLevel)
            {
                // A symbol that needs a higher level than the current user's is skipped without an
                // error, so the caller cannot tell that it was not written.
                return;
            }

            string msg;
            int result=0;

                // A list symbol is written as the integer of its selected option, for example
                // option ("On", 2) writes "2"; other symbols write GetValue().
                if(symbol is ListSymbol<string>)
                    result = TimedTryToWrite(symbolTargetName, ((ListSymbol<string>)symbol).Value.Value.ToString());
                else
                    result = TimedTryToWrite(symbolTargetName, symbol.GetValue());

                // Checked before the general negative case, so a missing symbol only disables
                // itself and leaves IsConnected unchanged.
                if (result == SYMBOL_NOT_FOUND)
                {
                    symbol.IsEnabled = false;
                    throw new SymbolNotFoundException("Symbol Not Found", symbol);
                }

                DeviceConfiguration tConfig;
                if (result < 0)
                {
                    IsConnected = false;
                    if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig))
                    {
                        tConfig.ErrorDictionary.TryGetValue(result, out msg);
                        if (result == COMMUNICATION_LOST)
                        {
                            throw new CommunicationLostException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                        }
                        throw new CommunicationException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                    }
                    throw new CommunicationException(LorvoRix_Resources.MfcCanChannel_Write_Exception, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                }
        }

        /// <summary>
        /// Only results above 0 count as success, so a driver result of 0 is handled as a failure
        /// and clears IsConnected.
        /// </summary>
        public string Read(string symbolTargetName, bool isFloat =false )
        {
            string msg;
            StringBuilder val = new StringBuilder();
            int result = TimedTryToRead(symbolTargetName, val, isFloat);
            if (result > 0)
            {
                return val.ToString();
            }
            IsConnected = false;
            DeviceConfiguration tConfig;
            if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig))
            {
                tConfig.ErrorDictionary.TryGetValue(result, out msg);
                if (result == COMMUNICATION_LOST)
                {
                    throw new CommunicationLostException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                }
                throw new CommunicationException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
            }
            throw new CommunicationException(LorvoRix_Resources.MfcCanChannel_Read_Exception, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
        }

        /// <summary>
        /// Resolves the target name as Write(Symbol) does, then reads into the symbol.
        /// </summary>
        public string Read(Symbol symbol)
        {
            string targetName = GetSymbolTargetName(symbol.Name);
            return Read(targetName, symbol);
        }

        /// <summary>
        /// Reads the string from the device, parses it and sets the value to symbol.
        /// </summary>
        /// <param name="symbol">Symbol to be read from the device.</param>
        /// <returns>Returns the symbol value</returns>
        /// <exception cref="CommunicationException">Exception is thrown if reading is not successfull.</exception>
        public string Read(string symbolTargetName, Symbol symbol)
        {
            // Sets the float flag only for the Int32Float format, then stores the text read into
            // the symbol.
            StringBuilder retValue = new StringBuilder();

            bool isFloat = false;
            var format = GetSymbolFormat(symbol.Name);
            if (format.Equals(SymbolConfiguration.FormatType.Int32Float))
            {
                isFloat = true;
            }

            int result = TimedTryToRead(symbolTargetName, retValue, isFloat);

            if (result > 0)
            {
                if (symbol is ListSymbol<string>)
                {
                    ListSymbol<string> listSymbol = (ListSymbol<string>)symbol;
                    var options = listSymbol.Options;
                    // The text read must parse as an Int32, or Convert.ToInt32 throws. It is
                    // matched against option values: text "2" with options Off=0 and On=2 selects
                    // ("On", 2). When no option matches, FirstOrDefault yields the default pair, a
                    // null key with value 0.
                    var kvp = options.FirstOrDefault(x => x.Value == Convert.ToInt32(retValue.ToString()));
                    listSymbol.Value = new KeyValuePair<string, int>(kvp.Key, kvp.Value);
                }
                else
                {
                    symbol.SetValue(retValue.ToString());
                }
                return retValue.ToString();
            }

            // A missing symbol is disabled and reported without touching IsConnected; every other
            // failure clears it.
            if (result == SYMBOL_NOT_FOUND)
            {
                symbol.IsEnabled = false;
                throw new SymbolNotFoundException("Symbol Not Found", symbol);
            }

            IsConnected = false;
            string msg;
            DeviceConfiguration tConfig;
            if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out tConfig))
            {
                tConfig.ErrorDictionary.TryGetValue(result, out msg);
                if (result == COMMUNICATION_LOST)
                {
                    throw new CommunicationLostException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
                }
                throw new CommunicationException(msg, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
            }
            throw new CommunicationException(LorvoRix_Resources.MfcCanChannel_Read_Exception, _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString());
        }

        /// <summary>
        /// Holds comLock while it selects the slave and waits up to 20 s for the write task. The
        /// result starts as COMMUNICATION_LOST and is replaced only when the task finishes in time,
        /// so a timeout reports lost communication. On timeout the task is not cancelled and may
        /// still be inside the driver after the lock is released.
        /// </summary>
        private int TimedTryToWrite(string symbolTargetName, string val, int offset = 0)
        {
            int result = COMMUNICATION_LOST;
            lock (comLock)
            {
                TryToReadWriteClass TTRW = new TryToReadWriteClass(_eventAggregator);
                TTRW.InitWrite(symbolTargetName, val, offset);

                try
                {
                    CheckCanId();
                }
                catch (A2LFileExceptionException)
                {
                    throw;
                }

                var task = Task.Factory.StartNew(() => TTRW.TryToWrite());
                int timeout = 20000;
                if (task.Wait(TimeSpan.FromMilliseconds(timeout)))
                {
                    result = TTRW.ResultWrite;
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as TimedTryToWrite, for reads. The task fills retValue, so its text is
        /// meaningful only when the returned result indicates success.
        /// </summary>
        private int TimedTryToRead(string symbolTargetName, StringBuilder retValue, bool isFloat)
        {
            int result = COMMUNICATION_LOST;
            lock (comLock)
            {
                TryToReadWriteClass TTRW = new TryToReadWriteClass(_eventAggregator);
                TTRW.InitRead(symbolTargetName, retValue, isFloat);

                try
                {
                    CheckCanId();
                }
                catch (A2LFileExceptionException)
                {
                    throw;
                }
                
                var task = Task.Factory.StartNew(() => TTRW.TryToRead());
                int timeout = 20000;
                if (task.Wait(TimeSpan.FromMilliseconds(timeout)))
                {
                    result = TTRW.ResultRead;
                }
            }
            return result;
        }

        /// <summary>
        /// Lets the connected device write the item's symbols through this channel. Communication
        /// exceptions propagate; a SymbolNotFoundException is published as SymbolNotFoundEvent and
        /// not rethrown.
        /// </summary>
        public void WriteItem(Item item)
        {
            try
            {
                _connectedDevice.WriteDeviceSymbols(this, item);
            }
            catch (CommunicationException)
            {
                throw;
            }
            catch (CommunicationLostException)
            {
                throw;
            }
            catch (SymbolNotFoundException ex)
            {
                _eventAggregator.GetEvent<SymbolNotFoundEvent>().Publish(ex.Symbol);
            }
        }

        /// <summary>
        /// Returns the same item after the connected device reads its symbols through this channel.
        /// Communication failures are published as events and return null. A2L errors and missing
        /// symbols are rethrown; a missing symbol is first published as its symbol or, when it has
        /// none, as its item.
        /// </summary>
        public Item ReadItem(Item item)
        {
            try
            {
                _connectedDevice.ReadDeviceSymbols(this, item);               
                return item;
            }
            catch (A2LFileExceptionException ex)
            {
                throw ex;
            }
            catch (CommunicationException ex)
            {
                _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                return null;
            }
            catch (CommunicationLostException ex)
            {
                _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
                return null;
            }
            catch (SymbolNotFoundException ex)
            {
                if (ex.Symbol != null)
                {
                    _eventAggregator.GetEvent<SymbolNotFoundEvent>().Publish(ex.Symbol);
                }
                else if (ex.Item != null)
                {
                    _eventAggregator.GetEvent<ItemNotFoundEvent>().Publish(ex.Item);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Asks the connected device to persist itself through this channel while comLock is held.
        /// A C# lock can be re-entered by the thread that holds it, so reads and writes made back
        /// on this channel from inside Persist do not block on it.
        /// </summary>
        public void Persist()
        {
            lock (comLock)
            {
                try
                {
                    try
                    {
                        CheckCanId();
                    }
                    catch (A2LFileExceptionException)
                    {
                        throw;
                    }

                    _connectedDevice.Persist(this);
                }
                catch (CommunicationException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Tracing an item here is a single read: the item reads itself through this channel.
        /// </summary>
        public void StartTrace(Item item)
        {
            item.ReadItem(this);
        }

        public void StartTrace(List<MeasurementSymbol> symbols, int updateInterval)
        {
            throw new NotSupportedException();
        }

        public void StopTrace()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Private Methods

        private bool IsDeviceConnected(Device device)
        {
            return _connectedDevice == device;
        }

        private void GenerateRandomSymbolValue(Symbol symbol)
        {
            // Only Symbol<Int32> symbols get a value; any other symbol is left unchanged.
            if (symbol is Symbol<Int32>)
            {
                ((Symbol<Int32>)symbol).Value = RandomInteger();
            }
        }

        private Int32 RandomInteger()
        {
            // Returns a value from 0 to 99 inclusive.
            Random rnd = new Random();
            return rnd.Next(100);
        }

        #endregion
        
        // Helper Class for read-write functions, created because Task can only execute functions accepting max 1 parameter.
        private class TryToReadWriteClass
        {
            /// <summary>
            /// One instance carries a single read or write into the task started by TimedTryToRead
            /// or TimedTryToWrite and is created anew per call. This preset read result is what
            /// ResultRead returns when the driver call throws before assigning; it is negative, so
            /// Read handles it as a failure.
            /// </summary>
            private int _readSymbol_result = -19;
            private string _symbolTargetName;
            private string _writeValue;
            private StringBuilder _readValue;
            private bool _isFloat;
            private int _offset;
            private int _writeSymbol_result;
            private readonly IEventAggregator _eventAggregator;

            public TryToReadWriteClass(IEventAggregator eventAggregator)
            {
                _eventAggregator = eventAggregator;
            }

            public void InitRead(string symbolTargetName, StringBuilder readValue, bool isFloat)
            {
                _symbolTargetName = symbolTargetName;
                // The caller's StringBuilder is kept, so the driver's text lands in the buffer the
                // caller reads afterwards.
                _readValue = readValue;
                _isFloat = isFloat;
            }

            public void InitWrite(string symbolTargetName, string writeValue, int offset)
            {
                _symbolTargetName = symbolTargetName;
                _writeValue = writeValue;
                _offset = offset;
            }

            /// <summary>
            /// Runs on a thread-pool task. A driver exception is shown on the status bar as a "Read
            /// Error" and swallowed, so the caller sees only the preset result.
            /// </summary>
            public void TryToRead()
            {
                try
                {
                    _readSymbol_result = MfcCanCcpDll.readSymbolAsString(_symbolTargetName, _readValue, _isFloat);
                }
                catch (Exception e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>()
                        .Publish(new StatusbarMessage(e.Message, "Read Error", UrgencyLevel.Warning));
                }
            }
            /// <summary>
            /// Like TryToRead; a driver exception is shown as a "Write Error" and swallowed, and
            /// ResultWrite keeps its value from before the call.
            /// </summary>
            public void TryToWrite()
            {
                try
                {
                    _writeSymbol_result = MfcCanCcpDll.writeSymbolAsString(_symbolTargetName, _writeValue, _offset);
                    
                    Thread.Sleep(1);
                }
                catch (Exception e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>()
                        .Publish(new StatusbarMessage(e.Message, "Write Error", UrgencyLevel.Warning));
                }
            }

            public int ResultRead
            {
                get { return _readSymbol_result; }
                set { _readSymbol_result = value; }
            }

            public int ResultWrite
            {
                get { return _writeSymbol_result; }
                set { _writeSymbol_result = value; }
            }
        }
    }
}
