namespace Tellevex.Kali.Common.Abstractions
{
    /// <summary>
    /// The IConfiguration provides a means to read in and write configuration parameters to a persistent store.
    /// </summary>
    public interface IConfiguration 
    {
        /// <summary>
        /// Reads one setting by key.
        /// </summary>
        string GetValue(string key);
        ConfigurationDictionary GetDictionary(string name);
        /// <summary>
        /// Writes a whole named group of settings back to the persistent store.
        /// </summary>
        void SetDictionary(string name, ConfigurationDictionary data);
    }
}
