/*
 * Receives margin-calculation update calls from a COM event source and hands the two strings and
 * the object argument unchanged to one stored delegate.
 */
using System.Runtime.InteropServices;
namespace NETDataEngine
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPxMarginCalcServiceEvents_SinkHelper: IPxMarginCalcServiceEvents
	{
		public int m_dwCookie;
		public IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler m_MarginCalcServiceUpdateDelegate;
		
        
        /// <summary>
        /// Call the delegates of the events which is raised
        /// </summary>
		public void MarginCalcServiceUpdate(string a, string b, object c)
		{
			// A null delegate means nobody subscribed, so the call returns without doing anything.
			if (m_MarginCalcServiceUpdateDelegate != null)
			{
				m_MarginCalcServiceUpdateDelegate(a, b, c);	// raise event
				return;
			}
			return;
		}
        internal IPxMarginCalcServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_MarginCalcServiceUpdateDelegate = null;
        }
    }
}
