/*
 * Keeps the info page's logbook, fault-code list, tool and target software details, and a rolling
 * CSV trace log on disk. Event-aggregator handlers fill the in-memory collections and append each
 * logbook or fault event to the current trace file. RefreshLogFilePath runs before every append,
 * so the trace rolls to the next numbered file once the current one reaches the size limit. A
 * rollover publishes a status message that comes straight back through StatusbarTextReceived.
 * Commands let the user save the lists, export all trace files as one, or confirm and re-read
 * device faults.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using Microsoft.Win32;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.InfoPoint.Entities;
using LorvoRix.Modules.InfoPoint.Interfaces;

namespace LorvoRix.Modules.InfoPoint.ViewModels
{
    public partial class InfoPointViewModel : ViewModelBase, IInfoPointViewModel
    {
        private const long TraceLogMaxSize = 1*1024*1024; // 1 Mb
        /// <summary>
        /// One row of target software information for a device. Info joins the version with a text
        /// for the Propr state.
        /// </summary>
        public class SwInfo : INotifyPropertyChanged
        {
            private string _softwareVersion;
            private ValidProperInstalled _validPropr;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Entry with a null DeviceId; Disconnected uses it for the placeholder row that
            /// TargetSwUpdated later removes.
            /// </summary>
            public SwInfo(string info)
            {
                SoftwareVersion = info;
                ValidPropr = ValidProperInstalled.Unknown;
            }

            public SwInfo(string deviceId, string info)
            {
                DeviceId = deviceId;
                SoftwareVersion = info;
                ValidPropr = ValidProperInstalled.Unknown;
            }

            public string DeviceId { get; set; }
            public string SoftwareVersion
            {
                get { return _softwareVersion; }
                set { _softwareVersion = value; RaiseChanged("SoftwareVersion"); }
            }
            public ValidProperInstalled ValidPropr
            {
                get { return _validPropr; }
                set { _validPropr = value; RaiseChanged("ValidPropr"); }
            }

            /// <summary>
            /// Info is computed from both properties, so every change also raises Info. A bound
            /// view then refreshes the joined text without Info having a setter.
            /// </summary>
            private void RaiseChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                    handler(this, new PropertyChangedEventArgs("Info"));
                }
            }
            /// <summary>
            /// With SoftwareVersion v and ValidPropr Valid this gives v followed by " - Propr is
            /// Valid". Unknown, or any other state, gives v alone.
            /// </summary>
            public string Info
            {
                get
                {
                    string staticInfo;
                    switch (ValidPropr)
                    {
                        case ValidProperInstalled.Valid:
                            staticInfo = " - Propr is Valid";
                            break;
                        case ValidProperInstalled.NotValid:
                            staticInfo = " - Propr is Not Valid";
                            break;
                        default:
                            staticInfo = "";
                            break;
                    }
                    return SoftwareVersion + staticInfo;
                }
            }
        }

        private ICommunicationService _communicationService;
        private IEventAggregator _eventAggregator;

        private ObservableCollection<LogbookInfo> _logBookItems;
        private ObservableCollection<FaultCodeInfo> _faultCodeItems;

        /// <summary>
        /// Sorted views over the two collections, newest first. The Save methods read the
        /// collections themselves, so saved files keep the order in which items were added.
        /// </summary>
        private CollectionViewSource _itemsViewSource;
        private CollectionViewSource _itemsViewSourceFaultCodes;

        private Device _selectedDevice;
        private string _toolVersion;
        private bool _targetFpgaInfoVisible;
        private string _targetFpgaInfo;

        private string _toolBuildVersion;
        private ObservableCollection<SwInfo> _targetSwInfo;

        private bool _LogVisible;
        private string logFile;
        private string _folder;
        private FileInfo _fi;

        private bool _ViewLogSelected;
        private bool _FaultCodeSelected;


        /// <summary>
        /// The StatusbarMessageEvent subscription and _logBookItems must both exist before
        /// RefreshLogFilePath runs, because a rollover there publishes a status message that
        /// re-enters StatusbarTextReceived.
        /// </summary>
        public InfoPointViewModel(IEventAggregator eventAggregator,
                                    ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;

            _eventAggregator.GetEvent<DeviceFaultCodeEvent>().Subscribe(FaultCodeUpdate);
            _eventAggregator.GetEvent<TargetSwInfoUpdatedEvent>().Subscribe(TargetSwUpdated);
            _eventAggregator.GetEvent<ValidProperInstalledEvent>().Subscribe(ValidProperInstalledChanged);
            _eventAggregator.GetEvent<TargetFpgaInfoUpdatedEvent>().Subscribe(TargetFpgaUpdated);
            _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Subscribe(DevTypeSelected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(Disconnected);
            _eventAggregator.GetEvent<NavigatePageShortcutEvent>().Subscribe(NavigatePageShortcut);

            _eventAggregator.GetEvent<StatusbarMessageEvent>().Subscribe(StatusbarTextReceived);
            _eventAggregator.GetEvent<CriticalSymbolChangedEvent>().Subscribe(CriticalSymbolChanged);

            _communicationService = communicationService;

            ConfirmCommand = new DelegateCommand(Confirm);
            SaveLogbookCommand = new DelegateCommand(SaveLogbook);
            SaveFaultCodeCommand = new DelegateCommand(SaveFaultCode);
            RefreshFaultCodeCommand = new DelegateCommand(RefreshFaultCode);
            ExportLogbookCommand = new DelegateCommand(ExportLogbook);

            _logBookItems = new ObservableCollection<LogbookInfo>();

            _itemsViewSource = new CollectionViewSource();

            // The sort property name comes from a resource string. It must match the LogbookInfo
            // property that holds the timestamp, or the view will not sort.
            _itemsViewSource.SortDescriptions.Add(new SortDescription(LorvoRix_Resources.Logbook_Sort_Timestamp, ListSortDirection.Descending));
            _itemsViewSource.Source = _logBookItems;
            
            FaultCodeItems = new ObservableCollection<FaultCodeInfo>();
            _itemsViewSourceFaultCodes = new CollectionViewSource();
            _itemsViewSourceFaultCodes.SortDescriptions.Add(new SortDescription(LorvoRix_Resources.Logbook_Sort_Timestamp, ListSortDirection.Descending));
            _itemsViewSourceFaultCodes.Source = FaultCodeItems;

            ToolBuildVersion = "BL_304-16_LORVORIX_114";
            ToolVersion = "2.9.25";

            TargetSwInfo = new ObservableCollection<SwInfo>();

            //Specify where the trace log file shall be saved
            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Trace files go under the user's roaming ApplicationData folder, which is created on
            // first run.
            _folder = Path.Combine(commonAppData, "LorvoRix");
            if (!Directory.Exists(_folder))
            {
                Directory.CreateDirectory(_folder);
            }

            RefreshLogFilePath();

            // Each run starts with a blank line and a timestamped session header in the current
            // trace file. Appending creates the file if RefreshLogFilePath found none.
            using (StreamWriter stream = new StreamWriter(logFile, append: true))
            {
                stream.WriteLine();
                stream.WriteLine(string.Format("{0}; ------- New Session of LorvoRix ------- ", DateTime.Now.ToString()));
            }
            _targetFpgaInfoVisible = false;
        }

        #region Public properties
        public DelegateCommand ExportLogbookCommand { get; private set; }
        public DelegateCommand SaveLogbookCommand { get; private set; }
        public DelegateCommand SaveFaultCodeCommand { get; private set; }
        public DelegateCommand RefreshFaultCodeCommand { get; private set; }
        public DelegateCommand ConfirmCommand { get; private set; }

        public ObservableCollection<LogbookInfo> LogBookItems
        {
            get { return _logBookItems; }
            set
            {
                _logBookItems = value;
                OnPropertyChanged("LogBookItems");
            }
        }

        public ObservableCollection<FaultCodeInfo> FaultCodeItems
        {
            get { return _faultCodeItems; }
            set
            {
                _faultCodeItems = value;
                OnPropertyChanged("FaultCodeItems");
            }
        }

        public CollectionViewSource ItemsViewSource
        {
            get { return _itemsViewSource; }
            set
            {
                _itemsViewSource = value;
                OnPropertyChanged("ItemsViewSource");
            }
        }

        public CollectionViewSource ItemsViewSourceFaultCodes
        {
            get { return _itemsViewSourceFaultCodes; }
            set
            {
                _itemsViewSourceFaultCodes = value;
                OnPropertyChanged("ItemsViewSourceFaultCodes");
            }
        }
        #endregion

        /// <summary>
        /// Sets logFile and _fi to the trace file that should receive the next line.
        /// </summary>
        private void RefreshLogFilePath()
        {
            
            // Files are tried in order LorvoRixTraceLog(0).csv, LorvoRixTraceLog(1).csv, and so on.
            // The first one below the size limit or not yet present becomes logFile. Each full
            // file is about 1 MB, so the index of the first missing file is roughly the megabytes
            // already used, and the status message reports that count.
            for (int counter = 0; counter < int.MaxValue; counter++)
            {
                // The index is part of the file name, so ExportLogbook can rebuild these same
                // names in order.
                logFile = String.Format("{0}\\LorvoRixTraceLog({1}).csv", _folder, counter);
                _fi = new FileInfo(logFile);
                try
                {
                    // FileInfo.Length throws FileNotFoundException for a missing file, which sends
                    // control to the catch below. Example: if (0) is 1 MB and (1) is 200 KB, the
                    // loop stops at (1). The check runs before each write, so the last line
                    // written can take a file slightly past the limit.
                    if (_fi.Length < TraceLogMaxSize)
                    {
                        break;
                    }
                }
                catch (FileNotFoundException)
                {
                    // For counter 0 nothing is created here, and the first append creates the
                    // file. For a rollover to a higher index, the empty file is created at once.
                    // The status message published next comes back through StatusbarTextReceived,
                    // which calls this method again and finds the new empty file.
                    if (counter > 0)
                    {
                        using (StreamWriter stream = new StreamWriter(logFile, append: true))
                        { }
                        // This publish re-enters StatusbarTextReceived on the same path. That
                        // works only because the file already exists at this point. Without the
                        // create step above, the nested call would land on this same branch again.
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(String.Format("You have now generated logfiles that uses {0} Megabytes", counter), "New logfile is created.", UrgencyLevel.INFO));
                    }
                    //If the file doesn't exist, we have found a new logfile name to use.
                    break;
                }
                catch (Exception)
                {
                    //Unexpected error. Better to shut down LorvoRix!
                    throw;
                }
            }

        }
        /// <summary>
        /// Any selected device type shows the log section; the type value itself is not used.
        /// </summary>
        private void DevTypeSelected(ActiveDeviceType devType)
        {
            LogVisible = true;
        }

        /// <summary>
        /// A critical symbol change goes to both the in-memory logbook and the trace file with the
        /// same text.
        /// </summary>
        private void CriticalSymbolChanged(Symbol symbol)
        {
            string str = string.Format("{0} changed to {1}", symbol.Name, symbol.GetValue());
            _logBookItems.Add(new LogbookInfo
            {
                TimeStamp = DateTime.Now,
                Event = str
            });

            RefreshLogFilePath();
            using (StreamWriter stream = new StreamWriter(logFile, append: true))
            {
                stream.WriteLine(DateTime.Now + ";" + str);
            }
        }

        /// <summary>
        /// Every status bar message, including the rollover notice and the fault messages forwarded
        /// by FaultCodeUpdate, is recorded here.
        /// </summary>
        private void StatusbarTextReceived(StatusbarMessage SbMsg)
        {
            _logBookItems.Add(new LogbookInfo
            {
                TimeStamp = DateTime.Now,
                Event = SbMsg.Message
            });

            RefreshLogFilePath();
            using (StreamWriter stream = new StreamWriter(logFile, append: true))
            {
                stream.WriteLine(DateTime.Now + ";" + SbMsg.Message);
            }
        }

        /// <summary>
        /// Every message from one fault code shares a single timestamp in the list. The trace file
        /// gets one line with the fault code's Message instead of one line per message.
        /// </summary>
        private void FaultCodeUpdate(FaultCode faultCode)
        {
            DateTime now = DateTime.Now;
            foreach (string message in faultCode.GetMessages())
            {
                FaultCodeInfo fCodeInfo = new FaultCodeInfo
                {
                    TimeStamp = now,
                    Event = message
                };
                FaultCodeItems.Add(fCodeInfo);
            }
            RefreshLogFilePath();
            using (StreamWriter stream = new StreamWriter(logFile, append: true))
            {
                stream.WriteLine(DateTime.Now + ";" + faultCode.Message);
            }

            // Only non-zero MtaSmc codes are forwarded to the status bar, in either the 6-digit or
            // the 8-digit zero form. Each forwarded message is then logged again through
            // StatusbarTextReceived, so it appears in both the logbook and the trace file.
            if (faultCode is MtaSmcFaultCode && faultCode.Message != "0x000000" && faultCode.Message != "0x00000000")
            {
                ((MtaSmcFaultCode)faultCode).UsePrefix = false;
                // UsePrefix is set to false before this second GetMessages call, and it is left
                // false on the fault code object afterwards. Types other than DEVICE_ERROR and
                // DEVICE_WARNING publish nothing.
                foreach (string message in faultCode.GetMessages())
                {
                    if (((MtaSmcFaultCode)faultCode).faultType == FaultType.DEVICE_ERROR)
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(message, "Device Error", UrgencyLevel.FAULT));
                    else if (((MtaSmcFaultCode)faultCode).faultType == FaultType.DEVICE_WARNING)
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(message, "Device Warning", UrgencyLevel.WARNING));
                }
            }
        }

        /// <summary>
        /// Writes the logbook as "timestamp;event" lines. StreamWriter without append replaces any
        /// existing file. A cancelled dialog writes nothing.
        /// </summary>
        public void SaveLogbook()
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Title = LorvoRix_Resources.Logbook_SaveDlg_Title;
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "LorvoRix Log File (.csv)|*.csv"; // Filter files by extension

            // Process save file dialog box results
            if (dlg.ShowDialog() == true)
            {
                using (StreamWriter sw = new StreamWriter(dlg.FileName))
                {
                    foreach (var logItem in LogBookItems)
                        sw.WriteLine(logItem.TimeStamp + ";" + logItem.Event);
                }
            }
        }

        /// <summary>
        /// Same format and overwrite rule as SaveLogbook, applied to the fault code list.
        /// </summary>
        public void SaveFaultCode()
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Title = "Save Fault Code log file.";
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "LorvoRix FaultCode Log File (.csv)|*.csv"; // Filter files by extension

            // Process save file dialog box results
            if (dlg.ShowDialog() == true)
            {
                using (StreamWriter sw = new StreamWriter(dlg.FileName))
                {
                    foreach (var item in FaultCodeItems)
                        sw.WriteLine(item.TimeStamp + ";" + item.Event);
                }
            }
        }

        /// <summary>
        /// Exports the whole trace log, every numbered trace file in order, to one chosen file.
        /// </summary>
        private void ExportLogbook()
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Title = LorvoRix_Resources.Logbook_SaveDlg_Title;
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "LorvoRix Log File (.csv)|*.csv"; // Filter files by extension

            if (dlg.ShowDialog() == true)
            {
                using (StreamWriter sw = new StreamWriter(dlg.FileName))
                {
                    // Copies files in index order and stops at the first missing index. Example:
                    // with (0), (1) and (2) present and (3) absent, three files are joined; if (1)
                    // were missing, only (0) would be exported.
                    for (int counter = 0; File.Exists(String.Format("{0}\\LorvoRixTraceLog({1}).csv", _folder, counter)); counter++)
                        sw.Write(File.ReadAllText(String.Format("{0}\\LorvoRixTraceLog({1}).csv", _folder, counter)));
                }
            }
        }

        /// <summary>
        /// Confirms the device faults: clears them on every open channel, then reads the fault
        /// codes again.
        /// </summary>
        private void Confirm()
        {
            // Null entries in the open-channel list are skipped here and in RefreshFaultCode.
            foreach (var channel in _communicationService.GetOpenChannels())
            {
                if (channel != null)
                    channel.ClearFaults();
            }
            RefreshFaultCode();
        }


        /// <summary>
        /// The list is cleared before the reads. The channel calls return nothing here, so this
        /// method adds no items itself.
        /// </summary>
        public void RefreshFaultCode()
        {
            _faultCodeItems.Clear();

            IEnumerable<ICommunicationChannel> channels = _communicationService.GetOpenChannels();

            foreach (var channel in channels)
            {
                if (channel != null)
                    channel.ReadFaultCodes(channel.GetConnectedDevice());
            }
        }

        /// <summary>
        /// A matching DeviceId gets its version updated in place, otherwise a new row is added. A
        /// null id matches only a row with a null id; String.CompareTo(null) is positive, so a
        /// non-null id never matches a null DeviceId.
        /// </summary>
        private void TargetSwUpdated(Pair<string, string> targetSwInfo)
        {
            if (targetSwInfo != null)
            {
                bool added = false;
                foreach(SwInfo swInfo in TargetSwInfo)
                {
                    if ((targetSwInfo.First == null && swInfo.DeviceId == null) || (targetSwInfo.First != null && targetSwInfo.First.CompareTo(swInfo.DeviceId)==0))
                    {
                        swInfo.SoftwareVersion = targetSwInfo.Second;
                        added = true;
                        break;
                    }
                }
                

                if (!added)
                    TargetSwInfo.Add(new SwInfo(targetSwInfo.First, targetSwInfo.Second));
            }

            
            // Once a second row exists, the first null-id row, such as the placeholder added by
            // Disconnected, is dropped. Leaving the loop right after Remove avoids enumerating a
            // collection that has just changed.
            if (TargetSwInfo.Count > 1)
            {
                foreach (SwInfo sw in TargetSwInfo)
                {
                    if (sw.DeviceId == null)
                    {
                        TargetSwInfo.Remove(sw);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only a non-null device id can match, so an event with a null id changes no row. An
        /// unknown id is ignored and no row is added.
        /// </summary>
        private void ValidProperInstalledChanged(Pair<string, ValidProperInstalled> validTargetPropInfo)
        {
            if (validTargetPropInfo != null)
            {
                foreach(SwInfo swInfo in TargetSwInfo)
                {
                    if (validTargetPropInfo.First != null && validTargetPropInfo.First.CompareTo(swInfo.DeviceId) == 0)
                    {
                        // SwInfo raises property-change notifications, so a view already
                        // bound to Info refreshes from this assignment.
                        swInfo.ValidPropr = validTargetPropInfo.Second;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A null value hides the FPGA line but keeps the previous TargetFpgaInfo text.
        /// </summary>
        private void TargetFpgaUpdated(string targetFpgaInfo)
        {
            if (targetFpgaInfo != null)
            {
                TargetFpgaInfo = targetFpgaInfo;
                TargetFpgaInfoVisible = true;
            }
            else
                TargetFpgaInfoVisible = false;
        }

        /// <summary>
        /// The list is reset to one placeholder row with a null DeviceId, which TargetSwUpdated
        /// replaces or removes.
        /// </summary>
        private void Disconnected(Device obj)
        {
            TargetSwInfo.Clear();
            TargetSwInfo.Add(new SwInfo(LorvoRix_Resources.Logbook_N_A));
            TargetFpgaInfoVisible = false;
        }

        #region Public properties
        public ObservableCollection<SwInfo> TargetSwInfo
        {
            get { return _targetSwInfo; }
            set
            {
                _targetSwInfo = value;
                OnPropertyChanged("TargetSwInfo");
            }
        }

        public string ToolVersion
        {
            get { return _toolVersion; }
            set
            {
                _toolVersion = value;
                OnPropertyChanged("ToolVersion");
            }
        }

        public string ToolBuildVersion
        {
            get { return _toolBuildVersion; }
            set
            {
                _toolBuildVersion = value;
                OnPropertyChanged("ToolBuildVersion");
            }
        }

        public string TargetFpgaInfo
        {
            get { return _targetFpgaInfo; }
            set
            {
                _targetFpgaInfo = value;
                OnPropertyChanged("TargetFpgaInfo");
            }
        }

        public Device SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        public bool LogVisible
        {
            get { return _LogVisible; }
            set
            {
                _LogVisible = value;
                OnPropertyChanged("LogVisible");
            }
        }

        public bool TargetFpgaInfoVisible
        {
            get { return _targetFpgaInfoVisible; }
            set
            {
                _targetFpgaInfoVisible = value;
                OnPropertyChanged("TargetFpgaInfoVisible");
            }
        }

        public bool ViewLogSelected
        {
            get { return _ViewLogSelected;  }
            set
            {
                _ViewLogSelected = value;
                OnPropertyChanged("ViewLogSelected");
            }
        }

        

        public bool FaultCodeSelected
        {
            get { return _FaultCodeSelected; }
            set
            {
                _FaultCodeSelected = value;
                OnPropertyChanged("FaultCodeSelected");
            }
        }
        #endregion
        
        /// <summary>
        /// Called every 1000 ms by the view. While the fault code page is selected,
        /// the fault codes are reported as viewed.
        /// </summary>
        public void InfoPointTimer()
        {
            // Publishes true on every call while the fault code page is selected.
            if (FaultCodeSelected)
                _eventAggregator.GetEvent<FaultCodeViewedEvent>().Publish(true);
        }

        /// <summary>
        /// Each shortcut only sets its own flag to true; the other flag keeps its value.
        /// </summary>
        private void NavigatePageShortcut(PageShortcut pageShortcut)
        {
            switch (pageShortcut)
            {
                case PageShortcut.ShortcutToFaultCodes:
                    FaultCodeSelected = true;
                    break;
                case PageShortcut.ShortcutToLogBook:
                    ViewLogSelected = true;
                    break;
                default:
                    break;
            };
        }
    }
}
