/*
 * Holds an ordered list of spark pulses, each with a Duration symbol and an Offset symbol, and
 * moves them between this object and a device as indexed array elements. InitFuncList registers
 * every symbol of every pulse. WriteItem sends each pulse's values to element i of two target
 * arrays, and ReadItem fills the pulses back from those same elements. A pulse's position in
 * Patterns is therefore its array index on the device.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    [KnownType(typeof(BitstreamItem))]
    public class BitstreamItem: Item
    {
        private int _id;
        private List<SparkPulseItem> _patterns;
        private double _defaultDuration;
        private double _xMax;
        private double _minOffset;
        private double _minDuration;

        #region Properties

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public List<SparkPulseItem> Patterns
        {
            get { return _patterns; }
            set { _patterns = value; }
        }

        [DataMember]
        public double DefaultDuration
        {
            get { return _defaultDuration; }
            set { _defaultDuration = value; }
        }

        [DataMember]
        public double XMax
        {
            get { return _xMax; }
            set { _xMax = value; }
        }

        [DataMember]
        public double MinOffset
        {
            get { return _minOffset; }
            set { _minOffset = value; }
        }

        [DataMember]
        public double MinDuration
        {
            get { return _minDuration; }
            set { _minDuration = value; }
        }
        #endregion

        public BitstreamItem()
        {
            Name = "BitstreamItem";
        }

        /// <summary>
        /// Flattens every pulse's symbols into SymbolFuncList after the base entries. A null
        /// Patterns leaves only what base.InitFuncList added. In C#, foreach gives each iteration a
        /// fresh symbol variable, so each lambda returns its own symbol rather than the last one.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();

            // Initialize the symbols
            if (Patterns != null)
            {
                foreach (var item in Patterns)
                    foreach (Symbol symbol in item)
                        SymbolFuncList.Add(() => symbol);
            }
        }

        /// <summary>
        /// The counter is the list position. With a duration target named D, the third pulse is
        /// written to D[2], with its value sent as text through ToString. Patterns must be non-null
        /// here. The duration is written before the offset for each pulse.
        /// </summary>
        public override void WriteItem(ICommunicationChannel channel)
        {
            int counter = 0;
            foreach (var pattern in _patterns)
            {
                string durationChannelName = channel.GetSymbolTargetName(pattern.Duration.Name);
                string offsetChannelName = channel.GetSymbolTargetName(pattern.Offset.Name);
                channel.Write(durationChannelName + "[" + counter + "]", pattern.Duration.Value.ToString());
                channel.Write(offsetChannelName + "[" + counter + "]", pattern.Offset.Value.ToString());
                counter++;
            }
        }

        /// <summary>
        /// Reads element [counter] of the same arrays WriteItem writes, offset first and then
        /// duration. Each reply goes through int.Parse, which throws on text that is not a plain
        /// integer, such as "1.5". When that happens, the earlier pulses have already been updated
        /// and the later ones keep their old values.
        /// </summary>
        public override void ReadItem(ICommunicationChannel channel)
        {
            int counter = 0;
            foreach (var pattern in _patterns)
            {
                string durationChannelName = channel.GetSymbolTargetName(pattern.Duration.Name);
                string offsetChannelName = channel.GetSymbolTargetName(pattern.Offset.Name);
                pattern.Offset.Value = int.Parse(channel.Read(offsetChannelName + "[" + counter + "]", false));
                pattern.Duration.Value = int.Parse(channel.Read(durationChannelName + "[" + counter + "]", false));
                counter++;
            }
        }
    }
}
