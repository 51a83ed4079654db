/*
 * Fills a test-mode item and a tuning-measurement item with freshly built Symbol objects that name
 * device variables on channel 0. Each method overwrites every Symbol property it sets. Any Symbol
 * instance held elsewhere from before the call no longer matches what the item holds. The two
 * methods write to different item types, so their relative order does not matter. The channel is
 * read from a static field at call time, so a change to that field only reaches symbols built
 * after it.
 */
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    partial class DeviceSetup
    {
        /// <summary>
        /// Channel number given to every symbol built in this file. It is a mutable static, so
        /// reassigning it changes only symbols created afterwards, not those already stored on an
        /// item.
        /// </summary>
        private static int SDG1_CHANNEL_ID = 0;
        private static int BB3_CTRL_CHANNEL_ID = 1;
        private static int BB3_POS_CHANNEL_ID = 2;

        /// <summary>
        /// Builds nine symbols on channel 0, five typed byte and four typed int, each with Name and
        /// Title set to the same identifier string. None sets RepeatedlyRead, unlike the tuning
        /// symbols below, so polling for these follows whatever a new Symbol defaults to. Only
        /// TstMSolenoidIndex gets an explicit starting Value, 255. The other eight keep the Value a
        /// new Symbol starts with. A null operationItem throws NullReferenceException at the first
        /// assignment, before any symbol is stored.
        /// </summary>
        public static void setupTestModeSymbols(GallaVanTestModeItem operationItem)
        {
            // Symbols from channel #0 SDG1
            int channelId = SDG1_CHANNEL_ID;

            // TestModeEnable
            operationItem.TstMEnable = new Symbol<byte>()
            {
                Name = "TstMEnable",
                Title = "TstMEnable",
                ChannelID = channelId
            };

            // TstMModbEnable
            operationItem.TstMModbEnable = new Symbol<byte>()
            {
                Name = "TstMModbEnable",
                Title = "TstMModbEnable",
                ChannelID = channelId
            };

            // TstMSolenoidIndex
            operationItem.TstMSolenoidIndex = new Symbol<int>()
            {
                Value = 255,
                Name = "TstMSolenoidIndex",
                Title = "TstMSolenoidIndex",
                ChannelID = channelId
            };

            // TstMInjDur
            operationItem.TstMInjDur = new Symbol<int>()
            {
                Name = "TstMInjDur",
                Title = "TstMInjDur",
                ChannelID = channelId
            };

            // TstMSolActFreq
            operationItem.TstMSolActFreq = new Symbol<int>()
            {
                Name = "TstMSolActFreq",
                Title = "TstMSolActFreq",
                ChannelID = channelId
            };

            // TstMFuelConf
            operationItem.TstMFuelConf = new Symbol<byte>()
            {
                Name = "TstMFuelConf",
                Title = "TstMFuelConf",
                ChannelID = channelId
            };

            // TstMSkpFActive
            operationItem.TstMSkpFActive = new Symbol<byte>()
            {
                Name = "TstMSkpFActive",
                Title = "TstMSkpFActive",
                ChannelID = channelId
            };

            // TstMAlarm
            operationItem.TstMAlarm = new Symbol<byte>()
            {
                Name = "TstMAlarm",
                Title = "TstMAlarm",
                ChannelID = channelId
            };

            // TstM_TDCA1_Speed
            operationItem.TstM_TDCA1_Speed = new Symbol<int>()
            {
                Name = "TstM_TDCA1_Speed",
                Title = "TstM_TDCA1_Speed",
                ChannelID = channelId
            };




        }

        /// <summary>
        /// Builds fifteen symbols on channel 0, all with RepeatedlyRead = true and none with a
        /// starting Value. They are three leading float values, two int analog inputs, then five
        /// Data/Step pairs indexed 0 to 4, where each Data symbol is float and each Step symbol is
        /// int. Nothing loops over the index, so a sixth pair needs both a new property on the item
        /// type and a matching pair of initializers here. As above, Name and Title carry the same
        /// string, and a null item throws before anything is set.
        /// </summary>
        public static void setupTuneEpccMeasurementsSymbols(GallaVanTuneEpccMeasurementsItem operationItem)
        {
            // Symbols from channel #0 SDG1
            int channelId = SDG1_CHANNEL_ID;

            // Espd_Value
            operationItem.Espd_Value = new Symbol<float>()
            {
                Name = "Espd_Value",
                Title = "Espd_Value",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Rte_FuelInjDuration_ms
            operationItem.Rte_FuelInjDuration_ms = new Symbol<float>()
            {
                Name = "Rte_FuelInjDuration_ms",
                Title = "Rte_FuelInjDuration_ms",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Rte_FuelInjDurationB_ms
            operationItem.Rte_FuelInjDurationB_ms = new Symbol<float>()
            {
                Name = "Rte_FuelInjDurationB_ms",
                Title = "Rte_FuelInjDurationB_ms",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // InpAnalog_4_20_1
            operationItem.InpAnalog_4_20_1 = new Symbol<int>()
            {
                Name = "InpAnalog_4_20_1",
                Title = "InpAnalog_4_20_1",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // InpAnalog_4_20_2
            operationItem.InpAnalog_4_20_2 = new Symbol<int>()
            {
                Name = "InpAnalog_4_20_2",
                Title = "InpAnalog_4_20_2",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurData_C_0
            operationItem.Inp_FuelDurData_C_0 = new Symbol<float>()
            {
                Name = "Inp_FuelDurData_C_0",
                Title = "Inp_FuelDurData_C_0",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurStep_C_0
            operationItem.Inp_FuelDurStep_C_0 = new Symbol<int>()
            {
                Name = "Inp_FuelDurStep_C_0",
                Title = "Inp_FuelDurStep_C_0",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurData_C_1
            operationItem.Inp_FuelDurData_C_1 = new Symbol<float>()
            {
                Name = "Inp_FuelDurData_C_1",
                Title = "Inp_FuelDurData_C_1",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurStep_C_1
            operationItem.Inp_FuelDurStep_C_1 = new Symbol<int>()
            {
                Name = "Inp_FuelDurStep_C_1",
                Title = "Inp_FuelDurStep_C_1",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurData_C_2
            operationItem.Inp_FuelDurData_C_2 = new Symbol<float>()
            {
                Name = "Inp_FuelDurData_C_2",
                Title = "Inp_FuelDurData_C_2",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurStep_C_2
            operationItem.Inp_FuelDurStep_C_2 = new Symbol<int>()
            {
                Name = "Inp_FuelDurStep_C_2",
                Title = "Inp_FuelDurStep_C_2",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurData_C_3
            operationItem.Inp_FuelDurData_C_3 = new Symbol<float>()
            {
                Name = "Inp_FuelDurData_C_3",
                Title = "Inp_FuelDurData_C_3",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurStep_C_3
            operationItem.Inp_FuelDurStep_C_3 = new Symbol<int>()
            {
                Name = "Inp_FuelDurStep_C_3",
                Title = "Inp_FuelDurStep_C_3",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurData_C_4
            operationItem.Inp_FuelDurData_C_4 = new Symbol<float>()
            {
                Name = "Inp_FuelDurData_C_4",
                Title = "Inp_FuelDurData_C_4",
                ChannelID = channelId,
                RepeatedlyRead = true
            };

            // Inp_FuelDurStep_C_4
            operationItem.Inp_FuelDurStep_C_4 = new Symbol<int>()
            {
                Name = "Inp_FuelDurStep_C_4",
                Title = "Inp_FuelDurStep_C_4",
                ChannelID = channelId,
                RepeatedlyRead = true
            };





        }
    }
}
