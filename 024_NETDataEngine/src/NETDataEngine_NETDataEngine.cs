/*
 * Declares managed wrappers for COM service objects covering trade, account, activate-tool, alert,
 * watchlist, tax lot, tax lot chart and time-and-sales services, along with the delegates used for
 * their events. Each ComImport class has no managed bodies: its extern InternalCall methods are
 * routed by the runtime to the COM object created from the class GUID. Its ComSourceInterfaces
 * entry is a null-separated list of event interface names ended by a double null, which lets
 * managed code subscribe to the object's events. Arguments and results cross the boundary as
 * IUnknown objects, BSTR strings and IPxComDictionary or IPxCTrace interfaces, so each signature
 * must match the native definition exactly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    /// <summary>
    ///  The file transfer type.
    /// </summary>
    public enum FileTransferStatus
    {
        /// <summary>
        /// Members take implicit values 0 to 3 in declaration order, so inserting or reordering
        /// them changes the number every existing member maps to.
        /// </summary>
        FT_FILE_DOWNLOAD_FAILED,
        FT_FILE_DOWNLOAD_SUCCESS,
        FT_FILE_UPLOAD_FAILED,
        FT_FILE_UPLOAD_SUCCESS,
    }

    /// <summary>
    ///  The Trade service type.
    /// </summary>
    [ComImport()]
    [Guid("C44C8B48-8049-11d5-95FB-0050DAB76BC5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("NETDataEngine.IPxTradeServiceEvents\0\0")]
    public partial class FPxTradeServiceClass : IPxTradeService, FPxTradeService, IPxTradeServiceEvents_Event
    {
        /// <summary>
        /// Unlike the three-argument Init of the other service classes, this one also carries a
        /// Services value and a data engine object marshalled as IUnknown.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace, [In][ComAliasName("NETDataEngine.Services")]
NETDataEngine.Services TradeSvcCode, [In][MarshalAs(UnmanagedType.IUnknown)] object pIDataEngine);

        /// <summary>
        /// The BSTR result is copied into a managed string and then freed by the marshaller.
        /// bExecute is a bool, which COM interop marshals by default as a VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EnterTrade([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bExecute);

        /// <summary>
        /// Results marked IUnknown arrive as a plain object wrapping the COM pointer, so callers
        /// must cast it to the interface they expect. Because no PreserveSig is set, a failing
        /// HRESULT from any of these calls surfaces as an exception rather than a return code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectedTaxLot([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetRecentSymbols([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void EnterPreTrade([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    ///  The Account service type.
    /// </summary>
    [ComImport()]
    [Guid("65EA9909-396D-4235-BE43-D74032D35B00")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxAccountService : IPxService
    {
        /// <summary>
        /// Managed interface inheritance adds no base members to a COM vtable, so Init, Request and
        /// Requery are declared again here. Slot order follows declaration order, so reordering or
        /// inserting members here makes calls land on the wrong native method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAccountDisplayColumnName();
        /// <summary>
        /// The account number string is marshalled as a BSTR for the duration of the call, and the
        /// result is returned as another BSTR copied into a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSeedMultiCurrencyAccount([In][MarshalAs(UnmanagedType.BStr)] string p_bstrAcct_Num);
        /// <summary>
        /// The native VARIANT_BOOL result is converted to a managed bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsMultiCurrency();
    }

    /// <summary>
    ///  The delegate for the no accounts event.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void IPxAccountServiceEvents_NoAccountsEventHandler();

    /// <summary>
    ///  The interface of activate tool service event.
    /// </summary>
    [ComImport()]
    [Guid("AD933C45-E42D-491C-BA04-722365EB283E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxActivateToolServiceEvents
    {
        /// <summary>
        /// nTab is a 16-bit short because the vtable signature fixes its width, and bInNewWindow
        /// crosses as a VARIANT_BOOL. The FHidden flag on this interface only hides it from type
        /// library browsers and does not change how calls are made.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InvokeHelper([In][MarshalAs(UnmanagedType.BStr)] string bszHelperID, [In] short nTab, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bInNewWindow);
    }

    /// <summary>
    ///  The delegate for alert EMS update event.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void IPxAlertServiceEvents_AlertEMSUpdateEventHandler([In][ComAliasName("NETDataEngine.TibcoConnection")] TibcoConnection ConnectionState);

    /// <summary>
    ///  The Watchlist service type.
    /// </summary>
    [ComImport()]
    [Guid("0F9516A2-9BDE-11d5-960C-0050DAB76BC5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("NETDataEngine.IPxWatchlistServiceEvents\0\0")]
    public partial class FPxWatchlistServiceClass : IPxWatchlistService, FPxWatchlistService, IPxWatchlistServiceEvents_Event
    {

        /// <summary>
        /// Uses the same three-argument Init shape as the account, tax lot, tax lot chart and
        /// time-and-sales services.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetListOfWatchlists([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Takes no arguments, unlike the other Get methods on this class, which each take an
        /// IPxComDictionary.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetListOfIndexSymbols();

        /// <summary>
        /// The index list and the market breadth list are each passed as a single BSTR string
        /// rather than as a collection, and nothing is returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PutListOfIndexSymbols([In][MarshalAs(UnmanagedType.BStr)] string index_list);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PutListOfMktBrdthSymbols([In][MarshalAs(UnmanagedType.BStr)] string sMktBrdth_List);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWatchlist([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddWatchlist([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void EditWatchlist([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteWatchlist([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Takes an arbitrary COM object marshalled as IUnknown instead of a dictionary, and
        /// returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh([In][MarshalAs(UnmanagedType.IUnknown)] object pIRs);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Like Add, Edit and Delete, this call receives all of its input through the dictionary
        /// and reports failure only through an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OperationOnWLDatabase([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    ///  The Tax Lots service type.
    /// </summary>
    [ComImport()]
    [Guid("813FABCE-68EF-4759-95B9-3AF1EB44C492")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("NETDataEngine.IPxTaxLotsServiceEvents\0\0")]
    public partial class FPxTaxLotsServiceClass : IPxService, FPxTaxLotsService, IPxTaxLotsServiceEvents_Event
    {

        /// <summary>
        /// Implements the generic IPxService rather than a service-specific interface, so only the
        /// three generic members Init, Request and Requery are declared.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    ///  The Tax Lots chart service type.
    /// </summary>
    [ComImport()]
    [Guid("EF986689-AF36-4145-A1EE-958ABC774288")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("NETDataEngine.IPxTaxLotChartsServiceEvents\0\0")]
    public partial class FPxTaxLotChartsServiceClass : IPxTaxLotChartsService, FPxTaxLotChartsService, IPxTaxLotChartsServiceEvents_Event
    {

        /// <summary>
        /// Of the service classes here, this is the only one that declares no Requery, so callers
        /// can only fetch data through Request.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    ///  The Time Sales service type.
    /// </summary>
    [ComImport()]
    [Guid("9999C240-98A3-11D5-9841-00B0D066364A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("NETDataEngine.IPxTimeSalesServiceEvents\0\0")]
    public partial class FPxTimeSalesServiceClass : IPxService, FPxTimeSalesService, IPxTimeSalesServiceEvents_Event, IPxStreamingService
    {

        /// <summary>
        /// This is the only class here that also implements IPxStreamingService. That interface
        /// adds Activate, Deactivate and SubscribeForFpsFields alongside the generic Init, Request
        /// and Requery.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Activate and Deactivate take no arguments and return nothing, so any native failure is
        /// visible only as an exception raised from the HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();

        /// <summary>
        /// The requested fields are passed as one BSTR string rather than as an array.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeForFpsFields([In][MarshalAs(UnmanagedType.BStr)] string fields);
    }
}
