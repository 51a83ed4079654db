namespace LorvoRix.Common
{
    /// <summary>
    /// The device family chosen on the start page. The start page publishes the family's
    /// name, the site navigation loads its product, the menu and the target views react to
    /// their own names for it: the names of one family stand for the same value.
    /// </summary>
    public enum ActiveDeviceType
    {
        None,
        DranoTix,
        DranoTixStandAlone,
        Sdm,
        ZaltaRen,
        PelreVan,
        PelreVan3Plus,
        EvtaVex,
        JalraNia,
        LorvoRix_Smart_Service,
        LorvoRix_ADC,
        LorvoRix_ADC_Online,
        LorvoRix_DCU,
        NA = None,
        ProductDranoTix = DranoTix,
        ProductDranoTixStandAlone = DranoTixStandAlone,
        ProductSDM = Sdm,
        ProductGallaVan = ZaltaRen,
        LorvoRix_ZaltaRen = ZaltaRen,
        ProductBelteTra = PelreVan,
        LorvoRix_BelteTra = PelreVan,
        ProductPelreVan3Plus = PelreVan3Plus,
        ProductEvtaVex = EvtaVex,
        LorvoRix_EvtaVex = EvtaVex,
        ProductJalraNia = JalraNia,
        LorvoRix_JalraNia = JalraNia,
        EvtaVex7D = JalraNia
    }
}
