namespace Main.Helper
{
    /// <summary>
    /// Names of the columns of a compatibility table, as shown in the grid. The German names are
    /// the ones eBay Germany uses.
    /// </summary>
    public enum CompatibilityDisplayNamesEnum
    {
        CompatibilityID,
        Make,
        Model,
        Year,
        Submodel,
        Trim,
        Variant,
        Engine,
        Bodystyle,
        Type,
        KType,
        Marke,
        Modell,
        Plattform,
        Typ,
        Motor,
        Baujahr
    }
}
