namespace torneTec.MotionDeskDefinitionsLib
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface to manage the list of keywords, Add/Remove or Get the Keywords.
    /// </summary>
    [ComImport]
    [Guid("7801ECC2-C514-4C0E-A33A-F90F84B22071")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IKeywordManager
    {
        /// <summary>
        /// Method to fetch the list of keywords present
        /// </summary>
        /// <returns>List of keywords</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetKeywords();

        /// <summary>
        /// Method to add a new keyword
        /// </summary>
        /// <param name="keyword">Keyword to be added</param>
        void AddKeyword([MarshalAs(UnmanagedType.BStr)]string keyword);
    }
}
