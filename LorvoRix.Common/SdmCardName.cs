namespace LorvoRix.Common
{
    /// <summary>
    /// The cards of an SDM device; the value is the card's channel (index in the device's
    /// protocol list).
    /// </summary>
    public enum SdmCardName
    {
        CARD_SDG1 = 0,
        CARD_BB3_CTRL = 1,
        CARD_BB3_POS = 2
    }
}
