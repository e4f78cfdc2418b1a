namespace Interop.DataEngine {
  /// <summary>
  /// Enum QuoteUpdateInterval
  /// </summary>
  [System.Runtime.InteropServices.TypeIdentifier("C44C8B31-8049-11D5-95FB-0050DAB76BC5", "Interop.DataEngine.QuoteUpdateInterval")]
  public enum QuoteUpdateInterval {
    
    /// <summary>
    /// Constant MANUAL_UPDATE = 0
    /// </summary>
    MANUAL_UPDATE = 0,
    
    /// <summary>
    /// Constant TWO_MINUTE_UPDATE = 1
    /// </summary>
    TWO_MINUTE_UPDATE = 1,
    
    /// <summary>
    /// Constant FIVE_MINUTE_UPDATE = 2
    /// </summary>
    FIVE_MINUTE_UPDATE = 2,

    /// <summary>
    /// Constant STREAMING_UPDATE = 3
    /// </summary>
    STREAMING_UPDATE = 3,
  }
}
