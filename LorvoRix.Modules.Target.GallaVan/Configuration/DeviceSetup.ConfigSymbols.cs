/*
 * Fills a GallaVanConfigurationItem with newly built Symbol objects, one per configuration
 * property, 229 in all, inside the static method setupConfigSymbols of the partial DeviceSetup
 * class. Each Symbol gets a Name, a Title and the same channel id. Most also get a MinValue, a
 * MaxValue and UseMinMaxLimit = true, so the item ends up holding a bounded descriptor for every
 * setting. The method only builds descriptors: apart from one symbol it sets no Value, and it
 * never reads what the item already holds. Control is one straight run of assignments with no
 * branches, and no line reads a property another line writes, so the order of the lines has no
 * effect on the result.
 */
using System;
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    partial class DeviceSetup
    {
            /// <summary>
            /// Builds every descriptor anew on each call. A second call replaces each property's
            /// Symbol with a new object, so any Value held by the earlier objects can no longer be
            /// reached through this item, though references kept elsewhere still see those old
            /// objects. The method is static and reads nothing from a DeviceSetup instance besides
            /// SDG1_CHANNEL_ID, so it needs no instance and keeps no state between calls. If
            /// configurationItem is a null reference, the first assignment throws before any
            /// property is set.
            /// </summary>
            public static void setupConfigSymbols(GallaVanConfigurationItem configurationItem)
        {
            // The channel id is read once into this local and copied into every Symbol below, so
            // all 229 descriptors share one ChannelID. Pointing the whole set at another channel
            // needs only this line changed. Giving a single symbol a channel of its own means
            // replacing channelId on that symbol's line alone.
            Int32 channelId = SDG1_CHANNEL_ID;

            // On every line, Name is the same string as the property it is assigned to, so
            // renaming a property leaves its Name string unchanged unless both are edited. Flags
            // like this one use bounds 0 and 1 with the limit switched on, so only the two values
            // 0 and 1 lie inside the declared range. The same pattern returns for EspdSpVia420,
            // Disable420, ShtdnOn420, MapFuelDur, ShtdnOnInjFault, EsgDisable, DroopEnable,
            // MapEngLoad, both parity symbols and MapFuelDurB.
            configurationItem.EndOfAdmEnable = new Symbol<Int32> { Name = "EndOfAdmEnable", Title = "EndOfAdmEnable", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // FunctionMode declares the range 0 to 3 but, unlike its neighbours, does not set
            // UseMinMaxLimit. The flag therefore keeps whatever default Symbol gives it, and
            // whether these four allowed values, 0 through 3, are enforced depends on that default
            // rather than on this line.
            configurationItem.FunctionMode = new Symbol<Int32> { Name = "FunctionMode", Title = "FunctionMode", ChannelID = channelId, MinValue = 0, MaxValue = 3 };
            // EngineType is an Int32 symbol whose bounds are 0 and 255. That gives 256 accepted
            // whole numbers, the same count a Byte holds, although the type here is Int32, unlike
            // the three Byte symbols further down.
            configurationItem.EngineType = new Symbol<Int32> { Name = "EngineType", Title = "EngineType", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // The two start symbols share identical bounds, 0 through 3600 inclusive, so 3600 lies
            // inside the range and 3601 lies outside it. Each is bounded on its own, and no line
            // here relates the value of one to the other.
            configurationItem.InjStartBTdc = new Symbol<Int32> { Name = "InjStartBTdc", Title = "InjStartBTdc", ChannelID = channelId, MinValue = 0, MaxValue = 3600, UseMinMaxLimit = true };
            configurationItem.InjStartBBTdc = new Symbol<Int32> { Name = "InjStartBBTdc", Title = "InjStartBBTdc", ChannelID = channelId, MinValue = 0, MaxValue = 3600, UseMinMaxLimit = true };
            // CrankInjDur is the first Single symbol. The literals 0 and 100 act as bounds for a
            // floating value, so a fractional value such as 42.5 lies inside the range. The same
            // Single 0..100 shape recurs for FuelActMax, FuelActMin, Droop, the EngLoadData list
            // and the eight limit levels.
            configurationItem.CrankInjDur = new Symbol<Single> { Name = "CrankInjDur", Title = "CrankInjDur", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // The Max and Min pair get the same 0..2000 range and are bounded independently. For
            // example, EspdSpMin = 1500 with EspdSpMax = 500 lies inside both declared ranges,
            // because no line here compares one against the other. SpMax and SpMin below follow
            // the same arrangement.
            configurationItem.EspdSpMax = new Symbol<Int32> { Name = "EspdSpMax", Title = "EspdSpMax", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.EspdSpMin = new Symbol<Int32> { Name = "EspdSpMin", Title = "EspdSpMin", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.EspdSpVia420 = new Symbol<Int32> { Name = "EspdSpVia420", Title = "EspdSpVia420", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // InjDurMax and InjDurMin do not share bounds: the maximum may go up to 100000, while
            // the minimum stops at 65000. So 80000 is in range for InjDurMax but above the limit
            // for InjDurMin. InjDurMaxB and InjDurMinB further down repeat exactly these two
            // figures.
            configurationItem.InjDurMax = new Symbol<Int32> { Name = "InjDurMax", Title = "InjDurMax", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.InjDurMin = new Symbol<Int32> { Name = "InjDurMin", Title = "InjDurMin", ChannelID = channelId, MinValue = 0, MaxValue = 65000, UseMinMaxLimit = true };
            // Disable420 is the only symbol that also sets Value, starting at 1, the top of its
            // 0..1 range. Every other symbol leaves Value at whatever Symbol itself provides, so
            // their starting contents do not come from this method.
            configurationItem.Disable420 = new Symbol<Int32> { Name = "Disable420", Title = "Disable420", Value = 1, ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.ShtdnOn420 = new Symbol<Int32> { Name = "ShtdnOn420", Title = "ShtdnOn420", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // ValveType and ValveTypeB both allow 0 to 4, five whole numbers inclusive. The B
            // suffix makes a separate symbol with its own Name, not a link to the first, so each
            // one keeps and checks its own value.
            configurationItem.ValveType = new Symbol<Int32> { Name = "ValveType", Title = "ValveType", ChannelID = channelId, MinValue = 0, MaxValue = 4, UseMinMaxLimit = true };
            configurationItem.ValveTypeB = new Symbol<Int32> { Name = "ValveTypeB", Title = "ValveTypeB", ChannelID = channelId, MinValue = 0, MaxValue = 4, UseMinMaxLimit = true };
            configurationItem.MapFuelDur = new Symbol<Int32> { Name = "MapFuelDur", Title = "MapFuelDur", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // BoostCtrlCmd is created with only Name, Title and ChannelID. No MinValue, MaxValue
            // or UseMinMaxLimit appear, so its bounds and limit flag all come from Symbol's
            // defaults rather than from this line; it is the only symbol built without any bounds.
            configurationItem.BoostCtrlCmd = new Symbol<Int32> { Name = "BoostCtrlCmd", Title = "BoostCtrlCmd", ChannelID = channelId };
            // BoostDuration and PullInTime share the range 0..4000, so 4000 is the highest value
            // inside range and 4001 is not. The four current symbols between them each allow
            // 0..30000 and are bounded separately: a MinHoldCurrent of 20000 with a MaxHoldCurrent
            // of 10000 still lies inside both ranges.
            configurationItem.BoostDuration = new Symbol<Int32> { Name = "BoostDuration", Title = "BoostDuration", ChannelID = channelId, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            configurationItem.MinPullInCurrent = new Symbol<Int32> { Name = "MinPullInCurrent", Title = "MinPullInCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MinHoldCurrent = new Symbol<Int32> { Name = "MinHoldCurrent", Title = "MinHoldCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MaxPullInCurrent = new Symbol<Int32> { Name = "MaxPullInCurrent", Title = "MaxPullInCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MaxHoldCurrent = new Symbol<Int32> { Name = "MaxHoldCurrent", Title = "MaxHoldCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.PullInTime = new Symbol<Int32> { Name = "PullInTime", Title = "PullInTime", ChannelID = channelId, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            // ShtdnOnInjFault is another 0..1 flag. It is unrelated in this code to the current
            // and timing symbols above it; the lines only sit next to each other.
            configurationItem.ShtdnOnInjFault = new Symbol<Int32> { Name = "ShtdnOnInjFault", Title = "ShtdnOnInjFault", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // DeltaTeeth admits eleven whole numbers, 0 through 10 inclusive. It is one of the
            // narrower Int32 ranges in the method, alongside ValveType and FunctionMode.
            configurationItem.DeltaTeeth = new Symbol<Int32> { Name = "DeltaTeeth", Title = "DeltaTeeth", ChannelID = channelId, MinValue = 0, MaxValue = 10, UseMinMaxLimit = true };
            // The five entry and exit speed symbols are Single, each bounded 0..2000 on its own,
            // so fractional values such as 850.5 are in range. StallEntrySpeed, further down, uses
            // 0..4000 instead, twice this span, even though it sits in the same naming family.
            configurationItem.RunEntrySpeed = new Symbol<Single> { Name = "RunEntrySpeed", Title = "RunEntrySpeed", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.OverrunEntrySpeed = new Symbol<Single> { Name = "OverrunEntrySpeed", Title = "OverrunEntrySpeed", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.StopEntrySpeed = new Symbol<Single> { Name = "StopEntrySpeed", Title = "StopEntrySpeed", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.OverrunExitSpeed = new Symbol<Single> { Name = "OverrunExitSpeed", Title = "OverrunExitSpeed", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.InitEntrySpeed = new Symbol<Single> { Name = "InitEntrySpeed", Title = "InitEntrySpeed", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            // EsgDisable is an Int32 flag over 0..1, built the same way as the other 0/1 flags.
            configurationItem.EsgDisable = new Symbol<Int32> { Name = "EsgDisable", Title = "EsgDisable", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // FuelActMax and FuelActMin are Single over 0..100, each bounded alone, so a pair
            // where the Min exceeds the Max still lies inside both ranges.
            configurationItem.FuelActMax = new Symbol<Single> { Name = "FuelActMax", Title = "FuelActMax", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.FuelActMin = new Symbol<Single> { Name = "FuelActMin", Title = "FuelActMin", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // Both slew rates are Single over 0..1000, the same bounds SpSlewDecRate and
            // SpSlewIncRate use below. Decrease and increase rates are separate symbols, so one
            // can be 0 while the other is 1000.
            configurationItem.FuelSlewDecRate = new Symbol<Single> { Name = "FuelSlewDecRate", Title = "FuelSlewDecRate", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            configurationItem.FuelSlewIncRate = new Symbol<Single> { Name = "FuelSlewIncRate", Title = "FuelSlewIncRate", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            // The three gains are Single with bounds 0 and 1, so 0.25 is in range while any gain
            // above 1.0, such as 1.5, is outside it. The Droop copies below keep exactly these
            // bounds, so each of the six gains is limited to the unit interval.
            configurationItem.PidKd = new Symbol<Single> { Name = "PidKd", Title = "PidKd", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.PidKi = new Symbol<Single> { Name = "PidKi", Title = "PidKi", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.PidKp = new Symbol<Single> { Name = "PidKp", Title = "PidKp", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // SpMax and SpMin repeat the 0..2000 Single range of the entry speeds, each bounded
            // independently of the other.
            configurationItem.SpMax = new Symbol<Single> { Name = "SpMax", Title = "SpMax", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            configurationItem.SpMin = new Symbol<Single> { Name = "SpMin", Title = "SpMin", ChannelID = channelId, MinValue = 0, MaxValue = 2000, UseMinMaxLimit = true };
            // SpSlewDecRate and SpSlewIncRate mirror the FuelSlew pair above: Single, 0..1000, one
            // symbol per direction.
            configurationItem.SpSlewDecRate = new Symbol<Single> { Name = "SpSlewDecRate", Title = "SpSlewDecRate", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            configurationItem.SpSlewIncRate = new Symbol<Single> { Name = "SpSlewIncRate", Title = "SpSlewIncRate", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            // Droop is a Single over 0..100, while DroopEnable on the next line is an Int32 0/1
            // flag. The value and its switch are separate symbols with different types and are set
            // independently.
            configurationItem.Droop = new Symbol<Single> { Name = "Droop", Title = "Droop", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.DroopEnable = new Symbol<Int32> { Name = "DroopEnable", Title = "DroopEnable", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // The Droop gain copies take the same 0..1 Single bounds as PidKd, PidKi and PidKp.
            // Changing a limit on one set leaves the other set as it is unless both groups of
            // lines are edited.
            configurationItem.PidKdDroop = new Symbol<Single> { Name = "PidKdDroop", Title = "PidKdDroop", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.PidKiDroop = new Symbol<Single> { Name = "PidKiDroop", Title = "PidKiDroop", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.PidKpDroop = new Symbol<Single> { Name = "PidKpDroop", Title = "PidKpDroop", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // MapEngLoad is a 0/1 flag. EngLoadMin and EngLoadMax are Int32 over 0..100, so they
            // accept only whole numbers, whereas the EngLoadData list below uses Single over the
            // same span and accepts fractions such as 37.5.
            configurationItem.MapEngLoad = new Symbol<Int32> { Name = "MapEngLoad", Title = "MapEngLoad", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.EngLoadMin = new Symbol<Int32> { Name = "EngLoadMin", Title = "EngLoadMin", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.EngLoadMax = new Symbol<Int32> { Name = "EngLoadMax", Title = "EngLoadMax", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // AstkActivationTime takes 0..65000, the same upper bound as InjDurMin. The four Astk
            // current symbols that follow mirror the 0..30000 bounds of the unprefixed current
            // symbols, and AstkInjDurCmd is an Int32 over 0..100.
            configurationItem.AstkActivationTime = new Symbol<Int32> { Name = "AstkActivationTime", Title = "AstkActivationTime", ChannelID = channelId, MinValue = 0, MaxValue = 65000, UseMinMaxLimit = true };
            configurationItem.AstkMinPullInCurrent = new Symbol<Int32> { Name = "AstkMinPullInCurrent", Title = "AstkMinPullInCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.AstkMinHoldCurrent = new Symbol<Int32> { Name = "AstkMinHoldCurrent", Title = "AstkMinHoldCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.AstkMaxPullInCurrent = new Symbol<Int32> { Name = "AstkMaxPullInCurrent", Title = "AstkMaxPullInCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.AstkMaxHoldCurrent = new Symbol<Int32> { Name = "AstkMaxHoldCurrent", Title = "AstkMaxHoldCurrent", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            // AstkInjDurCmd closes the Astk group. Its 0..100 bounds are whole numbers only,
            // unlike CrankInjDur, which is a Single over the same span.
            configurationItem.AstkInjDurCmd = new Symbol<Int32> { Name = "AstkInjDurCmd", Title = "AstkInjDurCmd", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // The baud symbols accept any whole number from 0 to 115200, so a value in between,
            // such as 50000, lies within range just as 9600 does; nothing here limits them to a
            // list of rates. Node ids allow 0..255 and parity allows 0 or 1.
            configurationItem.ModbCh1Baud = new Symbol<Int32> { Name = "ModbCh1Baud", Title = "ModbCh1Baud", ChannelID = channelId, MinValue = 0, MaxValue = 115200, UseMinMaxLimit = true };
            configurationItem.ModbCh1Parity = new Symbol<Int32> { Name = "ModbCh1Parity", Title = "ModbCh1Parity", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.ModbCh1NodeId = new Symbol<Int32> { Name = "ModbCh1NodeId", Title = "ModbCh1NodeId", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // Channel 2 mirrors channel 1 line for line, with the same three bounds. The only
            // difference is that its node id symbol is named ModbCh2NodeId1 rather than
            // ModbCh2NodeId, and that name is used exactly as written in both Name and Title.
            configurationItem.ModbCh2Baud = new Symbol<Int32> { Name = "ModbCh2Baud", Title = "ModbCh2Baud", ChannelID = channelId, MinValue = 0, MaxValue = 115200, UseMinMaxLimit = true };
            configurationItem.ModbCh2Parity = new Symbol<Int32> { Name = "ModbCh2Parity", Title = "ModbCh2Parity", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            configurationItem.ModbCh2NodeId1 = new Symbol<Int32> { Name = "ModbCh2NodeId1", Title = "ModbCh2NodeId1", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // BoostDurationB through MapFuelDurB copy the bounds of their unsuffixed counterparts
            // one for one: 4000, then 30000 four times, then 4000, 100000, 65000 and 1. Editing a
            // limit on one side leaves the other unchanged unless both lines are edited.
            configurationItem.BoostDurationB = new Symbol<Int32> { Name = "BoostDurationB", Title = "BoostDurationB", ChannelID = channelId, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            configurationItem.MinPullInCurrentB = new Symbol<Int32> { Name = "MinPullInCurrentB", Title = "MinPullInCurrentB", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MinHoldCurrentB = new Symbol<Int32> { Name = "MinHoldCurrentB", Title = "MinHoldCurrentB", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MaxPullInCurrentB = new Symbol<Int32> { Name = "MaxPullInCurrentB", Title = "MaxPullInCurrentB", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.MaxHoldCurrentB = new Symbol<Int32> { Name = "MaxHoldCurrentB", Title = "MaxHoldCurrentB", ChannelID = channelId, MinValue = 0, MaxValue = 30000, UseMinMaxLimit = true };
            configurationItem.PullInTimeB = new Symbol<Int32> { Name = "PullInTimeB", Title = "PullInTimeB", ChannelID = channelId, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            configurationItem.InjDurMaxB = new Symbol<Int32> { Name = "InjDurMaxB", Title = "InjDurMaxB", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.InjDurMinB = new Symbol<Int32> { Name = "InjDurMinB", Title = "InjDurMinB", ChannelID = channelId, MinValue = 0, MaxValue = 65000, UseMinMaxLimit = true };
            configurationItem.MapFuelDurB = new Symbol<Int32> { Name = "MapFuelDurB", Title = "MapFuelDurB", ChannelID = channelId, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // EngLoadVia420, StOverride and AntiStickEnabled are Symbol<Byte> with bounds 0 and
            // 255, which cover every value a Byte can hold, so for these three the enabled limit
            // admits every byte. EngLoadVia420 is a Byte here, while its sibling EspdSpVia420 is
            // an Int32 limited to 0..1.
            configurationItem.EngLoadVia420 = new Symbol<Byte> { Name = "EngLoadVia420", Title = "EngLoadVia420", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // StOverride is the only symbol whose Title differs from its Name. On every other line
            // the two strings are identical, so wherever Title is shown, those symbols display
            // their property name, while this one displays the separate text.
            configurationItem.StOverride = new Symbol<Byte> { Name = "StOverride", Title = "Override Timing", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // InjectionTiming and InjectionTimingB both take 0 through 7199 inclusive, which is
            // 7200 distinct whole numbers. So 7199 is the largest value inside range and 7200
            // falls outside it; the two symbols share the bound but are checked separately.
            configurationItem.InjectionTiming = new Symbol<Int32> { Name = "InjectionTiming", Title = "InjectionTiming", ChannelID = channelId, MinValue = 0, MaxValue = 7199, UseMinMaxLimit = true };
            configurationItem.InjectionTimingB = new Symbol<Int32> { Name = "InjectionTimingB", Title = "InjectionTimingB", ChannelID = channelId, MinValue = 0, MaxValue = 7199, UseMinMaxLimit = true };
            // StallEntrySpeed is a Single over 0..4000, double the 0..2000 span the other entry
            // speeds use, so a value such as 3000 fits here but would be out of range for
            // RunEntrySpeed.
            configurationItem.StallEntrySpeed = new Symbol<Single> { Name = "StallEntrySpeed", Title = "StallEntrySpeed", ChannelID = channelId, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            // AntiStickEnabled is a Byte over the full 0..255 range rather than a 0..1 flag like
            // most switches here, so any byte value lies within its bounds.
            configurationItem.AntiStickEnabled = new Symbol<Byte> { Name = "AntiStickEnabled", Title = "AntiStickEnabled", ChannelID = channelId, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // FuelDurStep0..4 and FuelDurData0..4 form two five-entry lists with matching index
            // suffixes. The steps are Int32 over 0..20000, and the data entries are Single over
            // 0..100000. Each entry is its own property rather than an array element, so adding a
            // sixth entry needs a new property on the item and a new line here.
            configurationItem.FuelDurStep0 = new Symbol<Int32> { Name = "FuelDurStep0", Title = "FuelDurStep0", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.FuelDurStep1 = new Symbol<Int32> { Name = "FuelDurStep1", Title = "FuelDurStep1", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            // Every step is bounded alone, and no line checks that the steps rise. A sequence such
            // as 500, 300, 900 lies inside range just as 100, 200, 300 does.
            configurationItem.FuelDurStep2 = new Symbol<Int32> { Name = "FuelDurStep2", Title = "FuelDurStep2", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.FuelDurStep3 = new Symbol<Int32> { Name = "FuelDurStep3", Title = "FuelDurStep3", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.FuelDurStep4 = new Symbol<Int32> { Name = "FuelDurStep4", Title = "FuelDurStep4", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            // The data entries allow fractional values up to 100000, the same ceiling as
            // InjDurMax. Entry n is paired with FuelDurStep n only by its shared suffix; nothing
            // in this code links the two.
            configurationItem.FuelDurData0 = new Symbol<Single> { Name = "FuelDurData0", Title = "FuelDurData0", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.FuelDurData1 = new Symbol<Single> { Name = "FuelDurData1", Title = "FuelDurData1", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.FuelDurData2 = new Symbol<Single> { Name = "FuelDurData2", Title = "FuelDurData2", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.FuelDurData3 = new Symbol<Single> { Name = "FuelDurData3", Title = "FuelDurData3", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            configurationItem.FuelDurData4 = new Symbol<Single> { Name = "FuelDurData4", Title = "FuelDurData4", ChannelID = channelId, MinValue = 0, MaxValue = 100000, UseMinMaxLimit = true };
            // EngLoadData0..4 are assigned before EngLoadStep0..4, the reverse of the FuelDur pair
            // above. Since no line reads another, that order changes nothing. The data entries are
            // Single over 0..100.
            configurationItem.EngLoadData0 = new Symbol<Single> { Name = "EngLoadData0", Title = "EngLoadData0", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.EngLoadData1 = new Symbol<Single> { Name = "EngLoadData1", Title = "EngLoadData1", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.EngLoadData2 = new Symbol<Single> { Name = "EngLoadData2", Title = "EngLoadData2", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.EngLoadData3 = new Symbol<Single> { Name = "EngLoadData3", Title = "EngLoadData3", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.EngLoadData4 = new Symbol<Single> { Name = "EngLoadData4", Title = "EngLoadData4", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // The EngLoadStep entries use the same Int32 0..20000 bounds as the FuelDurStep
            // entries. Like them, they are five separate properties, each bounded on its own.
            configurationItem.EngLoadStep0 = new Symbol<Int32> { Name = "EngLoadStep0", Title = "EngLoadStep0", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.EngLoadStep1 = new Symbol<Int32> { Name = "EngLoadStep1", Title = "EngLoadStep1", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.EngLoadStep2 = new Symbol<Int32> { Name = "EngLoadStep2", Title = "EngLoadStep2", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.EngLoadStep3 = new Symbol<Int32> { Name = "EngLoadStep3", Title = "EngLoadStep3", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            configurationItem.EngLoadStep4 = new Symbol<Int32> { Name = "EngLoadStep4", Title = "EngLoadStep4", ChannelID = channelId, MinValue = 0, MaxValue = 20000, UseMinMaxLimit = true };
            // Twenty Bias symbols, Bias0 to Bias19, each an Int32 over 0..1500. That count of
            // twenty matches the 0..19 suffix span used by each CylSkipOrder list and by
            // CylFireOrder below.
            configurationItem.Bias0 = new Symbol<Int32> { Name = "Bias0", Title = "Bias0", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias1 = new Symbol<Int32> { Name = "Bias1", Title = "Bias1", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias2 = new Symbol<Int32> { Name = "Bias2", Title = "Bias2", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias3 = new Symbol<Int32> { Name = "Bias3", Title = "Bias3", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias4 = new Symbol<Int32> { Name = "Bias4", Title = "Bias4", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias5 = new Symbol<Int32> { Name = "Bias5", Title = "Bias5", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias6 = new Symbol<Int32> { Name = "Bias6", Title = "Bias6", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias7 = new Symbol<Int32> { Name = "Bias7", Title = "Bias7", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias8 = new Symbol<Int32> { Name = "Bias8", Title = "Bias8", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias9 = new Symbol<Int32> { Name = "Bias9", Title = "Bias9", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            // Bias10 onward keeps the same bounds. Slots are independent, so 1500 in one slot next
            // to 0 in the next lies within range.
            configurationItem.Bias10 = new Symbol<Int32> { Name = "Bias10", Title = "Bias10", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias11 = new Symbol<Int32> { Name = "Bias11", Title = "Bias11", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias12 = new Symbol<Int32> { Name = "Bias12", Title = "Bias12", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias13 = new Symbol<Int32> { Name = "Bias13", Title = "Bias13", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias14 = new Symbol<Int32> { Name = "Bias14", Title = "Bias14", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias15 = new Symbol<Int32> { Name = "Bias15", Title = "Bias15", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias16 = new Symbol<Int32> { Name = "Bias16", Title = "Bias16", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias17 = new Symbol<Int32> { Name = "Bias17", Title = "Bias17", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias18 = new Symbol<Int32> { Name = "Bias18", Title = "Bias18", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            configurationItem.Bias19 = new Symbol<Int32> { Name = "Bias19", Title = "Bias19", ChannelID = channelId, MinValue = 0, MaxValue = 1500, UseMinMaxLimit = true };
            // The limit levels are numbered 1 to 4, not 0 to 3 like the indexed lists.
            // ActiveLimitLvl1..4 are Single over 0..100, so a value such as 62.5 is in range.
            configurationItem.ActiveLimitLvl1 = new Symbol<Single> { Name = "ActiveLimitLvl1", Title = "ActiveLimitLvl1", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.ActiveLimitLvl2 = new Symbol<Single> { Name = "ActiveLimitLvl2", Title = "ActiveLimitLvl2", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.ActiveLimitLvl3 = new Symbol<Single> { Name = "ActiveLimitLvl3", Title = "ActiveLimitLvl3", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.ActiveLimitLvl4 = new Symbol<Single> { Name = "ActiveLimitLvl4", Title = "ActiveLimitLvl4", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // PassiveLimitLvl1..4 repeat the Active set's numbering and Single 0..100 bounds. An
            // active and a passive value for the same level are separate symbols with nothing
            // tying them together.
            configurationItem.PassiveLimitLvl1 = new Symbol<Single> { Name = "PassiveLimitLvl1", Title = "PassiveLimitLvl1", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.PassiveLimitLvl2 = new Symbol<Single> { Name = "PassiveLimitLvl2", Title = "PassiveLimitLvl2", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.PassiveLimitLvl3 = new Symbol<Single> { Name = "PassiveLimitLvl3", Title = "PassiveLimitLvl3", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            configurationItem.PassiveLimitLvl4 = new Symbol<Single> { Name = "PassiveLimitLvl4", Title = "PassiveLimitLvl4", ChannelID = channelId, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };
            // SkipSylShiftCycleLvl1..4 are Int32 over 0..1000, numbered 1 to 4 like the limit
            // levels and like the four CylSkipOrder lists that follow. The spelling Syl is part of
            // each Name string as written.
            configurationItem.SkipSylShiftCycleLvl1 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl1", Title = "SkipSylShiftCycleLvl1", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            configurationItem.SkipSylShiftCycleLvl2 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl2", Title = "SkipSylShiftCycleLvl2", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            configurationItem.SkipSylShiftCycleLvl3 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl3", Title = "SkipSylShiftCycleLvl3", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            configurationItem.SkipSylShiftCycleLvl4 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl4", Title = "SkipSylShiftCycleLvl4", ChannelID = channelId, MinValue = 0, MaxValue = 1000, UseMinMaxLimit = true };
            // Each of the four levels owns twenty slots, suffix _0 to _19, which makes eighty
            // CylSkipOrder symbols in all. Every slot is an Int32 over 0..20, so a slot accepts 21
            // distinct values, one more than the number of slots in its list.
            configurationItem.CylSkipOrderLvl1_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_0", Title = "CylSkipOrderLvl1_0", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_1", Title = "CylSkipOrderLvl1_1", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_2", Title = "CylSkipOrderLvl1_2", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_3", Title = "CylSkipOrderLvl1_3", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_4", Title = "CylSkipOrderLvl1_4", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_5", Title = "CylSkipOrderLvl1_5", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_6", Title = "CylSkipOrderLvl1_6", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_7", Title = "CylSkipOrderLvl1_7", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_8", Title = "CylSkipOrderLvl1_8", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_9", Title = "CylSkipOrderLvl1_9", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // Level 1 continues with slots 10 to 19 under the same 0..20 bounds. Each slot is
            // checked only against those bounds, never against the other slots.
            configurationItem.CylSkipOrderLvl1_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_10", Title = "CylSkipOrderLvl1_10", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_11", Title = "CylSkipOrderLvl1_11", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_12", Title = "CylSkipOrderLvl1_12", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_13", Title = "CylSkipOrderLvl1_13", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_14", Title = "CylSkipOrderLvl1_14", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_15", Title = "CylSkipOrderLvl1_15", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_16", Title = "CylSkipOrderLvl1_16", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_17", Title = "CylSkipOrderLvl1_17", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_18", Title = "CylSkipOrderLvl1_18", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl1_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_19", Title = "CylSkipOrderLvl1_19", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // Level 2's list repeats the shape of level 1 exactly: the same twenty suffixes and
            // the same 0..20 bounds, differing only in the Lvl2 part of each Name.
            configurationItem.CylSkipOrderLvl2_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_0", Title = "CylSkipOrderLvl2_0", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_1", Title = "CylSkipOrderLvl2_1", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_2", Title = "CylSkipOrderLvl2_2", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_3", Title = "CylSkipOrderLvl2_3", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_4", Title = "CylSkipOrderLvl2_4", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_5", Title = "CylSkipOrderLvl2_5", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_6", Title = "CylSkipOrderLvl2_6", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_7", Title = "CylSkipOrderLvl2_7", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_8", Title = "CylSkipOrderLvl2_8", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_9", Title = "CylSkipOrderLvl2_9", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_10", Title = "CylSkipOrderLvl2_10", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_11", Title = "CylSkipOrderLvl2_11", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_12", Title = "CylSkipOrderLvl2_12", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_13", Title = "CylSkipOrderLvl2_13", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_14", Title = "CylSkipOrderLvl2_14", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_15", Title = "CylSkipOrderLvl2_15", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_16", Title = "CylSkipOrderLvl2_16", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_17", Title = "CylSkipOrderLvl2_17", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_18", Title = "CylSkipOrderLvl2_18", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl2_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_19", Title = "CylSkipOrderLvl2_19", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // Level 3 repeats the same twenty-slot shape. A Name such as CylSkipOrderLvl3_12
            // encodes level 3 and slot 12 in the string itself.
            configurationItem.CylSkipOrderLvl3_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_0", Title = "CylSkipOrderLvl3_0", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_1", Title = "CylSkipOrderLvl3_1", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_2", Title = "CylSkipOrderLvl3_2", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_3", Title = "CylSkipOrderLvl3_3", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_4", Title = "CylSkipOrderLvl3_4", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_5", Title = "CylSkipOrderLvl3_5", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_6", Title = "CylSkipOrderLvl3_6", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_7", Title = "CylSkipOrderLvl3_7", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_8", Title = "CylSkipOrderLvl3_8", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_9", Title = "CylSkipOrderLvl3_9", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_10", Title = "CylSkipOrderLvl3_10", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_11", Title = "CylSkipOrderLvl3_11", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_12", Title = "CylSkipOrderLvl3_12", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_13", Title = "CylSkipOrderLvl3_13", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_14", Title = "CylSkipOrderLvl3_14", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_15", Title = "CylSkipOrderLvl3_15", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_16", Title = "CylSkipOrderLvl3_16", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_17", Title = "CylSkipOrderLvl3_17", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_18", Title = "CylSkipOrderLvl3_18", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl3_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_19", Title = "CylSkipOrderLvl3_19", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // Level 4 completes the set, so the four lists hold 4 × 20 = 80 symbols. Extending
            // every level to a twenty-first slot would take four new properties and four new
            // lines.
            configurationItem.CylSkipOrderLvl4_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_0", Title = "CylSkipOrderLvl4_0", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_1", Title = "CylSkipOrderLvl4_1", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_2", Title = "CylSkipOrderLvl4_2", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_3", Title = "CylSkipOrderLvl4_3", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_4", Title = "CylSkipOrderLvl4_4", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_5", Title = "CylSkipOrderLvl4_5", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_6", Title = "CylSkipOrderLvl4_6", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_7", Title = "CylSkipOrderLvl4_7", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_8", Title = "CylSkipOrderLvl4_8", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_9", Title = "CylSkipOrderLvl4_9", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // Level 4 slots 10 to 19 keep the same bounds. Duplicate values across slots, such as
            // 5 in both _10 and _11, lie within range because nothing here compares slots.
            configurationItem.CylSkipOrderLvl4_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_10", Title = "CylSkipOrderLvl4_10", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_11", Title = "CylSkipOrderLvl4_11", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_12", Title = "CylSkipOrderLvl4_12", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_13", Title = "CylSkipOrderLvl4_13", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_14", Title = "CylSkipOrderLvl4_14", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_15", Title = "CylSkipOrderLvl4_15", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_16", Title = "CylSkipOrderLvl4_16", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_17", Title = "CylSkipOrderLvl4_17", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_18", Title = "CylSkipOrderLvl4_18", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylSkipOrderLvl4_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_19", Title = "CylSkipOrderLvl4_19", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // CylFireOrder0 to CylFireOrder19 form one more twenty-slot list with the same 0..20
            // bounds as the skip-order slots. Unlike those lists it has no level, and its index
            // follows the name directly, without an underscore.
            configurationItem.CylFireOrder0 = new Symbol<Int32> { Name = "CylFireOrder0", Title = "CylFireOrder0", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder1 = new Symbol<Int32> { Name = "CylFireOrder1", Title = "CylFireOrder1", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder2 = new Symbol<Int32> { Name = "CylFireOrder2", Title = "CylFireOrder2", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder3 = new Symbol<Int32> { Name = "CylFireOrder3", Title = "CylFireOrder3", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder4 = new Symbol<Int32> { Name = "CylFireOrder4", Title = "CylFireOrder4", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder5 = new Symbol<Int32> { Name = "CylFireOrder5", Title = "CylFireOrder5", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder6 = new Symbol<Int32> { Name = "CylFireOrder6", Title = "CylFireOrder6", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder7 = new Symbol<Int32> { Name = "CylFireOrder7", Title = "CylFireOrder7", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder8 = new Symbol<Int32> { Name = "CylFireOrder8", Title = "CylFireOrder8", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder9 = new Symbol<Int32> { Name = "CylFireOrder9", Title = "CylFireOrder9", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // The remaining fire-order slots keep the same bounds. No line checks the twenty
            // values against one another, so a value such as 3 repeated in two slots still lies
            // within range.
            configurationItem.CylFireOrder10 = new Symbol<Int32> { Name = "CylFireOrder10", Title = "CylFireOrder10", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder11 = new Symbol<Int32> { Name = "CylFireOrder11", Title = "CylFireOrder11", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder12 = new Symbol<Int32> { Name = "CylFireOrder12", Title = "CylFireOrder12", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder13 = new Symbol<Int32> { Name = "CylFireOrder13", Title = "CylFireOrder13", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder14 = new Symbol<Int32> { Name = "CylFireOrder14", Title = "CylFireOrder14", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder15 = new Symbol<Int32> { Name = "CylFireOrder15", Title = "CylFireOrder15", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder16 = new Symbol<Int32> { Name = "CylFireOrder16", Title = "CylFireOrder16", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder17 = new Symbol<Int32> { Name = "CylFireOrder17", Title = "CylFireOrder17", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            configurationItem.CylFireOrder18 = new Symbol<Int32> { Name = "CylFireOrder18", Title = "CylFireOrder18", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
            // This final assignment ends the run. The item now holds 229 freshly built symbols,
            // all on the shared channel. The method returns nothing, so callers see its work only
            // through the properties of configurationItem.
            configurationItem.CylFireOrder19 = new Symbol<Int32> { Name = "CylFireOrder19", Title = "CylFireOrder19", ChannelID = channelId, MinValue = 0, MaxValue = 20, UseMinMaxLimit = true };
}
    }
}
