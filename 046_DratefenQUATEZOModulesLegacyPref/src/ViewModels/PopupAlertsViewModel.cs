using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Preferences.ViewModels
{
   /// <summary>
   /// View model of the pop-up alerts preferences tool; the native window is hosted through its ContentHost.
   /// </summary>
   [Export]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class PopupAlertsViewModel : LegacyBaseViewModel
   {
      /// <summary>
      /// Identifier passed to HwndToolHost when the pane is first activated.
      /// </summary>
      private const string PopupAlertsID = "8A141C57-4C84-4a30-9582-09B57439C9EA:POPUPALERTS";

      /// <summary>
      /// Initializes a new instance of the <see cref="PopupAlertsViewModel"/> class.
      /// </summary>
      public PopupAlertsViewModel()
         : base(PopupAlertsID)
      {
      }
   }
}
