using System.Collections.Generic;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects
{
    /// <summary>
    /// Parameters that the services hand to the engine's Request call.
    /// </summary>
    public class RequestQuery
    {
        public RequestQuery(IDictionary<string, string> inputDictionary)
        {
            InputDictionary = inputDictionary;
        }

        /// <summary>
        /// The pairs handed to the engine's dictionary, e.g. REQUEST_TYPE and ACCT_NUM.
        /// </summary>
        public IDictionary<string, string> InputDictionary { get; private set; }
    }
}
