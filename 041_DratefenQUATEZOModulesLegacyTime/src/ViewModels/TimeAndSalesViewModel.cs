using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.TimeAndSales.ViewModels
{
   /// <summary>
   /// View model of the time and sales tool; the native window is hosted through its ContentHost.
   /// </summary>
   [Export]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class TimeAndSalesViewModel : LegacyBaseViewModel
   {
      /// <summary>
      /// Identifier passed to HwndToolHost when the pane is first activated.
      /// </summary>
      private const string TimeAndSalesID = "8A141C57-4C84-4a30-9582-09B57439C9EA:TIMEANDSALES";

      /// <summary>
      /// Initializes a new instance of the <see cref="TimeAndSalesViewModel"/> class.
      /// </summary>
      public TimeAndSalesViewModel()
         : base(TimeAndSalesID)
      {
      }
   }
}
