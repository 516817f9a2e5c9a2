namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// Values of Settings.Default.LengthUnit: 0 shows lengths in metres, 1 in feet.
    /// </summary>
    public enum LengthUnit
    {
        Meters,
        Feet
    }
}
