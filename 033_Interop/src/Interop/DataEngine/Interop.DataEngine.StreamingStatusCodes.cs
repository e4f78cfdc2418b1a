namespace Interop.DataEngine {
  /// <summary>
  /// Enum StreamingStatusCodes
  /// </summary>
  [System.Runtime.InteropServices.TypeIdentifier("C44C8B31-8049-11D5-95FB-0050DAB76BC5", "Interop.DataEngine.StreamingStatusCodes")]
  public enum StreamingStatusCodes {

    /// <summary>
    /// Constant STREAMING_ERROR = 0
    /// </summary>
    STREAMING_ERROR = 0,
    
    /// <summary>
    /// Constant STREAMING_RECONNECTED = 1
    /// </summary>
    STREAMING_RECONNECTED = 1,
    
    /// <summary>
    /// Constant STREAMING_CONNECTION_GREEN = 2
    /// </summary>
    STREAMING_CONNECTION_GREEN = 2,
    
    /// <summary>
    /// Constant STREAMING_CONNECTION_YELLOW = 3
    /// </summary>
    STREAMING_CONNECTION_YELLOW = 3,
    
    /// <summary>
    /// Constant STREAMING_CONNECTION_RED = 4
    /// </summary>
    STREAMING_CONNECTION_RED = 4,
    
    /// <summary>
    /// Constant STREAMING_CONNECTION_FAILURE = 5
    /// </summary>
    STREAMING_CONNECTION_FAILURE = 5,

    /// <summary>
    /// Constant STREAMING_INITIAL_REC_TIMEOUT = 6
    /// </summary>
    STREAMING_INITIAL_REC_TIMEOUT = 6,
  }
}
