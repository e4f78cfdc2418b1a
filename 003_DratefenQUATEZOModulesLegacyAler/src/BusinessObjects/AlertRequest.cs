namespace Dratefen.QUATEZO.Modules.Commons.BusinessObjects
{
    /// <summary>
    /// Names one alert for the engine's DeleteRecordFromPopup.
    /// </summary>
    public class AlertRequest
    {
        public string MessageID { get; set; }
        public string MessageType { get; set; }
        public string DateAndTime { get; set; }
        public string AccountNumber { get; set; }
    }
}
