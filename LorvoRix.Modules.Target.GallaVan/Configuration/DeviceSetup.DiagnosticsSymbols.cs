/*
 * Builds the diagnostics symbol set for a GallaVanDiagnosticsItem: one static method fills 103 of
 * the item's properties with new Symbol<byte> objects, each named and titled after the property it
 * is stored in. All of them share one channel value, read once from the class's SDG1_CHANNEL_ID
 * into a local, and all have RepeatedlyRead set to true. The method keeps no state of its own.
 * Apart from building the symbols, its work is the property writes on the item it receives, so the
 * caller must pass a constructed item and keep a reference to it.
 */
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    internal partial class DeviceSetup
    {
        /// <summary>
        /// Expects a non-null item. With null, the first property write at FltM_StatusMask_0 throws
        /// a NullReferenceException before any symbol is stored. Calling the method again on the
        /// same item replaces every one of these properties with new Symbol&lt;byte&gt; instances,
        /// so code still holding the earlier symbols keeps the old objects and does not see the new
        /// ones. Because the method is static, it needs no DeviceSetup instance and is reached
        /// through the class name.
        /// </summary>
        public static void setupDiagnosticsSymbols(GallaVanDiagnosticsItem diagnosticsItem)
        {
            // Reads SDG1_CHANNEL_ID once into an int local. Since int is a value type, every
            // symbol below gets that same number. Changing the channel for the whole set means
            // editing this one line, not 103 initializers. A symbol meant for a different channel
            // has to set its own ChannelID expression and not use this local.
            int CHANNEL = SDG1_CHANNEL_ID;

            // Every line follows one pattern. The object initializer sets Name, Title, ChannelID
            // and RepeatedlyRead after the constructor runs, and only then is the finished object
            // assigned to the property, so the item never holds one of these symbols with those
            // four fields unset. Name and Title are string literals equal to the property name,
            // and the compiler does not tie them together. Renaming a property leaves both strings
            // unchanged unless they are edited by hand.
            diagnosticsItem.FltM_StatusMask_0 = new Symbol<byte> { Name = "FltM_StatusMask_0", Title = "FltM_StatusMask_0", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The second mask entry differs from the line above only in its final digit, in three
            // places. That is the kind of one-character edit to check when copying these lines to
            // add a new symbol.
            diagnosticsItem.FltM_StatusMask_1 = new Symbol<byte> { Name = "FltM_StatusMask_1", Title = "FltM_StatusMask_1", ChannelID = CHANNEL, RepeatedlyRead = true };
            // This is the third and last entry before the numbered groups. It is built the same
            // way as the two mask symbols, with byte as the type argument like every symbol in
            // this method.
            diagnosticsItem.Rte_ShutdownEngine = new Symbol<byte> { Name = "Rte_ShutdownEngine", Title = "Rte_ShutdownEngine", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Starts the DiagOverCurrentCyl group of 20 entries. The suffixes are a letter pair
            // and a digit: the pairs AA and BA go up to 4, while AB, AC, BB and BC stop at 3,
            // giving 4+3+3 = 10 for each first letter and 20 in all. For this line, the result is
            // a Symbol<byte> whose Name and Title both read DiagOverCurrentCylAA1, whose ChannelID
            // equals CHANNEL, stored in the property of the same name.
            diagnosticsItem.DiagOverCurrentCylAA1 = new Symbol<byte> { Name = "DiagOverCurrentCylAA1", Title = "DiagOverCurrentCylAA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAA2 = new Symbol<byte> { Name = "DiagOverCurrentCylAA2", Title = "DiagOverCurrentCylAA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAA3 = new Symbol<byte> { Name = "DiagOverCurrentCylAA3", Title = "DiagOverCurrentCylAA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // AA4 is one of only two entries in the group with a digit 4. The other is BA4, ten
            // lines further on.
            diagnosticsItem.DiagOverCurrentCylAA4 = new Symbol<byte> { Name = "DiagOverCurrentCylAA4", Title = "DiagOverCurrentCylAA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            // From AB onward the A half has three entries per pair, so AB and AC together add six
            // symbols to the four AA entries.
            diagnosticsItem.DiagOverCurrentCylAB1 = new Symbol<byte> { Name = "DiagOverCurrentCylAB1", Title = "DiagOverCurrentCylAB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAB2 = new Symbol<byte> { Name = "DiagOverCurrentCylAB2", Title = "DiagOverCurrentCylAB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAB3 = new Symbol<byte> { Name = "DiagOverCurrentCylAB3", Title = "DiagOverCurrentCylAB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAC1 = new Symbol<byte> { Name = "DiagOverCurrentCylAC1", Title = "DiagOverCurrentCylAC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAC2 = new Symbol<byte> { Name = "DiagOverCurrentCylAC2", Title = "DiagOverCurrentCylAC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylAC3 = new Symbol<byte> { Name = "DiagOverCurrentCylAC3", Title = "DiagOverCurrentCylAC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The B half of the group begins here and mirrors the A half exactly: BA runs from 1
            // to 4, then BB and BC run from 1 to 3.
            diagnosticsItem.DiagOverCurrentCylBA1 = new Symbol<byte> { Name = "DiagOverCurrentCylBA1", Title = "DiagOverCurrentCylBA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBA2 = new Symbol<byte> { Name = "DiagOverCurrentCylBA2", Title = "DiagOverCurrentCylBA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBA3 = new Symbol<byte> { Name = "DiagOverCurrentCylBA3", Title = "DiagOverCurrentCylBA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBA4 = new Symbol<byte> { Name = "DiagOverCurrentCylBA4", Title = "DiagOverCurrentCylBA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBB1 = new Symbol<byte> { Name = "DiagOverCurrentCylBB1", Title = "DiagOverCurrentCylBB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBB2 = new Symbol<byte> { Name = "DiagOverCurrentCylBB2", Title = "DiagOverCurrentCylBB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBB3 = new Symbol<byte> { Name = "DiagOverCurrentCylBB3", Title = "DiagOverCurrentCylBB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // BC is the last pair of every group in this method, so this line and the two after it
            // close the over-current block.
            diagnosticsItem.DiagOverCurrentCylBC1 = new Symbol<byte> { Name = "DiagOverCurrentCylBC1", Title = "DiagOverCurrentCylBC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagOverCurrentCylBC2 = new Symbol<byte> { Name = "DiagOverCurrentCylBC2", Title = "DiagOverCurrentCylBC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Ends the over-current block. Together with the three entries above the groups, 23
            // symbols have been assigned by this point.
            diagnosticsItem.DiagOverCurrentCylBC3 = new Symbol<byte> { Name = "DiagOverCurrentCylBC3", Title = "DiagOverCurrentCylBC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The DiagShrtCutToGrndHighCyl group repeats the over-current suffix list entry for
            // entry. Nothing in this method enforces that match, so keeping the five groups
            // parallel when a suffix is added or removed has to be done by hand.
            diagnosticsItem.DiagShrtCutToGrndHighCylAA1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAA1", Title = "DiagShrtCutToGrndHighCylAA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAA2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAA2", Title = "DiagShrtCutToGrndHighCylAA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAA3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAA3", Title = "DiagShrtCutToGrndHighCylAA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAA4 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAA4", Title = "DiagShrtCutToGrndHighCylAA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAB1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAB1", Title = "DiagShrtCutToGrndHighCylAB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAB2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAB2", Title = "DiagShrtCutToGrndHighCylAB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAB3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAB3", Title = "DiagShrtCutToGrndHighCylAB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAC1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAC1", Title = "DiagShrtCutToGrndHighCylAC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylAC2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAC2", Title = "DiagShrtCutToGrndHighCylAC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Tenth entry of this group and the end of its A half. Thirty-three symbols are
            // assigned after this line.
            diagnosticsItem.DiagShrtCutToGrndHighCylAC3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylAC3", Title = "DiagShrtCutToGrndHighCylAC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBA1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBA1", Title = "DiagShrtCutToGrndHighCylBA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBA2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBA2", Title = "DiagShrtCutToGrndHighCylBA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBA3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBA3", Title = "DiagShrtCutToGrndHighCylBA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // BA4 again marks the only 4 in the B half of this group.
            diagnosticsItem.DiagShrtCutToGrndHighCylBA4 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBA4", Title = "DiagShrtCutToGrndHighCylBA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBB1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBB1", Title = "DiagShrtCutToGrndHighCylBB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBB2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBB2", Title = "DiagShrtCutToGrndHighCylBB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBB3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBB3", Title = "DiagShrtCutToGrndHighCylBB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBC1 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBC1", Title = "DiagShrtCutToGrndHighCylBC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndHighCylBC2 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBC2", Title = "DiagShrtCutToGrndHighCylBC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Ends the ground High block, the second of five 20-entry blocks. Forty-three symbols
            // are now in place.
            diagnosticsItem.DiagShrtCutToGrndHighCylBC3 = new Symbol<byte> { Name = "DiagShrtCutToGrndHighCylBC3", Title = "DiagShrtCutToGrndHighCylBC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The ground Low block starts here. Only the word High or Low separates each name from
            // its counterpart 20 lines above. If the property DiagShrtCutToGrndLowCylAA1 were
            // given the Name DiagShrtCutToGrndHighCylAA1, the code would still compile, and the
            // mix-up would only show at run time.
            diagnosticsItem.DiagShrtCutToGrndLowCylAA1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAA1", Title = "DiagShrtCutToGrndLowCylAA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAA2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAA2", Title = "DiagShrtCutToGrndLowCylAA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAA3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAA3", Title = "DiagShrtCutToGrndLowCylAA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAA4 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAA4", Title = "DiagShrtCutToGrndLowCylAA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAB1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAB1", Title = "DiagShrtCutToGrndLowCylAB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAB2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAB2", Title = "DiagShrtCutToGrndLowCylAB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAB3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAB3", Title = "DiagShrtCutToGrndLowCylAB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAC1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAC1", Title = "DiagShrtCutToGrndLowCylAC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAC2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAC2", Title = "DiagShrtCutToGrndLowCylAC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylAC3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylAC3", Title = "DiagShrtCutToGrndLowCylAC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The B half of the Low block follows the same 4, 3, 3 layout as every other B half
            // here.
            diagnosticsItem.DiagShrtCutToGrndLowCylBA1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBA1", Title = "DiagShrtCutToGrndLowCylBA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBA2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBA2", Title = "DiagShrtCutToGrndLowCylBA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBA3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBA3", Title = "DiagShrtCutToGrndLowCylBA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBA4 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBA4", Title = "DiagShrtCutToGrndLowCylBA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBB1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBB1", Title = "DiagShrtCutToGrndLowCylBB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBB2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBB2", Title = "DiagShrtCutToGrndLowCylBB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBB3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBB3", Title = "DiagShrtCutToGrndLowCylBB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBC1 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBC1", Title = "DiagShrtCutToGrndLowCylBC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToGrndLowCylBC2 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBC2", Title = "DiagShrtCutToGrndLowCylBC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Completes the third block, so 63 of the 103 symbols have been assigned.
            diagnosticsItem.DiagShrtCutToGrndLowCylBC3 = new Symbol<byte> { Name = "DiagShrtCutToGrndLowCylBC3", Title = "DiagShrtCutToGrndLowCylBC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The DiagShrtCutToBat blocks use Bat in place of Grnd in otherwise matching names.
            // They come in the same order as the ground blocks: High first, then Low.
            diagnosticsItem.DiagShrtCutToBatHighCylAA1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAA1", Title = "DiagShrtCutToBatHighCylAA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAA2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAA2", Title = "DiagShrtCutToBatHighCylAA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAA3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAA3", Title = "DiagShrtCutToBatHighCylAA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAA4 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAA4", Title = "DiagShrtCutToBatHighCylAA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAB1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAB1", Title = "DiagShrtCutToBatHighCylAB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAB2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAB2", Title = "DiagShrtCutToBatHighCylAB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAB3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAB3", Title = "DiagShrtCutToBatHighCylAB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAC1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAC1", Title = "DiagShrtCutToBatHighCylAC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAC2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAC2", Title = "DiagShrtCutToBatHighCylAC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylAC3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylAC3", Title = "DiagShrtCutToBatHighCylAC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Start of the B half of the battery High block. The three-character suffix pattern is
            // unchanged here.
            diagnosticsItem.DiagShrtCutToBatHighCylBA1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBA1", Title = "DiagShrtCutToBatHighCylBA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBA2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBA2", Title = "DiagShrtCutToBatHighCylBA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBA3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBA3", Title = "DiagShrtCutToBatHighCylBA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBA4 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBA4", Title = "DiagShrtCutToBatHighCylBA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBB1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBB1", Title = "DiagShrtCutToBatHighCylBB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBB2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBB2", Title = "DiagShrtCutToBatHighCylBB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBB3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBB3", Title = "DiagShrtCutToBatHighCylBB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBC1 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBC1", Title = "DiagShrtCutToBatHighCylBC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatHighCylBC2 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBC2", Title = "DiagShrtCutToBatHighCylBC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Ends the fourth block, with 83 symbols assigned. Only the battery Low block remains.
            diagnosticsItem.DiagShrtCutToBatHighCylBC3 = new Symbol<byte> { Name = "DiagShrtCutToBatHighCylBC3", Title = "DiagShrtCutToBatHighCylBC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The last 20-entry block mirrors the battery High block with Low in each name. Its
            // lines should stay in the same suffix order so the five blocks remain easy to compare
            // line for line.
            diagnosticsItem.DiagShrtCutToBatLowCylAA1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAA1", Title = "DiagShrtCutToBatLowCylAA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAA2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAA2", Title = "DiagShrtCutToBatLowCylAA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAA3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAA3", Title = "DiagShrtCutToBatLowCylAA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAA4 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAA4", Title = "DiagShrtCutToBatLowCylAA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAB1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAB1", Title = "DiagShrtCutToBatLowCylAB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAB2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAB2", Title = "DiagShrtCutToBatLowCylAB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAB3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAB3", Title = "DiagShrtCutToBatLowCylAB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The A half of the final block ends after this line and the next two.
            diagnosticsItem.DiagShrtCutToBatLowCylAC1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAC1", Title = "DiagShrtCutToBatLowCylAC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAC2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAC2", Title = "DiagShrtCutToBatLowCylAC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylAC3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylAC3", Title = "DiagShrtCutToBatLowCylAC3", ChannelID = CHANNEL, RepeatedlyRead = true };
            // The B half of the final block begins here: BA runs from 1 to 4, then BB and BC run
            // from 1 to 3.
            diagnosticsItem.DiagShrtCutToBatLowCylBA1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBA1", Title = "DiagShrtCutToBatLowCylBA1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBA2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBA2", Title = "DiagShrtCutToBatLowCylBA2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBA3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBA3", Title = "DiagShrtCutToBatLowCylBA3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBA4 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBA4", Title = "DiagShrtCutToBatLowCylBA4", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBB1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBB1", Title = "DiagShrtCutToBatLowCylBB1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBB2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBB2", Title = "DiagShrtCutToBatLowCylBB2", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBB3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBB3", Title = "DiagShrtCutToBatLowCylBB3", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBC1 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBC1", Title = "DiagShrtCutToBatLowCylBC1", ChannelID = CHANNEL, RepeatedlyRead = true };
            diagnosticsItem.DiagShrtCutToBatLowCylBC2 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBC2", Title = "DiagShrtCutToBatLowCylBC2", ChannelID = CHANNEL, RepeatedlyRead = true };
            // Last assignment. After it, all 103 properties hold symbols on the shared channel
            // with RepeatedlyRead true. The method returns nothing and reports no error of its
            // own, so a caller learns of a failure only through an exception thrown during one of
            // these writes.
            diagnosticsItem.DiagShrtCutToBatLowCylBC3 = new Symbol<byte> { Name = "DiagShrtCutToBatLowCylBC3", Title = "DiagShrtCutToBatLowCylBC3", ChannelID = CHANNEL, RepeatedlyRead = true };
        }
    }
}
