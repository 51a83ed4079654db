/*
 * Fills two measurement items with newly created Symbol descriptors, one per property, each
 * carrying an identifier, a display title, a channel and a read flag. Both static methods follow
 * the same pattern. Each assignment builds a Symbol<T> whose type argument (int, float or byte)
 * fixes the value type, sets Name and Title to the same text, binds the symbol to SDG1_CHANNEL_ID
 * and sets RepeatedlyRead. The methods share no state apart from that channel constant, so they
 * can run in either order. Calling either method again replaces every symbol on its item with
 * fresh instances rather than updating the existing ones.
 */
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    partial class DeviceSetup
    {
        /// <summary>
        /// Sets up the process measurement symbols of the measurements item. They are defined by XCP
        /// variables and are read repeatedly on the SDG1 channel.
        /// </summary>
        public static void setupMeasurementsSymbols(GallaVanMeasurementsItem measurementsItem)
        {
            // set measurement items
            measurementsItem.Cam_NoOfTeeth = new Symbol<int>
            {
                Name = "Cam_NoOfTeeth",
                Title = "Cam_NoOfTeeth",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // The type argument must be compatible with the property's declared type, or the
            // assignment will not compile. Float is used here and for the other non-integer values
            // below, while counts and states use int or byte.
            measurementsItem.Rte_EngineLoad = new Symbol<float>
            {
                Name = "Rte_EngineLoad",
                Title = "Rte_EngineLoad",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // Name and Title repeat the property name exactly. Renaming a property therefore means
            // editing both strings, or the identifier and title will drift apart from the property
            // they belong to.
            measurementsItem.Esg_SpValueSlewed = new Symbol<float>
            {
                Name = "Esg_SpValueSlewed",
                Title = "Esg_SpValueSlewed",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This symbol is typed as int. Only the value type is fixed here; what each numeric
            // state means is not defined anywhere in this method.
            measurementsItem.EngM_EngineState = new Symbol<int>
            {
                Name = "EngM_EngineState",
                Title = "EngM_EngineState",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This is the first byte-typed symbol, so its value is limited to 0..255. A variable
            // wider than that would need int here and a matching property type.
            measurementsItem.InjD_FuelConfirm_ST = new Symbol<byte>
            {
                Name = "InjD_FuelConfirm_ST",
                Title = "InjD_FuelConfirm_ST",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // Like the other blocks, this builds a separate object; no symbol shares an instance
            // with another, so changing one block leaves the rest untouched.
            measurementsItem.Modb_SkpfEnable = new Symbol<int>
            {
                Name = "Modb_SkpfEnable",
                Title = "Modb_SkpfEnable",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.Rte_InjSkipMask = new Symbol<int>
            {
                Name = "Rte_InjSkipMask",
                Title = "Rte_InjSkipMask",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This symbol and SkpF_FuelInjDuration below are configured identically apart from
            // their names: both are float, on the same channel, and repeatedly read.
            measurementsItem.Rte_FuelInjDuration = new Symbol<float>
            {
                Name = "Rte_FuelInjDuration",
                Title = "Rte_FuelInjDuration",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.SkpF_FuelInjDuration = new Symbol<float>
            {
                Name = "SkpF_FuelInjDuration",
                Title = "SkpF_FuelInjDuration",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This symbol is typed as int rather than byte, unlike the neighbouring status values,
            // so it can hold values above 255.
            measurementsItem.SkpF_SkipFuelLevel = new Symbol<int>
            {
                Name = "SkpF_SkipFuelLevel",
                Title = "SkpF_SkipFuelLevel",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.HprB_BalanceActive_f = new Symbol<byte>
            {
                Name = "HprB_BalanceActive_f",
                Title = "HprB_BalanceActive_f",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // The _1 and _2 variants are independent symbols with distinct names. Adding a third
            // variant needs a new property on the item and another block like this one.
            measurementsItem.HprB_StartBalancingCmd_1 = new Symbol<byte>
            {
                Name = "HprB_StartBalancingCmd_1",
                Title = "HprB_StartBalancingCmd_1",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.HprB_StartBalancingCmd_2 = new Symbol<byte>
            {
                Name = "HprB_StartBalancingCmd_2",
                Title = "HprB_StartBalancingCmd_2",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // These status counterparts of the command symbols above use the same byte type and
            // channel, so the _1/_2 command and status values all have the same configuration.
            measurementsItem.HprB_StartBalancing_ST_1 = new Symbol<byte>
            {
                Name = "HprB_StartBalancing_ST_1",
                Title = "HprB_StartBalancing_ST_1",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.HprB_StartBalancing_ST_2 = new Symbol<byte>
            {
                Name = "HprB_StartBalancing_ST_2",
                Title = "HprB_StartBalancing_ST_2",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // The four KeyCmd symbols follow the _0_0, _0_1, _1_0 and _1_1 pattern. Each is a
            // standalone byte symbol; nothing here groups them into an array or checks that all
            // four exist.
            measurementsItem.HprB_KeyCmd_0_0 = new Symbol<byte>
            {
                Name = "HprB_KeyCmd_0_0",
                Title = "HprB_KeyCmd_0_0",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.HprB_KeyCmd_0_1 = new Symbol<byte>
            {
                Name = "HprB_KeyCmd_0_1",
                Title = "HprB_KeyCmd_0_1",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            measurementsItem.HprB_KeyCmd_1_0 = new Symbol<byte>
            {
                Name = "HprB_KeyCmd_1_0",
                Title = "HprB_KeyCmd_1_0",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };
            // Omitting any of these blocks would leave the matching property unassigned, since
            // this method is the only place shown that sets it.
            measurementsItem.HprB_KeyCmd_1_1 = new Symbol<byte>
            {
                Name = "HprB_KeyCmd_1_1",
                Title = "HprB_KeyCmd_1_1",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // The state value is read as a single byte, like the balancing flags above it.
            measurementsItem.HprB_state = new Symbol<byte>
            {
                Name = "HprB_state",
                Title = "HprB_state",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This status symbol has the same shape as the others; no range limits are set for it.
            measurementsItem.Hyperbalance2Status = new Symbol<byte>
            {
                Name = "Hyperbalance2Status",
                Title = "Hyperbalance2Status",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // Unlike every other symbol in both methods, this one sets MinValue and MaxValue,
            // bounding it to 0x00..0x01. How those bounds are enforced is up to Symbol<T>, not
            // this method.
            measurementsItem.HyperbalanceConfig = new Symbol<byte>
            {
                Name = "HyperbalanceConfig",
                Title = "HyperbalanceConfig",
                ChannelID = SDG1_CHANNEL_ID,
                MinValue = 0x00,
                MaxValue = 0x01,
                RepeatedlyRead = true
            };
        }

        /// <summary>
        /// Sets up the internal measurement symbols of the internal measurements item. They are defined by XCP
        /// variables and are read repeatedly on the SDG1 channel.
        /// </summary>
        public static void setupInternalMeasurementsSymbols(GallaVanInternalMeasurementsItem internalMeasurementsItem)
        {
            /*Set internal measurement items*/
            internalMeasurementsItem.SR_TInternal = new Symbol<int>
            {
                Name = "SR_TInternal",
                Title = "SR_TInternal",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // Every internal measurement is typed as int, in contrast to the mix of int, float and
            // byte used for the process measurements above.
            internalMeasurementsItem.SR_1V2 = new Symbol<int>
            {
                Name = "SR_1V2",
                Title = "SR_1V2",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_2V5Ref = new Symbol<int>
            {
                Name = "SR_2V5Ref",
                Title = "SR_2V5Ref",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // SR_2V5Ref and SR_2V6 are separate symbols whose names differ by a single character.
            // Keep each Name string matched to its own property when editing.
            internalMeasurementsItem.SR_2V6 = new Symbol<int>
            {
                Name = "SR_2V6",
                Title = "SR_2V6",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_3VA3 = new Symbol<int>
            {
                Name = "SR_3VA3",
                Title = "SR_3VA3",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_5VA = new Symbol<int>
            {
                Name = "SR_5VA",
                Title = "SR_5VA",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // SR_5VA and SR_5V are likewise distinct symbols, differing only by the trailing
            // letter of their names.
            internalMeasurementsItem.SR_5V = new Symbol<int>
            {
                Name = "SR_5V",
                Title = "SR_5V",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_6V = new Symbol<int>
            {
                Name = "SR_6V",
                Title = "SR_6V",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_12VD = new Symbol<int>
            {
                Name = "SR_12VD",
                Title = "SR_12VD",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // SR_2P24V and SR_24V below are two independent int symbols with the same channel and
            // read settings.
            internalMeasurementsItem.SR_2P24V = new Symbol<int>
            {
                Name = "SR_2P24V",
                Title = "SR_2P24V",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            internalMeasurementsItem.SR_24V = new Symbol<int>
            {
                Name = "SR_24V",
                Title = "SR_24V",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // The two Diag symbols differ only by the A/B letter in their names. Each needs its
            // own block so both properties are assigned.
            internalMeasurementsItem.SR_115VADiag = new Symbol<int>
            {
                Name = "SR_115VADiag",
                Title = "SR_115VADiag",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };

            // This is the last assignment in the method. Any property of the internal measurements
            // item not set above keeps whatever value it had before the call.
            internalMeasurementsItem.SR_115VBDiag = new Symbol<int>
            {
                Name = "SR_115VBDiag",
                Title = "SR_115VBDiag",
                ChannelID = SDG1_CHANNEL_ID,
                RepeatedlyRead = true
            };
        }
    }
}
