/*
 * Lets the user pick an S-record file and a node of the selected device, then downloads the file
 * through the communication service. The device arrives through DeviceNodeSelectedEvent:
 * DeviceNodeSelected fills AvailableNodes and sets SelectedNode, and that setter turns the node
 * name into a channel index and DownloadDeviceType held in fields. The browse command stores the
 * chosen path. Both download commands end in Download, and the boot variant first checks that the
 * node permits a cold start. Download sets SkipReadDialog while it runs, may check the device's
 * operating mode, and passes the file to a channel, reporting failures on the status bar and in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.Firmware.Interfaces;
using LorvoRix.Common.Interfaces;
using Microsoft.Win32;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.WPFMessageBox.Views;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Modules.Communication;
using LorvoRix.Common.Enumerations;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.Firmware.ViewModels.DeviceSetup
{
    public class DeviceFirmwareViewModel : ViewModelBase, IDeviceFirmwareViewModel
    {        // Command properties. 
        /// <summary>
        /// NodeSelectedCommand takes the node name as its parameter. The three navigation commands
        /// take none.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<string> NodeSelectedCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand NavigateToBrowseCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand NavigateToDownloadCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand NavigateToDownloadWithBootCommand { get; private set; }

        // Constants needed to decide which channel is to selected
        private const string GallaVanNode1 = @"SD-G1";
        /// <summary>
        /// These names fill AvailableNodes for a GallaVan device, and the SelectedNode setter and
        /// the boot check switch on them.
        /// </summary>
        private const string GallaVanNode2 = @"SD-G1 FPGA";
        private const string GallaVanNode3 = @"BB3 Ctrl";
        private const string GallaVanNode4 = @"BB3 Ctrl Prop";
        private const string GallaVanNode5 = @"BB3 Pos";

        /// <summary>
        /// The same two names serve both BelteTra and JalraNia devices.
        /// </summary>
        private const string PelreVanNode1 = @"MCU";
        private const string PelreVanNode2 = @"DSP";

        //Private fields
        private List<string> _availableNodes;
        private string _selectedNode;
        /// <summary>
        /// Index into the channel collection returned by GetChannels, and also passed to
        /// DownloadApp. It is set only by the SelectedNode setter.
        /// </summary>
        private int _selectedChannel;
        /// <summary>
        /// Download reads this field, not FilePath. It stays null until a file is picked, and while
        /// it is null a download only reports that no file is chosen.
        /// </summary>
        string filename;
        private string _filePath;
        private ICommunicationService _communicationService;
        private Device _selectedDevice;
        private bool _a2lFileLoaded;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Set only for known node names. An unknown name leaves the value from the previous
        /// selection in place.
        /// </summary>
        private DownloadDeviceType _deviceType;

        //Constructor

        public DeviceFirmwareViewModel(IEventAggregator eventAggregator,
                                       ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            //Event subscriptions - view model subscribe to the events
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // Only a true value is stored, so once set, _a2lFileLoaded stays true even if later
            // events report false.
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);

            //Commands and command delegates initialization
            NodeSelectedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<string>(NodeSelected);
            NavigateToBrowseCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(NavigateToBrowse);
            NavigateToDownloadCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(NavigateToDownload);
            NavigateToDownloadWithBootCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(NavigateToDownloadWithBoot);
        }

        //Properties
        public List<string> AvailableNodes
        {
            get
            {
                return _availableNodes;
            }
            set
            {
                _availableNodes = value;
                this.OnPropertyChanged("AvailableNodes");
            }
        }

        public Device SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                _selectedDevice = value;
                this.OnPropertyChanged("SelectedDevice");
            }

        }

        /// <summary>
        /// The filter accepts the .srec, .sre and .s19 extensions. Cancelling the dialog keeps the
        /// previously chosen file.
        /// </summary>
        private void NavigateToBrowse()
        {
            // Open a new OpenFileDialog
            OpenFileDialog open = new OpenFileDialog();
            
            //set the default extension and filter for the file. 
            open.DefaultExt = ".srec";
            open.Filter = "Srecord files (.srec)|*.srec;*.sre;*.s19";
            

            // Display OpenFileDialog 
            bool? result = open.ShowDialog();

            if (result == true)
            {
                filename = open.FileName;
                // The filename field is what Download uses. FilePath mirrors it for binding.
                FilePath = filename;
            }
        }

        private void NavigateToDownload()
        {
            Download(false);
        }

        private void NavigateToDownloadWithBoot()
        {
            // The default is false, so any device that is not GallaVan, BelteTra or JalraNia ends
            // up refused.
            bool BootAllowed = false;

            if (SelectedDevice is GallaVanDevice)
            {
                // For example, "BB3 Pos" allows a boot download, but "BB3 Ctrl Prop" shows the
                // refusal message and returns without downloading.
                switch (SelectedNode)
                {
                    case GallaVanNode1:
                    case GallaVanNode2:
                    case GallaVanNode3:
                    case GallaVanNode5:
                        BootAllowed = true;
                        break;
                    case GallaVanNode4:
                        BootAllowed = false;
                        break;
                    default:
                        BootAllowed = false;
                        break;
                }
            }
            else if ((SelectedDevice is BelteTraDevice) || (SelectedDevice is LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice))
            {
                // Among the PelreVan nodes only "MCU" allows boot.
                switch (SelectedNode)
                {
                    case PelreVanNode1:
                        BootAllowed = true;
                        break;
                    case PelreVanNode2:
                        BootAllowed = false;
                        break;
                    default:
                        BootAllowed = false;
                        break;
                }
            }
            else
            {
                BootAllowed = false;
            }

            if (!BootAllowed)
            {
                WPFMessageBoxView.Show("Download with Boot is not allowed for this device", "Confirmation", WPFMessageBoxButtons.OK);
                return;
            }

            Download(true);
        }

        /// <summary>
        /// The coldstart flag is passed unchanged to DownloadApp. It is true only when the call
        /// comes through NavigateToDownloadWithBoot.
        /// </summary>
        private void Download(bool coldstart)
        {
            // Running the setter again recomputes _selectedChannel and _deviceType against the
            // current device, in case the device changed after the node was chosen.
            SelectedNode = SelectedNode;
            // No device means nothing else is touched, including SkipReadDialog.
            if (_selectedDevice == null)
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Msg,
                                                                                                LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Title,
                                                                                                UrgencyLevel.Low));
                return;
            }

            // SkipReadDialog is forced to true for the whole download. The saved value is put back
            // before each early return and at the end, and the catch block falls through to that
            // final restore.
            bool tempSkipReadDialog = _selectedDevice.SkipReadDialog;
            _selectedDevice.SkipReadDialog = true;
            if (filename != null)
            {
                try
                {
                    if (SelectedDevice is BelteTraDevice)
                    {
                        // When offline, the mode check is skipped and the code goes straight to
                        // the CCP channel.
                        if (_communicationService.GetIsOnline())
                        {
                            BelteTraDevice device = (_selectedDevice as BelteTraDevice);
                            BelteTraOperationItem item = device.OperationItems
                                .Where(i => i is BelteTraOperationItem)
                                .Select(i => i as BelteTraOperationItem)
                                .SingleOrDefault();

                            _communicationService.GetChannel(_selectedDevice, false).Read(item.StMAMode);
                            // Any mode value other than 2 asks the user to confirm. Answering
                            // anything but Yes restores SkipReadDialog and cancels the download.
                            if (item.StMAMode.Value != 2)
                            {
                                WPFMessageBoxResult bResult = WPFMessageBoxView.Show("Device should be in 'Stop' state when downloading firmware.\nContinue with firmware download anyway?", "Confirmation");
                                if (bResult != WPFMessageBoxResult.Yes)
                                {
                                    _selectedDevice.SkipReadDialog = tempSkipReadDialog;
                                    return;
                                }
                            }
                        }

                        // BelteTra downloads go over the CCP channel, which is opened here and
                        // closed again once DownloadApp returns.
                        MfcCanCcpChannel channel = (MfcCanCcpChannel)_communicationService.GetCcpChannel(SelectedDevice);
                        // If no CCP channel is available, the user gets the not-connected status
                        // message instead.
                        if (channel != null)
                        {
                            channel.ConnectChannel();
                            channel.DownloadApp(filename, SelectedDevice, coldstart, _deviceType, _selectedChannel);
                            _communicationService.Close(channel);
                        }
                        else
                        {
                            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Msg,
                                                                                                            LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Title,
                                                                                                            UrgencyLevel.Low));
                        }
                    }
                    else
                    {

                        // Every device that is not BelteTra, GallaVan included, uses this path,
                        // where the channel is chosen by index.
                        var channels = _communicationService.GetChannels(SelectedDevice, false);
                        if(channels != null)
                        {
                            // Only JalraNia devices get a mode check here, and it requires a mode
                            // value of 3. GallaVan devices download without one.
                            if (SelectedDevice is LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice)
                            {
                                LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice device = (_selectedDevice as LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice);
                                LorvoRix.Modules.Target.JalraNia.Items.JalraNiaOperationItem item = device.OperationItems
                                    .Where(i => i is LorvoRix.Modules.Target.JalraNia.Items.JalraNiaOperationItem)
                                    .Select(i => i as LorvoRix.Modules.Target.JalraNia.Items.JalraNiaOperationItem)
                                    .SingleOrDefault();

                                _communicationService.GetChannel(_selectedDevice, false).Read(item.StMaMode);

                                if (item.StMaMode.Value != 3)
                                {
                                    WPFMessageBoxResult bResult = WPFMessageBoxView.Show("Device should be in 'Idle' mode when downloading firmware.\nContinue with firmware download anyway?", "Confirmation");
                                    if (bResult != WPFMessageBoxResult.Yes)
                                    {
                                        _selectedDevice.SkipReadDialog = tempSkipReadDialog;
                                        return;
                                    }
                                }
                            }
                            // For example, a GallaVan "BB3 Ctrl" node gives _selectedChannel 1 and
                            // DownloadDeviceType.SD_G1_G2, so channels[1] receives the file.
                            channels[_selectedChannel].DownloadApp(filename, SelectedDevice, coldstart, _deviceType, _selectedChannel);
                        }
                        else
                        {
                            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Msg,
                                                                                                            LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Title,
                                                                                                            UrgencyLevel.Low));
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    // Every exception thrown while reading the mode, opening the channel or
                    // downloading ends up here. It is shown at high urgency on the status bar and
                    // in a message box, and no rethrow happens.
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message,
                                                                                     LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgFail_Aborted,
                                                                                     UrgencyLevel.High));

                    WPFMessageBoxView.Show(ex.Message, LorvoRix_Resources.MfcCanChannel_DownloadApp_ProgFail_Aborted);
                }
            }
            else
            {
                // Reached when no file has been browsed yet.
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_DeviceFirmware_NoFile,
                                                                                                            LorvoRix_Resources.StatusMsg_DevSetupInfo_NotConnected_Title,
                                                                                                            UrgencyLevel.Low));
            }
            _selectedDevice.SkipReadDialog = tempSkipReadDialog;
        }

        /// <summary>
        /// Gets called when the selected device node changes.
        /// Sets the nodes available for the selected device and selects the first one.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The device is assigned before SelectedNode so that the setter maps the node against
            // the new device. A null device, or one of another type, leaves AvailableNodes and
            // SelectedNode as they were.
            SelectedDevice = selectedDevice;
            if (SelectedDevice != null)
            {
                if (SelectedDevice is GallaVanDevice)
                {
                    AvailableNodes = new List<string>() { GallaVanNode1, GallaVanNode2, GallaVanNode3, GallaVanNode4, GallaVanNode5 };
                    SelectedNode = GallaVanNode1;
                }
                else if ((SelectedDevice is BelteTraDevice) || (SelectedDevice is LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice))
                {
                    AvailableNodes = new List<string>() { PelreVanNode1, PelreVanNode2 };
                    SelectedNode = PelreVanNode1; 
                }
            }
        }
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }
        /// <summary>
        /// A null parameter from the view is ignored, so the current node stays selected.
        /// </summary>
        private void NodeSelected(string inputs)
        {
            if (inputs != null)
                this.SelectedNode = inputs;
        }

        public string SelectedNode
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                // The mapping below only stores the channel and type. Download reads them later.
                _selectedNode = value;

                // GallaVan nodes map to channels 0 to 2. For example, "SD-G1 FPGA" maps to channel
                // 0 with the FPGA type, and "BB3 Ctrl Prop" maps to channel 1 with the BB3 type.
                if (_selectedDevice is GallaVanDevice)
                {
                    switch (_selectedNode)
                    {
                        case GallaVanNode1:
                            _selectedChannel = 0;
                            _deviceType = DownloadDeviceType.SD_G1_G2;
                            break;
                        case GallaVanNode2:
                            _selectedChannel = 0;
                            _deviceType = DownloadDeviceType.FPGA;
                            break;
                        case GallaVanNode3:
                            _selectedChannel = 1;
                            _deviceType = DownloadDeviceType.SD_G1_G2;
                            break;
                        case GallaVanNode4:
                            _selectedChannel = 1;
                            _deviceType = DownloadDeviceType.BB3;
                            break;
                        case GallaVanNode5:
                            _selectedChannel = 2;
                            _deviceType = DownloadDeviceType.SD_G1_G2;
                            break;
                        // An unknown name falls back to channel 0 but leaves _deviceType
                        // unchanged.
                        default:
                            _selectedChannel = 0;
                            break;
                    }
                }
                else if ((_selectedDevice is BelteTraDevice) || (SelectedDevice is LorvoRix.Modules.Target.JalraNia.Entities.JalraNiaDevice))
                {
                    // Both PelreVan nodes use channel 0. Only the DownloadDeviceType tells MCU and
                    // DSP apart.
                    switch (_selectedNode)
                    {
                        case PelreVanNode1:
                            _selectedChannel = 0;
                            _deviceType = DownloadDeviceType.BelteTra_MCU;
                            break;
                        case PelreVanNode2:
                            _selectedChannel = 0;
                            _deviceType = DownloadDeviceType.BelteTra_DSP;
                            break;
                        default:
                            _selectedChannel = 0;
                            break;
                    }
                }
                else
                {
                    // For other device types, and when there is no device, the channel is reset to
                    // 0 and _deviceType is left alone.
                    _selectedChannel = 0;
                }
                this.OnPropertyChanged("SelectedNode");
            }
        }
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
                this.OnPropertyChanged("FilePath");
            }
        }
    }
}
