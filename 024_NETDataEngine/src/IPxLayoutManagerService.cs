/*
 * Declares the imported layout manager interface, which reads, saves and deletes layouts and their
 * components, stores seed dictionaries, and persists window and frame sizes. Most writes take a
 * parameter dictionary, while reads return IUnknown objects or a record set through an out
 * parameter. Init is declared third, and because vtable slots follow declaration order, members
 * must not be reordered even though Init is presumably called first.
 */
using System;

namespace NETDataEngine
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("FF5CD931-BFF6-11D5-8157-00B0D03B1F6C")]
    public interface IPxLayoutManagerService
    {
        #region Members
        /// <summary>
        /// Takes no arguments and returns the layouts as an untyped IUnknown that callers must
        /// cast.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetLayouts();

        /// <summary>
        /// Layout IDs are passed as BSTR strings.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetLayoutComponents([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLayoutID);

        /// <summary>
        /// Init takes the same three arguments as the other services: an untyped connection, an
        /// untyped engine and a typed trace object.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxCTrace pIPxCTrace);

        /// <summary>
        /// DeleteLayout and DeleteLayoutComponents take only an ID string and return nothing.
        /// </summary>
        void DeleteLayout([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLayoutID);

        /// <summary>
        /// The ID comes first and the seed dictionary second.
        /// </summary>
        void SaveLayoutSeed([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLayoutID, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pSeedDictionary);

        /// <summary>
        /// Saving returns a BSTR string rather than a status code.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SaveLayouts([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        void DeleteLayoutComponents([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLayoutID);

        /// <summary>
        /// Like SaveLayouts, this saves from a dictionary and returns a string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SaveLayoutComponents([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Takes only a parameter dictionary and returns nothing.
        /// </summary>
        void UpdateOrderPostion([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// The argument order is the reverse of SaveLayoutSeed: the seed dictionary comes first and
        /// the ID second.
        /// </summary>
        void SaveLayoutComponentSeed([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pSeedDictionary, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szID);

        /// <summary>
        /// An SQL text goes in, and the record set comes back through an out parameter marshaled as
        /// IUnknown rather than as the return value.
        /// </summary>
        void GetWindowSizes([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szSQL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out System.Object ppRecordSet);

        /// <summary>
        /// Takes only a parameter dictionary and returns nothing.
        /// </summary>
        void SaveMDIFrameSize([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);


        #endregion
    }
}
