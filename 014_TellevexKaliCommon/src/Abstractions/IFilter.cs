namespace Tellevex.Kali.Common.Abstractions
{

    /// <summary>
    /// A IFilter compenent provides the ability to decorate a particular event without 
    /// modifying the source publication
    /// 
    /// A series of filters my be implemented to snoop or intercept a particular event
    ///  that may be published by an IPublishEvent implementation.
    /// </summary>
    public interface IFilter<T> : IInitialize 
    {

      /// <summary>
      /// The Process method alters the Event as required, and continuess the filter chain with when
      ///  bool returns true.
      /// </summary>
      bool Process(ref T context);

    }
}
