/*
 * Represents one device whose settings and live values move over an ICommunicationChannel one
 * symbol at a time. Each ReadItem and WriteItem overload maps one item type to the fixed list of
 * symbols it carries. Every transfer goes through ReadSymbol or WriteSymbol, which first turn the
 * symbol's name into the channel's target name. Persist commits values by writing three
 * device-level symbols in a fixed order, with a one-second pause after the first.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Items;

namespace LorvoRix.Modules.Target.JalraNia.Entities
{
    /// <summary>
    /// DataContract together with the DataMember properties below lets the three device-level
    /// symbols take part in data-contract serialization.
    /// </summary>
    [DataContract]
    [KnownType(typeof (JalraNiaDevice))]
    public class JalraNiaDevice : Device
    {
        /// <summary>
        /// These fields start out null and are only set through their properties, so all three must
        /// be assigned before Persist is called or it fails when setting Value.
        /// </summary>
        private Symbol<int> _persistSymbol;
        private Symbol<int> _writeCnfgData;
        private Symbol<int> _ForceDspData;

        public JalraNiaDevice(string id, Engine engine)
            : base(id, engine)
        {
        }

        [DataMember]
        public Symbol<int> PersistSymbol
        {
            get { return _persistSymbol; }
            set { _persistSymbol = value; }
        }

        [DataMember]
        public Symbol<int> WriteCnfgData
        {
            get { return _writeCnfgData; }
            set { _writeCnfgData = value; }
        }

        [DataMember]
        public Symbol<int> ForceDspData
        {
            get { return _ForceDspData; }
            set { _ForceDspData = value; }
        }

        /// <summary>
        /// Builds a new list from the base ConfigurationItems, so callers can add to or remove from
        /// it without changing the device's collection; the items themselves are still shared.
        /// </summary>
        public override List<Item> GetCalibrationItems()
        {
            var items = new List<Item>();
            items.AddRange(ConfigurationItems);
            return items;
        }

        /// <summary>
        /// Same as GetCalibrationItems, but copies the base OperationItems into a new list.
        /// </summary>
        public override List<Item> GetOperationItems()
        {
            var items = new List<Item>();
            items.AddRange(OperationItems);
            return items;
        }

        /// <summary>
        /// Sets PersistSymbol to 3 and writes it, blocks the calling thread for one second, then
        /// sets WriteCnfgData and ForceDspData to 1 and writes each in that order. A failure
        /// partway leaves the earlier writes already sent.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
            try
            {
                PersistSymbol.Value = 3;
                WriteSymbol(channel, PersistSymbol);
                Thread.Sleep(1000);
                WriteCnfgData.Value = 1;
                WriteSymbol(channel, WriteCnfgData);
                ForceDspData.Value = 1;
                WriteSymbol(channel, ForceDspData);
            }
            catch (CommunicationException)
            {
                throw;
            }
            catch (CommunicationLostException)
            {
                throw;
            }
        }

        public void PersistItem(ICommunicationChannel channel)
        {
        }

        /// <summary>
        /// Resolves the symbol's name to the channel's target name, then reads using that name and
        /// passes the symbol object itself to the channel.
        /// </summary>
        private void ReadSymbol(ICommunicationChannel channel, Symbol symbol)
        {
            string targetName = channel.GetSymbolTargetName(symbol.Name);
            channel.Read(targetName, symbol);
        }

        /// <summary>
        /// Mirrors ReadSymbol: resolve the target name, then write the symbol under it.
        /// </summary>
        private void WriteSymbol(ICommunicationChannel channel, Symbol symbol)
        {
            string targetName = channel.GetSymbolTargetName(symbol.Name);
            channel.Write(targetName, symbol);
        }

        #region Item specific

        /// <summary>
        /// The overload is picked at compile time from the item's static type, so an item held as a
        /// base type will not bind to these overloads.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, JalraNiaConfigurationItem item)
        {
            ReadSymbol(channel, item.BitsFrame0);
        }

        /// <summary>
        /// Reads fourteen symbols in order: the input source, the two current diagnostic limits,
        /// then CurrentIntPValue0 through CurrentIntPValue10. If one read throws, the symbols
        /// before it already hold fresh values and the rest do not.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, AnalogIOItem item)
        {
            ReadSymbol(channel, item.InputSource);
            ReadSymbol(channel, item.CurrDiagMin);
            ReadSymbol(channel, item.CurrDiagMax);
            ReadSymbol(channel, item.CurrentIntPValue0);
            ReadSymbol(channel, item.CurrentIntPValue1);
            ReadSymbol(channel, item.CurrentIntPValue2);
            ReadSymbol(channel, item.CurrentIntPValue3);
            ReadSymbol(channel, item.CurrentIntPValue4);
            ReadSymbol(channel, item.CurrentIntPValue5);
            ReadSymbol(channel, item.CurrentIntPValue6);
            ReadSymbol(channel, item.CurrentIntPValue7);
            ReadSymbol(channel, item.CurrentIntPValue8);
            ReadSymbol(channel, item.CurrentIntPValue9);
            ReadSymbol(channel, item.CurrentIntPValue10);
        }

        public void ReadItem(ICommunicationChannel channel, PositionItem item)
        {
            ReadSymbol(channel, item.Offset1);
            ReadSymbol(channel, item.OperatingAngle);
            ReadSymbol(channel, item.PGain);
            ReadSymbol(channel, item.IGain);
            ReadSymbol(channel, item.DGain);
            ReadSymbol(channel, item.SpeedLimit);
            ReadSymbol(channel, item.TorqueLimit);
            ReadSymbol(channel, item.OverCurrentTh);
            ReadSymbol(channel, item.PosMin);
            ReadSymbol(channel, item.PosMax);
        }

        public void ReadItem(ICommunicationChannel channel, MechanicalStopItem item)
        {
        }

        public void ReadItem(ICommunicationChannel channel, JalraNiaOperationItem item)
        {
            ReadSymbol(channel, item.StMaMode);
            ReadSymbol(channel, item.DeviceWarnings);
            ReadSymbol(channel, item.DeviceErrors);
            ReadSymbol(channel, item.LabEngineMode);
            ReadSymbol(channel, item.Torque);
            ReadSymbol(channel, item.Voltage);
            ReadSymbol(channel, item.MeasCurrent);
            ReadSymbol(channel, item.TemperatureOfPCB);
            ReadSymbol(channel, item.TargetPosition);
            ReadSymbol(channel, item.SetPosition);
            ReadSymbol(channel, item.CcpPosition);
            
        }

        public void WriteItem(ICommunicationChannel channel, JalraNiaConfigurationItem item)
        {
            WriteSymbol(channel, item.BitsFrame0);
        }

        /// <summary>
        /// Writes the same fourteen symbols in the same order as the matching ReadItem.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, AnalogIOItem item)
        {
            WriteSymbol(channel, item.InputSource);
            WriteSymbol(channel, item.CurrDiagMin);
            WriteSymbol(channel, item.CurrDiagMax);
            WriteSymbol(channel, item.CurrentIntPValue0);
            WriteSymbol(channel, item.CurrentIntPValue1);
            WriteSymbol(channel, item.CurrentIntPValue2);
            WriteSymbol(channel, item.CurrentIntPValue3);
            WriteSymbol(channel, item.CurrentIntPValue4);
            WriteSymbol(channel, item.CurrentIntPValue5);
            WriteSymbol(channel, item.CurrentIntPValue6);
            WriteSymbol(channel, item.CurrentIntPValue7);
            WriteSymbol(channel, item.CurrentIntPValue8);
            WriteSymbol(channel, item.CurrentIntPValue9);
            WriteSymbol(channel, item.CurrentIntPValue10);
        }

        public void WriteItem(ICommunicationChannel channel, PositionItem item)
        {
            WriteSymbol(channel, item.Offset1);
            WriteSymbol(channel, item.OperatingAngle);
            // AutoFindDone is cleared to 0 and written between the angle and the gains on every
            // write. The PositionItem read does not fetch it back.
            item.AutoFindDone.Value = 0;
            WriteSymbol(channel, item.AutoFindDone);
            WriteSymbol(channel, item.PGain);
            WriteSymbol(channel, item.IGain);
            WriteSymbol(channel, item.DGain);
            WriteSymbol(channel, item.SpeedLimit);
            WriteSymbol(channel, item.TorqueLimit);
            WriteSymbol(channel, item.OverCurrentTh);
            WriteSymbol(channel, item.PosMin);
            WriteSymbol(channel, item.PosMax);
        }

        public void WriteItem(ICommunicationChannel channel, MechanicalStopItem item)
        {
        }
        /// <summary>
        /// Writes only the command symbols RunControl, StartStop and Autofind, plus CcpPosition. Of
        /// these, only CcpPosition is also read back by the matching ReadItem.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, JalraNiaOperationItem item)
        {
            WriteSymbol(channel, item.RunControl);
            WriteSymbol(channel, item.StartStop);
            WriteSymbol(channel, item.Autofind);
            WriteSymbol(channel, item.CcpPosition);
            
        }

        #endregion
    }
}
