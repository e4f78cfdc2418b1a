namespace NETDataEngine
{

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>This class responds to events sent by Class <see cref='NETDataEngine.PxService'/>.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxServiceEvents_SinkHelper : IPxServiceEvents
    {
    /// <summary>
    /// Null means new-data notifications are ignored until the host registers a handler.
    /// </summary>
    public IPxServiceEvents_onNewDataEventHandler m_onNewDataDelegate;

        /// <summary>Stores the connection cookie.</summary>
    public int m_dwCookie;

        /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
    public void onNewData(string a)
    {
      // The null check ensures an unregistered handler causes no exception on the notification
      // path.
      if (null != m_onNewDataDelegate) {
        m_onNewDataDelegate(a);
        
        return;
      }
    }

        /// <summary>Constructs new <see cref='NETDataEngine.IPxServiceEvents_SinkHelper' /> instance.</summary>
    internal IPxServiceEvents_SinkHelper() {
			// Zero until a connection cookie is assigned.
			this.m_dwCookie = 0;
      this.m_onNewDataDelegate = null;
		}
	}
}
