namespace Omron.Drives.Catalog
{
    /// <summary>
    /// How a family shows its voltage and capacity settings; the numbers are the DisplayType column of the
    /// catalog's families, voltages and capacities, and a family shows only the settings of its own type.
    /// </summary>
    public enum DisplayType
    {
        Standard = 0
    }
}
