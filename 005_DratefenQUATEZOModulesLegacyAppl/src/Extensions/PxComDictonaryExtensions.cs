using System;
using Interop.SelbeVex; 


namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Extensions
{
    public static class PxComDictonaryExtensions
    {
        /// <summary>
        /// Tests for a key by reading it, since the indexer throws for unknown or null keys.
        /// </summary>
        public static bool Contains(this IPxComDictionary dictonary,string key)
        {
            bool ret = false;

            try
            {
                // Any exception other than the argument kinds caught below propagates to the
                // caller.
                string value = (string)dictonary[key];
                // Reached only when the indexer returned without throwing.
                ret = true;

            }
            catch (ArgumentOutOfRangeException)
            {
                //Do nothing ex. Contains ex intentonally 
            }
            catch (ArgumentNullException)
            {
                //Do nothing ex. Contains ex intentonally 
            }
            catch (ArgumentException)
            {
                //Do nothing ex. Contains ex intentonally 
                // null key most likely 
            }

            return ret; 
        }
    }
}
