/*
 * Plain request object pairing a usage-tracking key with free-text details, both settable after
 * construction.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class ClickTrackRequest
    {
        public ClickTrackRequest()
        {
        }

        /// <summary>
        /// Stores both arguments without checks, so a null details string is kept as given.
        /// </summary>
        public ClickTrackRequest(UsageTrackingKey keyToTrack, string details)
        {
            this.KeyToTrack = keyToTrack;
            this.Details = details;
        }

        public UsageTrackingKey KeyToTrack { get; set; }
        public string Details { get; set; }
    }
}
