/*
 * Binds one output channel of a stand-alone device to an editable bitstream and to the channel's
 * Cummin mode. Checked reports whether the channel currently points at EditBitstream, and setting
 * it links or unlinks the two. Cummin toggles the channel flag and keeps the channel's bitstream
 * map entry in step, forcing Checked off when it is enabled. Device and OutputChannel must be
 * assigned before either property is read or set.
 */
using System.ComponentModel;
using LorvoRix.Common.Items;
using LorvoRix.Common;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
    public class OutputViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This map value is written for a channel while Cummin is on. Turning Cummin off resets
        /// the entry to 1 only if it still holds this value.
        /// </summary>
        private static int CUMMMIN = 100;
        private OutputChannelItem _outputChannel;
        private BitstreamItem _editBitstream;
        public DranoTixStandAloneDevice Device { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        
        public bool Checked
        {
            get { return OutputChannel.BitstreamItem == EditBitstream && EditBitstream != null; }
            set {
                // A true value is refused while Cummin is on. The else branch then clears the link
                // instead, so Checked reads false.
                if (value && !Cummin)
                {
                    OutputChannel.BitstreamItem = EditBitstream;
                    Device.UpdateItems();
                }
                else
                {
                    OutputChannel.BitstreamItem = null;
                    value = false;
                }
                OnPropertyChanged("Checked");
            }
        }

        public bool Cummin
        {
            get { return OutputChannel.Cummin; }
            set {
                OutputChannel.Cummin = value;
                if (value)
                {
                    // Setting Checked to false runs its else branch, which drops the bitstream
                    // link before the map entry is overwritten.
                    Checked = !value;
                    // Channel numbers are 1-based, so channel 1 uses map entry 0.
                    Device.BitstreamMapList.BitstreamMapItems[OutputChannel.ChannelNumber - 1].BitstreamMap.Value = CUMMMIN;
                }
                else
                {
                    if (Device.BitstreamMapList.BitstreamMapItems[OutputChannel.ChannelNumber - 1].BitstreamMap.Value == CUMMMIN)
                    {
                            Device.BitstreamMapList.BitstreamMapItems[OutputChannel.ChannelNumber - 1].BitstreamMap.Value = 1;
                    }
                }
            }
        }

        public BitstreamItem EditBitstream
        {
            get { return _editBitstream; }
            set {
                _editBitstream = value;
                OnPropertyChanged("EditBitstream");
                OnPropertyChanged("Checked");
            }
        }

        public OutputChannelItem OutputChannel
        {
            get { return _outputChannel; }
            set {
                _outputChannel = value;
                OnPropertyChanged("OutputChannel");
            }
        }



        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
