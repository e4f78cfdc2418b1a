/*
 * Event data carrying the shutdown sequence item involved and the shutdown mode, both fixed at
 * construction.
 */
using System;

namespace Tellevex.Kali.Common.Sequence
{
    public class ShutdownSequenceEventArgs: EventArgs
    {
        public ShutdownSequenceEventArgs(IShutdownSequenceItem item, ShutdownMode mode)
        {
            this.Item = item;
            this.Mode = mode;
        }

        public IShutdownSequenceItem Item { get; private set; }
        public ShutdownMode Mode { get; private set; }
    }
}
