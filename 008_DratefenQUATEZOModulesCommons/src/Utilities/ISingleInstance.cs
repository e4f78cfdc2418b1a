namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Tells whether another copy of the application is running.
    /// </summary>
    public interface ISingleInstance
    {
        ISingleInstance Instance { get; }
        bool InstanceExists { get; }
        void Release();
    }
}
