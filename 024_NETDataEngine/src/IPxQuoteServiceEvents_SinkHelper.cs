/*
 * Receives quote-service callbacks from a COM event source and relays each of the six kinds to its
 * own stored delegate, passing the arguments through unchanged. Every delegate field starts null
 * and the cookie starts at zero; the code that subscribes fills them in, and a callback whose
 * delegate is still null is dropped.
 */
using System.Runtime.InteropServices;
namespace NETDataEngine
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPxQuoteServiceEvents_SinkHelper: IPxQuoteServiceEvents
	{
		/// <summary>
		/// Public and zeroed at construction; nothing here reads it, so the registering code owns
		/// its value.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// There is one delegate field per callback below; assigning a field is what makes that
		/// callback reach managed code.
		/// </summary>
		public IPxQuoteServiceEvents_QuoteTableUpdateEventHandler					m_QuoteTableUpdateDelegate;
		public IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler			m_QuoteTableUpdateCompleteDelegate;
		public IPxQuoteServiceEvents_ReadyToStreamEventHandler						m_ReadyToStreamDelegate;
		public IPxQuoteServiceEvents_StreamingStatusEventHandler					m_StreamingStatusDelegate;
		public IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler			m_QuoteUpdateIntervalChangedDelegate;
		public IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler			m_UpdateNetStreamingBalanceDelegate;



        /// <summary>
        /// Call the delegates of the events which is raised
        /// </summary>
		public void QuoteTableUpdate()
		{
			if (m_QuoteTableUpdateDelegate != null)
			{
				m_QuoteTableUpdateDelegate();	// raise event
				return;
			}
			return;
		}
		public void QuoteTableUpdateComplete()
		{
			if (m_QuoteTableUpdateCompleteDelegate != null)
			{
				m_QuoteTableUpdateCompleteDelegate();	// raise event
				return;
			}
			return;
		}
		public void ReadyToStream(int a, int b)
		{
            // Unlike its neighbours it has no return inside the if, but the outcome is the same:
            // the call is forwarded only when a delegate is set.
            if (m_ReadyToStreamDelegate != null)
            {
                m_ReadyToStreamDelegate(a, b);	// raise event
            }

            return;
		}
		public void StreamingStatus(StreamingStatusCodes a)
		{
			if (m_StreamingStatusDelegate != null)
			{
				m_StreamingStatusDelegate(a);	// raise event
				return;
			}
			return;
		}
		public void QuoteUpdateIntervalChanged(QuoteUpdateInterval a)
		{
            if (m_QuoteUpdateIntervalChangedDelegate != null)
            {
                m_QuoteUpdateIntervalChangedDelegate(a);	// raise event
            }

            return;
		}
		public void UpdateNetStreamingBalance(double a, double b, double c)
		{
			if (m_UpdateNetStreamingBalanceDelegate != null)
			{
				m_UpdateNetStreamingBalanceDelegate(a, b, c);	// raise event
				return;
			}
			return;
		}

        /// <summary>
        /// Internal, so only code inside the assembly can create a sink.
        /// </summary>
        internal IPxQuoteServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_QuoteTableUpdateDelegate = null;
            m_QuoteTableUpdateCompleteDelegate = null;
            m_ReadyToStreamDelegate = null;
            m_StreamingStatusDelegate = null;
            m_QuoteUpdateIntervalChangedDelegate = null;
            m_UpdateNetStreamingBalanceDelegate = null;
        }

    }
}
