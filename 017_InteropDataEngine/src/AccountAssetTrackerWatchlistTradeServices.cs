/*
 * Declares managed COM interop bindings for native account, asset-tracker, watchlist and trade
 * services, along with event handler delegate types and a file-transfer status enum. None of the
 * methods has a managed body. Each call goes to the native object, and the MarshalAs attributes
 * decide how strings, interfaces and objects cross the boundary. Most operations take a single
 * IPxComDictionary as input and hand back results as untyped IUnknown objects that the caller must
 * cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// The Guid must match the native interface ID. Because the interface is IUnknown-based, the
    /// order of the member declarations is the vtable slot order, so inserting, removing or
    /// reordering a member shifts every later call onto the wrong native slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("65EA9909-396D-4235-BE43-D74032D35B00")]
    public interface IPxAccountService :
        IPxService
    {
        /// <summary>
        /// Connection and engine are marshaled as plain IUnknown, so managed code accepts any COM
        /// object here and no type check happens until the native side uses them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
                [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine,
                [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace
        );
    
        /// <summary>
        /// The result is an untyped IUnknown object. The caller casts it to the interface it
        /// expects, and a wrong cast fails only at run time with InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAccountDisplayColumnName(
        );
    
        /// <summary>
        /// The account number goes in as a BSTR and the result comes back as a BSTR, which the
        /// marshaler turns into a managed string and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSeedMultiCurrencyAccount(
                [In, MarshalAs(UnmanagedType.BStr)] string p_bstrAcct_Num
        );
    
        /// <summary>
        /// There is no MarshalAs on the return, so the runtime's default bool marshaling for COM
        /// interface methods, VARIANT_BOOL, applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsMultiCurrency(
        );
    
    }


    /// <summary>
    /// ComVisible(false) keeps these handler delegates out of any type library exported from this
    /// assembly, while managed code can still use them as event handler types.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAccountServiceEvents_NoAccountsEventHandler(
    );

    /// <summary>
    /// ComAliasName records the type-library alias name of the parameter, while managed code sees
    /// it as the TibcoConnection type.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAlertServiceEvents_AlertEMSUpdateEventHandler([In, ComAliasName("Interop.DataEngine.TibcoConnection")] TibcoConnection ConnectionState
    );

    [ComVisible(false)]
    public delegate void IPxAlertServiceEvents_AlertStatusUpdateEventHandler(
    );


    /// <summary>
    /// This interface declares no base interface, so its first member, Init, sits in the slot
    /// directly after IUnknown's three methods.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0883BEDF-467A-428A-BA3A-23A564326F14")]
    public interface IPxAssetTrackerAccountService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace
        );

        /// <summary>
        /// The outcome comes back as one signed byte, which is not interpreted here. Callers
        /// compare the raw value, and the same holds for UpdateATAccountInformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte AddATAccount([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddATTransaction([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );

        /// <summary>
        /// The account number is passed as a null-terminated UTF-16 pointer (LPWStr), not as the
        /// BSTR used by IPxAccountService, so no length prefix is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteATAccount([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetATAccountInformation([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte UpdateATAccountInformation([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void QuoteAllPositions(
        );
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteATTransaction([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );

        /// <summary>
        /// This lookup is keyed by a plain account-number string rather than a dictionary, and like
        /// GetATAccountInformation it returns an untyped object to be cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetNonQuotableSecurities([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateQuote([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );

    }



    /// <summary>
    /// No member has an explicit value, so they are numbered 0 to 3 in declaration order, and
    /// reordering or inserting a member changes their integer values.
    /// </summary>
    public enum FileTransferStatus
    {
        FT_FILE_DOWNLOAD_FAILED,
        FT_FILE_DOWNLOAD_SUCCESS,
        FT_FILE_UPLOAD_FAILED,
        FT_FILE_UPLOAD_SUCCESS
    }




    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0F9516A2-9BDE-11D5-960C-0050DAB76BC5"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.DataEngine.IPxWatchlistServiceEvents\0\0")]
    public partial class FPxWatchlistServiceClass :
        IPxWatchlistService,
        FPxWatchlistService,
        IPxWatchlistServiceEvents_Event
    {
        /// <summary>
        /// Each method is extern with InternalCall, so the runtime routes the call to the COM
        /// object behind this creatable class. Being public virtual lets each one stand as the
        /// implementation of the matching member of the interfaces this class lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace
        );
    
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetListOfWatchlists([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetListOfIndexSymbols(
        );
    
        /// <summary>
        /// The whole index list travels as one BSTR rather than a collection, so the caller must
        /// build the string in the form the native service parses, and the same applies to
        /// PutListOfMktBrdthSymbols.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutListOfIndexSymbols([In, MarshalAs(UnmanagedType.BStr)] string index_list
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutListOfMktBrdthSymbols([In, MarshalAs(UnmanagedType.BStr)] string sMktBrdth_List
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EditWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        /// <summary>
        /// Refresh takes a raw IUnknown argument instead of an IPxComDictionary, so any COM object
        /// passes managed checks and returns nothing to report on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh([In, MarshalAs(UnmanagedType.IUnknown)] object pIRs
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OperationOnWLDatabase([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    }



    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C44C8B48-8049-11D5-95FB-0050DAB76BC5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Interop.DataEngine.IPxTradeServiceEvents\0\0")]
    public partial class FPxTradeServiceClass :
        IPxTradeService,
        FPxTradeService,
        IPxTradeServiceEvents_Event
    {
        /// <summary>
        /// This Init takes two more arguments than the watchlist Init: a Services value, whose
        /// type-library alias ComAliasName records, and a second IUnknown data-engine object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
                                 [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine,
                                 [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace,
                                 [In, ComAliasName("Interop.DataEngine.Services")] Services TradeSvcCode, [In, MarshalAs(UnmanagedType.IUnknown)] object pIDataEngine
        );
    
        /// <summary>
        /// bExecute has no MarshalAs, so default COM bool marshaling applies. The result comes back
        /// as a BSTR converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string EnterTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bExecute
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectedTaxLot([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetRecentSymbols([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    
        /// <summary>
        /// Unlike EnterTrade, this call takes no execute flag and returns nothing, so its outcome
        /// is not visible through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnterPreTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict
        );
    }

}
