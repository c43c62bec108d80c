namespace Ixdezo.Common
{
    /// <summary>One input of a spreadsheet grid, at 0-based sheet coordinates.</summary>
    public class InputCell
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public string Value { get; set; }
    }
}
