/*
 * Runs an ordered list of filters over one context passed by reference, so each filter sees what
 * earlier ones changed; the result is true only if every filter that ran returned true.
 */
using System.Collections.Generic;

namespace Tellevex.Kali.Common.Abstractions
{
    public class FilterChain<T> : List<IFilter<T>>
    {
        public bool Process(ref T context, bool stopOnFailure)
        {
            bool result = true;

            foreach (IFilter<T> filter in this)
            {
                if (!filter.Process(ref context))
                {
                    result = false;
                }
                // Without stopOnFailure the remaining filters still run after a failure, and the
                // false result is kept.
                if (stopOnFailure && !result)
                {
                    break;
                }
            }

            return result;
        }

        public bool Process(ref T context)
        {
            return Process(ref context, false);
        }
    }
}
