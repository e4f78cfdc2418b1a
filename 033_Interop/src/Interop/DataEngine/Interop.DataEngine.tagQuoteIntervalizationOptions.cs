namespace Interop.DataEngine {
  /// <summary>
  /// Enum tagQuoteIntervalizationOptions
  /// </summary>
  [System.Runtime.InteropServices.TypeIdentifier("C44C8B31-8049-11D5-95FB-0050DAB76BC5", "Interop.DataEngine.tagQuoteIntervalizationOptions")]
  public enum tagQuoteIntervalizationOptions {
    
    /// <summary>
    /// <para>Constant NON_INTERVALIZED = 0</para>
    /// </summary>
    NON_INTERVALIZED = 0,
    
    /// <summary>
    /// <para>Constant BID_ASK_SIZE_SUPRESSION = 1</para>
    /// </summary>
    BID_ASK_SIZE_SUPRESSION = 1,
    
    /// <summary>
    /// <para>Constant INTERVALIZED = 2</para>
    /// </summary>
    INTERVALIZED = 2,
  }
}
