/*
 * Event data naming the startup item that has just become current, raised before that item runs.
 */
using System;

namespace Tellevex.Kali.Common.Sequence
{
    public class StartupSequenceEventArgs: EventArgs
    {
        public StartupSequenceEventArgs(IStartupSequenceItem item)
        {
            this.Item = item;
        }

        public IStartupSequenceItem Item { get; private set; }
    }
}
