/*
 * Compares the values in a space-separated change file with the live values on a connected device,
 * and can write either side back. OpenFileCommand picks the file. RefreshCommand then reads it
 * line by line, reads each symbol the device knows from the first open channel's device, and fills
 * ComparedValues with both values and a row colour. SaveToFileCommand and SaveToTargetCommand both
 * call ReadData first. SaveToFileCommand writes the device values out in the change file's own
 * layout. SaveToTargetCommand writes the file values to the device and reads again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.ChangeComparer.Interfaces;
using System.IO;

namespace LorvoRix.Modules.ChangeComparer.ViewModels
{
    public class ChangeViewModel : ViewModelBase, IChangeViewModel
    {
        #region Instance variables
        /// <summary>
        /// Field positions within one space-split line of a change file: "speed float 1.5" gives
        /// name "speed", type "float" and value "1.5".
        /// </summary>
        private enum FileData
        {
            ValueName,
            ValueType,
            Value
        }
        
        private ICommunicationService _communicationService;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by getDevice and used for every channel call that follows.
        /// </summary>
        private Device _connectedDevice;
        /// <summary>
        /// True only when the most recent open dialog ended with OK.
        /// </summary>
        private bool fileChosen;
        private string changeFilePath;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            SaveToTargetCommand = new DelegateCommand(SaveToTarget);
            SaveToFileCommand = new DelegateCommand(SaveToFile);
            RefreshCommand = new DelegateCommand(ReadData);
            OpenFileCommand = new DelegateCommand(ChooseFileToOpen);
        }
        #endregion

        #region Private methods
        private void ChooseFileToOpen()
        {
            fileChosen = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = LorvoRix_Resources.ChangeF_OpenFileTitle;
            openFileDialog.DefaultExt = ".cal";
            openFileDialog.Filter = "Change File (.cal)|*.cal";

            // Assigns the dialog result to fileChosen and tests it in one step, so a cancelled
            // dialog leaves fileChosen false but changeFilePath unchanged.
            if (fileChosen = openFileDialog.ShowDialog() == true)
            {
                changeFilePath = openFileDialog.FileName;
            }
        }

        private void ReadData()
        {
            // The device must be resolved first because every channel call below uses
            // _connectedDevice.
            if (!getDevice())
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().
                Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_ChangeFile_NotConnected_Msg, LorvoRix_Resources.StatusMsg_ChangeFile_NotConnected_Title, UrgencyLevel.Error));
                return;
            }

            // Stops only when no path was ever accepted; after a later cancelled dialog the
            // earlier path is still read.
            if(changeFilePath == null && !fileChosen)
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().
                Publish(new StatusbarMessage(LorvoRix_Resources.StatusMsg_ChangeFile_FileNotSelected_Msg, LorvoRix_Resources.StatusMsg_ChangeFile_FileNotSelected_Title, UrgencyLevel.Error));
                return;
            }
            ValuesOnA2L();
            // Clears and refills the existing collection instead of replacing it, so the
            // ObservableCollection itself notifies bindings and the property setter is not
            // involved.
            ComparedValues.Clear();
            string fileLine;
            bool isFloat = false;
            string[] splittedLine;
            string yourData, backgroundColor;

            StreamReader file = new StreamReader(changeFilePath);
            while ((fileLine = file.ReadLine()) != null)
            {
                splittedLine = fileLine.Split(' ');

                // Lines whose name the device does not know produce no row.
                if (_communicationService.GetChannel(_connectedDevice, false).CheckIfSymbolExist(splittedLine[(int)FileData.ValueName]))
                {
                    // Any type text other than exactly "float" reads the symbol as non-float.
                    isFloat = splittedLine[(int)FileData.ValueType] == "float";
                    yourData = _communicationService.GetChannel(_connectedDevice, false).Read(splittedLine[(int)FileData.ValueName], isFloat);


                    // Compared as parsed floats, not as strings: "1.5" and "1.50" both give 1.5
                    // and the row stays white. Text that float.Parse cannot read throws out of
                    // ReadData.
                    if (float.Parse(splittedLine[(int)FileData.Value]) == float.Parse(yourData))
                        backgroundColor = System.Windows.Media.Colors.White.ToString();
                    else
                        backgroundColor = System.Windows.Media.Colors.Red.ToString();

                    // Foreground holds the colour string chosen above: White when the values are
                    // equal, Red when they differ.
                    ComparedValues.Add(new ComparedValue()
                    {
                        ValueName = splittedLine[(int)FileData.ValueName],
                        ChangeFileValue = splittedLine[(int)FileData.Value],
                        ValueType = splittedLine[(int)FileData.ValueType],
                        DeviceValue = yourData,
                        Foreground = backgroundColor
                    });

                }
            }

            file.Close();
        }

        private void SaveToFile()
        {
            if (_communicationService.GetOpenChannels().FirstOrDefault() != null)
            {
                // Refreshes so the rows hold current device values before they are written.
                ReadData();
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.Title = LorvoRix_Resources.ChangeF_SaveFileTitle;
                sfd.DefaultExt = ".cal";
                sfd.Filter = "Change File (.cal)|*.cal";
                if (sfd.ShowDialog() == true)
                {

                    StreamWriter writer = new StreamWriter(sfd.FileName);
                    var separator = " ";

                    foreach (var cv in ComparedValues)
                    {
                        // Uses the change file's own layout of name, type and value, so the saved
                        // file can be opened again for comparison. Only names listed in
                        // ComparedValues, and so known to the device, are written.
                        var line = cv.ValueName + separator +
                            cv.ValueType + separator +
                            cv.DeviceValue;
                        writer.WriteLine(line);
                    }
                    ReadData();
                    writer.Close();
                }
            }
        }

        private void SaveToTarget()
        {
            if (_communicationService.GetOpenChannels().FirstOrDefault() != null)
            {
                ReadData();
                foreach (var item in ComparedValues)
                {
                    // Sends the change file's value for each listed name to the device.
                    _communicationService.GetChannel(_connectedDevice, false).Write(item.ValueName, item.ChangeFileValue);
                }
                // Reads back after writing so the colours show whether each device value now
                // matches the file.
                ReadData();
            }
            
        }

        /// <summary>
        /// Returns false at the first name in the file the device does not know, and true when all
        /// names are known or the file has no lines.
        /// </summary>
        private bool ValuesOnA2L()
        {
            string fileLine;
            string[] splittedLine;

            StreamReader file = new StreamReader(changeFilePath);
            var symbolExist = true;
            while ((fileLine = file.ReadLine()) != null)
            {
                splittedLine = fileLine.Split(' ');

                symbolExist = _communicationService.GetChannel(_connectedDevice, false).CheckIfSymbolExist(splittedLine[(int)FileData.ValueName]);
                if (!symbolExist) break;
            }
            file.Close();
            return symbolExist;
        }


        private bool getDevice()
        {
            // Only the first open channel's device is used. With no open channel, _connectedDevice
            // keeps what an earlier call stored, and the result depends on that.
            if (_communicationService.GetOpenChannels().FirstOrDefault() != null)
            {
                _connectedDevice = _communicationService.GetOpenChannels().FirstOrDefault().GetConnectedDevice();
            }

            if (_connectedDevice == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Public properties

        ObservableCollection<ComparedValue> _ComparedValues = new ObservableCollection<ComparedValue>();
        /// <summary>
        /// The setter raises the change notification only when the whole collection is replaced.
        /// </summary>
        public ObservableCollection<ComparedValue> ComparedValues
        {
            get
            {
                return _ComparedValues;
            }
            set
            {
                this._ComparedValues = value;
                this.OnPropertyChanged("ComparedValues");
            }
        }

        public DelegateCommand SaveToTargetCommand { get; private set; }
        public DelegateCommand SaveToFileCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand OpenFileCommand { get; private set; }

        /// <summary>
        /// One comparison row: the file's name, type and value, the value read from the device, and
        /// the row colour.
        /// </summary>
        public class ComparedValue
        {
            #region Instance variables
            public string ValueName { get; set; }
            public string ValueType { get; set; }
            public string ChangeFileValue { get; set; }
            public string DeviceValue { get; set; }
            public string Foreground { get; set; }
            #endregion
        }
        #endregion
    }
}
