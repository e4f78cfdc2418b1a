/*
 * Runs MEF-imported shutdown items in two passes, each ordered by the items' Order metadata. The
 * first pass asks each item to Confirm and returns false at the first refusal. Only when all agree
 * does the second pass Invoke every item and return true. Mode and CurrentItem expose progress,
 * and each CurrentItem assignment raises OnChanged with the item and the current mode.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System;
using System.Linq;
namespace Tellevex.Kali.Common.Sequence {

    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IShutdownSequence))]
    public class ShutdownSequence : IShutdownSequence {

        public event EventHandler<ShutdownSequenceEventArgs> OnChanged;

        [ImportingConstructor]
        public ShutdownSequence() {
        }
 
        [ImportMany]
        public IEnumerable<Lazy<IShutdownSequenceItem, IShutdownSequenceItemData>> Items { get; set; }

        volatile ShutdownMode mode;
        public ShutdownMode Mode {
            get { return mode; }
            private set { mode = value; }
        }

        volatile IShutdownSequenceItem currentItem;
        public IShutdownSequenceItem CurrentItem {
            get { return currentItem; }
            private set
            {
                currentItem = value;
                // The event is raised synchronously, before the item's Confirm or Invoke runs.
                if (OnChanged != null)
                    OnChanged(this, new ShutdownSequenceEventArgs(value, Mode));
            }
        }

        public bool Invoke() {
            // The query is deferred and re-sorted in each loop, but each Lazy returns its same
            // cached instance both times.
            var orderedItems = 
                from lazy in Items
                orderby lazy.Metadata.Order
                select lazy;

            this.Mode = ShutdownMode.Confirm;

            foreach (var lazy in orderedItems) {
                CurrentItem = lazy.Value;
                Console.WriteLine("Confirming " + lazy.Value + " with order=" + lazy.Metadata.Order);

                if (lazy.Value.Confirm()) {
                    continue;
                }

                // Items already confirmed are not invoked, and Mode stays Confirm.
                return false;
            }

            this.Mode = ShutdownMode.Invoke;

            foreach (var lazy in orderedItems) {
                CurrentItem = lazy.Value;
                Console.WriteLine("Invoking " + lazy.Value + " with order=" + lazy.Metadata.Order);

                lazy.Value.Invoke();
            }
            return true;
        }
    }
}
