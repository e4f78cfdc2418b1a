using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.News.ViewModels
{
    /// <summary>
    /// View model of the news story container; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StoryContainerViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string StoryContainerID = "8A141C57-4C84-4a30-9582-09B57439C9EA:STORYCONTAINER";

        /// <summary>
        /// Initializes a new instance of the <see cref="StoryContainerViewModel"/> class.
        /// </summary>
        public StoryContainerViewModel()
            : base(StoryContainerID)
        {
        }
    }
}
