/*
 * Receives multi-leg quote updates through IPxMultiLegQuoteServiceEvents and passes the parameters
 * string unchanged to m_MultiLegQuoteUpdateDelegate, dropping the update when that field is null.
 * m_dwCookie starts at 0, and nothing here reads it.
 */
namespace NETDataEngine
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxMultiLegQuoteServiceEvents_SinkHelper : IPxMultiLegQuoteServiceEvents
    {
        public IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler m_MultiLegQuoteUpdateDelegate;
        public int m_dwCookie = 0;

        internal IPxMultiLegQuoteServiceEvents_SinkHelper()
        {
        }

        public void MultiLegQuoteUpdate(string parameters)
        {
            if (this.m_MultiLegQuoteUpdateDelegate != null)
            {
                this.m_MultiLegQuoteUpdateDelegate(parameters);
            }
        }
    }
}
