namespace NETDataEngine {
   using System.Runtime.InteropServices;

   /// <summary>
   /// The event interface to provide a call back to client application.
   /// </summary>
   [ComImport]
   [Guid("C44C8B42-8049-11D5-95FB-0050DAB76BC5")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   [TypeLibType(TypeLibTypeFlags.FHidden)]
   public interface IPxServiceEvents {
      /// <summary>
      /// Called when new data is available.
      /// </summary>
      /// <param name="a_hint">
      /// Containing information like key of news story whose status is updated. 
      /// </param>
      void onNewData([In, MarshalAs(UnmanagedType.BStr)] string a_hint);
   }

   /// <summary>
   /// Interface to define all methods and all the properties available in
   /// IPxService class.
   /// </summary>
   [ComImport]
   [Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IPxService {
      /// <summary>
      /// Intializes the object with connection, JetEngine object and Ixtrace
      /// interface.
      /// </summary>
      /// <param name="pIConnection">
      /// Connection interface pointer from host application(Navigator).
      /// </param>
      /// <param name="pIJetEngine">
      /// JetEnginem interface pointer from host application(Navigator).
      /// </param>
      /// <param name="pIPxCTrace">
      /// IPxCTrace interface pointer from host applicaton(Navigator).
      /// </param>
      void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
      
      /// <summary>
      /// Requests for news to server.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// Result dictionary object containing status of request.
      /// </returns>
      [return: MarshalAs(UnmanagedType.IUnknown)]
      object Request([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
      
      /// <summary>
      /// Returns result dictionary as received while last request.
      /// </summary>
      /// <returns>
      /// Result dictionary object containing status of last request.
      /// </returns>
      [return: MarshalAs(UnmanagedType.IUnknown)]
      object Requery([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
   }

   /// <summary>
   /// Interface to define all methods and all the properties available in
   /// IPxStreamingNewsService class.
   /// </summary>
   [ComImport]
   [Guid("C227E9E9-949B-4BCD-BBD8-4FE3F62DD649")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IPxStreamingNewsService {
      /// <summary>
      /// Intializes the object with connection, JetEngine object and Ixtrace
      /// interface.
      /// </summary>
      /// <param name="pIConnection">
      /// Connection interface pointer from host application(Navigator).
      /// </param>
      /// <param name="pIJetEngine">
      /// JetEnginem interface pointer from host application(Navigator).
      /// </param>
      /// <param name="pIPxCTrace">
      /// IPxCTrace interface pointer from host applicaton(Navigator).
      /// </param>
      void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
      
      /// <summary>
      /// Requests for news story to server.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestNewsStory([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
      
      /// <summary>
      /// Requests for popup news story to server.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestPopupNewsStory([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

      /// <summary>
      /// Requests for streaming profile news stories to server.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestStreamingProfile([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

      /// <summary>
      /// Requests for historical search to server.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
      
      /// <summary>
      /// Requests for next historical search to server on a given request.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestNextHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

      /// <summary>
      /// Stops on going streaming profile news request for the given key.
      /// </summary>
      /// <param name="szKey">
      /// Profile key of the request which needs to be stopped.
      /// </param>
      /// <returns>
      /// TRUE if request sent successfully. False otherwise.
      /// </returns>
      bool StopStreamingProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
      
      /// <summary>
      /// Stops on going historical news request for the given key.
      /// </summary>
      /// <param name="szKey">
      /// Profile key of the request which needs to be stopped.
      /// </param>
      /// <returns>
      /// TRUE if request sent successfully. False otherwise.
      /// </returns>
      bool StopHistoricProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
      
      /// <summary>
      /// Requests for streaming profile on streaming quote list.
      /// </summary>
      /// <param name="szQuoteList">
      /// List of quotes for which news is requested.
      /// </param>
      /// <returns>
      /// TRUE if request sent successfully. False otherwise.
      /// </returns>
      bool RequestStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);
      
      /// <summary>
      /// Stops on going streaming profile on streaming quote list.
      /// </summary>
      /// <param name="szQuoteList">
      /// List of quotes for which news is to be stopped.
      /// </param>
      /// <returns>
      /// TRUE if request sent successfully. False otherwise.
      /// </returns>
      bool StopStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);

      /// <summary>
      /// Sets AlertShown variable of given story ID as true.
      /// </summary>
      /// <param name="szStoryID">
      /// StoryID of news to update AlertShown field.
      /// </param>
      void SetAlertShownFieldValue([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);
      
      /// <summary>
      /// Processes all outbound queued messages.
      /// </summary>
      void ProcessOutboundQueuedMessages();

      /// <summary>
      /// Returns all providers.
      /// </summary>
      /// <param name="szProvidersList">
      /// All providers for which news profile is requested.
      /// </param>
      void RequestProviders([MarshalAs(UnmanagedType.BStr)] out string szProvidersList);
      
      /// <summary>
      /// Returns all news types.
      /// </summary>
      /// <param name="szNewsTypes">
      /// All news types for which news profile is requested.
      /// </param>
      void RequestNewsTypes([MarshalAs(UnmanagedType.BStr)] out string szNewsTypes);
      
      /// <summary>
      /// Returns all sectors for which news needs to be fetched.
      /// </summary>
      /// <param name="szSectors">
      /// All sectors.
      /// </param>
      void RequestSectors([MarshalAs(UnmanagedType.BStr)] out string szSectors);

      /// <summary>
      /// Modifies profile string into database.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Dictionary object containing profile string filters.
      /// </param>
      void ModifyProfileIntoDB([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
      
      /// <summary>
      /// Returns result dictionary as received while last request.
      /// </summary>
      /// <returns>
      /// Result dictionary object containing status of last request.
      /// </returns>
      [return: MarshalAs(UnmanagedType.IUnknown)]
      object Requery([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
      
      /// <summary>
      /// Requests for symbol translate to server.
      /// </summary>
      /// <param name="szSymbols">
      /// List of symbols to be translated.
      /// </param>
      /// <returns>
      /// TRUE if request send successfully. FALSE otherwise.
      /// </returns>
      bool RequestSymbolTranslate([In, MarshalAs(UnmanagedType.BStr)] string szSymbols);
      
      /// <summary>
      /// Sets update interval structure.
      /// </summary>
      /// <param name="newsInterval">
      /// Update interval structure to set.
      /// </param>
      void SetNewsUpdateInterval([In] tagNewsUpdateInterval newsInterval);
      
      /// <summary>
      /// Executes run time query.
      /// </summary>
      /// <param name="szQuery">
      /// Query to be executed.
      /// </param>
      void ExecuteDBQuery([In, MarshalAs(UnmanagedType.BStr)] string szQuery);
      
      /// <summary>
      /// Requests for News manually on selected server or on client request.
      /// </summary>
      /// <param name="pIPxCOMDict">
      /// Com dictionary object containing request filters.
      /// </param>
      void RequestManualUpdateNews([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

      /// <summary>
      /// Returns TRUE if application is streaming.
      /// </summary>
      /// <returns>
      /// Returns true is application is streaming.
      /// </returns>
      bool IsNewsStreaming();
      
      /// <summary>
      /// Get streaming news source server.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetStreamingServer();
      
      /// <summary>
      /// Updates historical news flag to be viewed.
      /// </summary>
      /// <param name="bzSymbol">symbol for which news items flag should be set to view.</param>
      void UpdateNewsViewed([In, MarshalAs(UnmanagedType.BStr)] string bzSymbol, [In] int bViewed);

      /// <summary>
      /// Checks if news has been read or not.
      /// </summary>
      /// <param name="szStoryID">StoryID of news to check for read attribute.</param>
      bool IsNewsRead([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);

      /// <summary>
      /// Modifies stories received from back office database.
      /// </summary>
      /// <param name="pIPxCOMDict"></param>
      void ModifyStoryIntoDB([In, MarshalAs(UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

      /// <summary>
      /// Get update interval structure.
      /// </summary>
      /// <param name="pNewsUpdateInterval">
      /// Update interval structure.
      /// </param>
      void GetNewsUpdateInterval(out tagNewsUpdateInterval pNewsUpdateInterval);
   }

   /// <summary>
   /// Delegate event to provide call back to client application from 
   /// PxMainDll when the news status for this client is changed.
   /// </summary>
   /// <param name="newStatus">
   /// New status values.
   /// </param>
   /// <see cref="NewsStatusCodes"/>
   [ComVisible(false)]
   public delegate void IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler([In, ComAliasName("NETDataEngine.NewsStatusCodes")] NewsStatusCodes newStatus);
   
   /// <summary>
   /// Delegate event to provide call back to client application from PxMainDll 
   /// when the NewsUpdateInterval for this client is changed.
   /// </summary>
   /// <param name="newStatus">
   /// New update interval values.
   /// </param>
   /// <see cref="tagNewsUpdateInterval"/>
   [ComVisible(false)]
   public delegate void IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler([In] tagNewsUpdateInterval newStatus);
}
