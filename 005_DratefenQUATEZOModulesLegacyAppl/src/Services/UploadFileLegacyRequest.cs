/*
 * Carries an address, a file path and an input dictionary for an upload. Every property starts
 * null and is set after construction.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class UploadFileLegacyRequest
    {
        public UploadFileLegacyRequest() { }
        public string Address { get; set; }
        public string FilePath { get; set; }
        public Dictionary<string, string> InputDictionary { get; set; }
    }
}
