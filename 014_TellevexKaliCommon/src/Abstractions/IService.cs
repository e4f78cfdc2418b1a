using Tellevex.Kali.Common.Util;

namespace Tellevex.Kali.Common.Abstractions
{
    /// <summary>
    /// An IService represents an entry point into an external service providing data to the application. The service typically 
    /// requests a service executed, and comminicates with a server using a Connection
    /// </summary>
    /// <typeparam name="Result">Collection of objects</typeparam>
    public interface IService<Params, Result>
    {
        /// <summary>
        /// The request carries both the parameters and the place for the result, so the service
        /// does not return a value.
        /// </summary>
        void Execute(Request<Params, Result> request);
    }

    public interface IStreamingService<Params, Result>
    {
        void Subscribe(Request<Params, Result> request);
        /// <summary>
        /// Takes the Result object given by Subscribe, so callers must keep it to stop the stream.
        /// </summary>
        void Unsubscribe(Result subject);
    }
}
