using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Trade.ViewModels
{
   /// <summary>
   /// View model of the stocks and options trade tool; the native window is hosted through its ContentHost.
   /// </summary>
   [Export]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class StocksAndOptionsViewModel : LegacyBaseViewModel
   {
      /// <summary>
      /// Identifier passed to HwndToolHost when the pane is first activated.
      /// </summary>
      private const string StocksAndOptionsID = "8A141C57-4C84-4a30-9582-09B57439C9EA:TRADE";

      /// <summary>
      /// Initializes a new instance of the <see cref="StocksAndOptionsViewModel"/> class.
      /// </summary>
      public StocksAndOptionsViewModel()
         : base(StocksAndOptionsID)
      {
      }
   }
}
