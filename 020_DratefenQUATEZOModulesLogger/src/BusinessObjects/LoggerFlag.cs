namespace Dratefen.QUATEZO.Modules.Logger.BusinessObjects
{
    /// <summary>
    /// A trace category: its name, its mask bit and whether it is enabled.
    /// </summary>
    public class LoggerFlag
    {
        public LoggerFlag(string name, int mask, bool isEnabled)
        {
            Name = name;
            Mask = mask;
            IsEnabled = isEnabled;
        }

        public string Name { get; private set; }
        public int Mask { get; private set; }
        public bool IsEnabled { get; set; }
        public string Tip { get; set; }
    }
}
