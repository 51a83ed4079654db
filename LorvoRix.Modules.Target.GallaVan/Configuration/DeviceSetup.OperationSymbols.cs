/*
 * Fills device item objects with Symbol descriptors, one per value the item exposes, so the rest
 * of the module can read those values over a device channel. Each setup method takes an item built
 * elsewhere, creates a fresh Symbol for each of its properties, gives it a Name and an identical
 * Title, the channel ID held in a class constant and a RepeatedlyRead flag, then stores it on the
 * item. The methods share no state beyond those constants and can be called in any order, but an
 * item's symbol properties are only populated once its method has run on it.
 */
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    internal partial class DeviceSetup
    {
        #region BB2PosOp setup methods

        /// <summary>
        /// Assigns fourteen byte-typed symbols to the given item, all on the position channel and
        /// all marked for repeated reading. A null argument throws NullReferenceException at the
        /// first property assignment, after only one Symbol has been created.
        /// </summary>
        public static void setupBB2PosOpSymbols( GallaVanBB2PosOpItem BB2PosItem ) 
        {
            // Read once into a local so every symbol below shares the same channel ID.
            int channelId = BB3_POS_CHANNEL_ID;

            // checking for crank warning faults 
            GallaVanBB2PosOpItem item = BB2PosItem;
            // Each block uses a new Symbol instance, so no two properties share a descriptor
            // object.
            Symbol<byte> symbol = new Symbol<byte>();
            symbol.Name = "CrankWarningFault";
            symbol.Title = "CrankWarningFault";
            symbol.ChannelID = channelId;
            // True on every symbol in this method, in contrast to the control symbol further down,
            // which is read only once.
            symbol.RepeatedlyRead = true;
            item.CrankWarningFault = symbol;

            GallaVanBB2PosOpItem item1 = BB2PosItem;
            Symbol<byte> symbol1 = new Symbol<byte>();
            symbol1.Name = "CrankRstWarningFault";
            symbol1.Title = "CrankRstWarningFault";
            symbol1.ChannelID = channelId;
            symbol1.RepeatedlyRead = true;
            item1.CrankRstWarningFault = symbol1;

            GallaVanBB2PosOpItem item2 = BB2PosItem;
            Symbol<byte> symbol2 = new Symbol<byte>();
            symbol2.Name = "CamWarningFault";
            symbol2.Title = "CamWarningFault";
            symbol2.ChannelID = channelId;
            symbol2.RepeatedlyRead = true;
            item2.CamWarningFault = symbol2;
            
            // checking for crank errors and faults

            GallaVanBB2PosOpItem item3 = BB2PosItem;
            Symbol<byte> symbol3 = new Symbol<byte>();
            symbol3.Name = "NrCrankTeethFault";
            symbol3.Title = "NrCrankTeethFault";
            symbol3.ChannelID = channelId;
            symbol3.RepeatedlyRead = true;
            item3.NrCrankTeethFault = symbol3;

            GallaVanBB2PosOpItem item4 = BB2PosItem;
            Symbol<byte> symbol4 = new Symbol<byte>();
            symbol4.Name = "NrCrkTeethWarnFault";
            symbol4.Title = "NrCrkTeethWarnFault";
            symbol4.ChannelID = channelId;
            symbol4.RepeatedlyRead = true;
            item4.NrCrkTeethWarnFault = symbol4;

            GallaVanBB2PosOpItem item5 = BB2PosItem;
            Symbol<byte> symbol5 = new Symbol<byte>();
            symbol5.Name = "CrankMissingFault";
            symbol5.Title = "CrankMissingFault";
            symbol5.ChannelID = channelId;
            symbol5.RepeatedlyRead = true;
            item5.CrankMissingFault = symbol5;

            GallaVanBB2PosOpItem item6 = BB2PosItem;
            Symbol<byte> symbol6 = new Symbol<byte>();
            symbol6.Name = "CrkRstMissingFault";
            symbol6.Title = "CrkRstMissingFault";
            symbol6.ChannelID = channelId;
            symbol6.RepeatedlyRead = true;
            item6.CrkRstMissingFault = symbol6;
             
            GallaVanBB2PosOpItem item7 = BB2PosItem;
            Symbol<byte> symbol7 = new Symbol<byte>();
            symbol7.Name = "CamMissingFault";
            symbol7.Title = "CamMissingFault";
            symbol7.ChannelID = channelId;
            symbol7.RepeatedlyRead = true;
            item7.CamMissingFault = symbol7;
            
            GallaVanBB2PosOpItem item8 = BB2PosItem;
            Symbol<byte> symbol8 = new Symbol<byte>();
            symbol8.Name = "CrankSensorLostFault";
            symbol8.Title = "CrankSensorLostFault";
            symbol8.ChannelID = channelId;
            symbol8.RepeatedlyRead = true;
            item8.CrankSensorLostFault = symbol8;

            GallaVanBB2PosOpItem item9 = BB2PosItem;
            Symbol<byte> symbol9 = new Symbol<byte>();
            symbol9.Name = "CrkRstLostFault";
            symbol9.Title = "CrkRstLostFault";
            symbol9.ChannelID = channelId;
            symbol9.RepeatedlyRead = true;
            item9.CrkRstLostFault = symbol9;

            GallaVanBB2PosOpItem item10 = BB2PosItem;
            Symbol<byte> symbol10 = new Symbol<byte>();
            symbol10.Name = "CamLostFault";
            symbol10.Title = "CamLostFault";
            symbol10.ChannelID = channelId;
            symbol10.RepeatedlyRead = true;
            item10.CamLostFault = symbol10;

            // The last three symbols carry input-active states rather than faults, but are built
            // the same way on the same channel.
            GallaVanBB2PosOpItem item11 = BB2PosItem;
            Symbol<byte> symbol11 = new Symbol<byte>();
            symbol11.Name = "CrankInpActive";
            symbol11.Title = "CrankInpActive";
            symbol11.ChannelID = channelId;
            symbol11.RepeatedlyRead = true;
            item11.CrankInpActive = symbol11;

            GallaVanBB2PosOpItem item12 = BB2PosItem;
            Symbol<byte> symbol12 = new Symbol<byte> ();
            symbol12.Name = "CrankResetInpActive";
            symbol12.Title = "CrankResetInpActive";
            symbol12.ChannelID = channelId;
            symbol12.RepeatedlyRead = true;
            item12.CrankResetInpActive = symbol12;
            GallaVanBB2PosOpItem item13 = BB2PosItem;
            Symbol<byte> symbol13 = new Symbol<byte>();
            symbol13.Name = "CamInpActive";
            symbol13.Title = "CamInpActive";
            symbol13.ChannelID = channelId;
            symbol13.RepeatedlyRead = true;
            item13.CamInpActive = symbol13;
    }
    #endregion

        #region BB2CtrlOp setup methods
        /// <summary>
        /// Assigns a single symbol on the control channel, so the item's other properties, if it
        /// has any, are left untouched by this method.
        /// </summary>
        public static void setupBB2CtrlOpSymbols( GallaVanBB2CtrlOpItem BB2CtrlItem )
        {
            int channelId = BB3_CTRL_CHANNEL_ID;

            GallaVanBB2CtrlOpItem item = BB2CtrlItem;
            // Typed sbyte, unlike the byte symbols in the position method, so its value is read as
            // signed.
            Symbol<sbyte> symbol = new Symbol<sbyte>();
            symbol.Name = "ValidProprInstalled";
            symbol.Title = "ValidProprInstalled";
            symbol.ChannelID = channelId;
            // False here, so this value is marked for a single read instead of being polled like
            // the position symbols.
            symbol.RepeatedlyRead = false;
            item.ValidProprInstalled = symbol;
        }
        #endregion

        #region GallaVanOperationItem methods 
        public static void setupOperationSymbols( GallaVanOperationItem operationItem )
        {
            int sdgChannelID = SDG1_CHANNEL_ID;
        }
        #endregion
    }
}
