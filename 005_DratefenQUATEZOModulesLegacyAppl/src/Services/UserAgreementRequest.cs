/*
 * Carries a user agreement record: the agree date, the agreed version, a SentToBackend string, and
 * five text fields.
 */
using System;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class UserAgreementRequest
    {
        public UserAgreementRequest(DateTime agreeDate, double minVersion, String sentToBackend)
        {
            // These five text fields start as "N/A", not null, so each holds text until a caller
            // overwrites it through its setter.
            this.NonProfessional = "N/A";
            this.Subscriber = "N/A";
            this.Signature = "N/A";
            this.AgentName = "N/A";
            this.AgentTitle = "N/A";
            this.AgreeDate = agreeDate;
            // The minVersion argument is stored as AgreeVersion.
            this.AgreeVersion = minVersion;
            this.SentToBackend = sentToBackend;
        }

        public string NonProfessional { get; set;}
        public string Subscriber { get; set; }
        public string Signature { get; set; }
        public string AgentName { get; set; }
        public string AgentTitle { get; set; }
        public DateTime AgreeDate { get; set; }
        public double AgreeVersion { get; set; }
        public String SentToBackend { get; set; }
    }
}
