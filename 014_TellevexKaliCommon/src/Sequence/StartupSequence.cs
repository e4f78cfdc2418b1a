/*
 * Runs the startup items found by composition in ascending Order metadata, stopping at the first
 * item whose Invoke returns false. The class is a shared export, so one instance serves all
 * importers. Before each item runs, CurrentItem is set, which raises OnChanged so listeners can
 * follow progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Tellevex.Kali.Common.Sequence
{
    [Export(typeof(IStartupSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StartupSequence : IStartupSequence
    {
        #region IStartupSequence

        public event EventHandler<StartupSequenceEventArgs> OnChanged;

        [ImportingConstructor]
        public StartupSequence()
        {
        }

        [ImportMany]
        public IEnumerable<Lazy<IStartupSequenceItem, IStartupSequenceItemData>> Items { get; set; }

        private IStartupSequenceItem currentItem = null;
        public IStartupSequenceItem CurrentItem 
        { 
            get
            {
                return currentItem;
            }
            private set
            {
                currentItem = value;
                if (OnChanged != null)
                    OnChanged(this, new StartupSequenceEventArgs(value));
            }
        }

        public bool Invoke()
        {
            // Sorting reads only metadata, so an item is not created until Value is read in the
            // loop; items with equal Order run in the order composition supplied them.
            var orderedStartupSequenceItems = from lazy in Items orderby lazy.Metadata.Order select lazy;

            foreach (var item in orderedStartupSequenceItems)
            {
                Console.WriteLine("Invoking " + item.Value + " with order=" + item.Metadata.Order);
                CurrentItem = item.Value;
                if (!item.Value.Invoke())
                {
                    // Later items are not invoked after a failure, and CurrentItem stays on the
                    // item that failed.
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
