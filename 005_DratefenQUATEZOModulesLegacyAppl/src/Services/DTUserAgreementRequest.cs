/*
 * Carries one signed agreement version as a double. The constructor only stores it, and the
 * property can be reassigned later.
 */
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class DTUserAgreementRequest
    {
        public DTUserAgreementRequest(double signedDTVersion)
        {
            this.SignedDTUAVersion = signedDTVersion;
        }

        public double SignedDTUAVersion { get; set; }
    }
}
