namespace Dratefen.QUATEZO.Modules.Legacy.Quote.ViewModels
{
    using System.ComponentModel.Composition;
    using ApplicationContainer.Model;

    /// <summary>
    /// View model of the quote tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuoteViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string QuoteID = "8A141C57-4C84-4a30-9582-09B57439C9EA:QUOTES";

        /// <summary>
        /// Initializes a new instance of the <see cref="QuoteViewModel"/> class.
        /// </summary>
        public QuoteViewModel()
            : base(QuoteID)
        {
        }
    }
}
