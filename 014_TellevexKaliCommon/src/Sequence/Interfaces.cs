using System.ComponentModel.Composition;

namespace Tellevex.Kali.Common.Sequence
{
    #region Startup
    /// <summary>
    /// Items run one after another, and a false from any item stops the rest from running.
    /// </summary>
    public interface IStartupSequence
    {
        /// <summary>
        /// Execute the startup sequence. Each item allows the sequence to continue to the next item. 
        /// </summary>
        bool Invoke();

        /// <summary>
        /// The currently executing item in a sequence.
        /// </summary>
        IStartupSequenceItem CurrentItem { get; }
    }

    /// <summary>
    /// A IStartupSequenceItem is specified within a Sequence and describes a particular component to load, initialize, and load settings from.
    /// </summary>
    public interface IStartupSequenceItem
    {
        /// <summary>
        /// Execute each startup item. The method returns true if the startup sequence can continue.
        /// </summary>
        bool Invoke();
    }

    /// <summary>
    /// A Startup sequence item. 
    /// </summary>
    public interface IStartupSequenceItemData
    {
    
        /// <summary>
        /// The Order is used when building the system and injecting each item. It guarantees services get initialized and started in a specific
        /// order.
        /// </summary>
        int Order { get; }
    }

    #endregion

    #region Shutdown

    /// <summary>
    /// Confirm asks each item whether closing may go ahead; Invoke carries out the close.
    /// </summary>
    public enum ShutdownMode
    {
        Confirm,
        Invoke
    }

    public interface IShutdownSequence
    {
        /// <summary>
        /// Execute the shutdown sequence. Each item allows the sequence to continue to the next item.
        /// </summary>
        bool Invoke();

        /// <summary>
        /// Tells whether the sequence is only asking for confirmation or is actually shutting down.
        /// </summary>
        ShutdownMode Mode { get; }
   
        /// <summary>
        /// The currently executing item in a sequence.
        /// </summary>
        IShutdownSequenceItem CurrentItem { get; }
    }

    /// <summary>
    /// Confirm returns false to veto the shutdown. Invoke returns nothing, so it cannot stop the
    /// sequence once it is running.
    /// </summary>
    public interface IShutdownSequenceItem
    {
    
        bool Confirm();
        void Invoke();
    }
    /// <summary>
    /// A Shutdown sequence item. 
    /// </summary>
    public interface IShutdownSequenceItemData
    {
        /// <summary>
        /// The Order is used when building the system and injecting each item. It guarantees services get initialized and started in a specific
        /// order.
        /// </summary>
        int Order { get; }
    }

    #endregion


}
