/*
 * Reads and writes layout lists at a location; loaded layouts come back through the out parameter.
 */
using System.Collections.Generic;

namespace Tellevex.Kali.Common.Service
{
    public interface ILayoutStorage
    {
        bool LoadLayouts(string location, out List<LayoutProperties> layouts);
        bool SaveLayouts(string location, List<LayoutProperties> layouts);
    }
}
