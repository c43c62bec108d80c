namespace Ixdezo.Common
{
    /// <summary>
    /// Input types for Util.SetInputType; the names are stored and read back with Enum.Parse.
    /// </summary>
    public enum ControlType
    {
        DateTime,
        Date = DateTime,
        Currency,
        Currency1,
        Percent,
        LargeNumber,
        Number,
        Numeric,
        Year,
        MaskedInput,
        SINGLE,
        INTEGER,
        Integer,
        IntegerBox,
        Double,
        DecimalBox,
        RealBox,
        RangeBox,
        Static
    }
}
