/*
 * Declares the COM IOleCommandTarget interface so managed code can query and run commands on an
 * OLE object. The GUID and IUnknown-based layout must match the native interface exactly.
 */
namespace HtmlEditor.IOleCommandTarget
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Method order fixes the vtable slots, so QueryStatus must stay before Exec.
    /// </summary>
    [ComImport]
    [ComVisible(true)]
    [Guid("b722bccb-4e68-101b-a2bc-00aa00404770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IOleCommandTarget
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing; SizeParamIndex = 1 makes
        /// prgCmds marshal with cCmds entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryStatus(
               [In] ref Guid pguidCmdGroup, // pguidCmdGroup
               [In, MarshalAs(UnmanagedType.U4)]
               uint cCmds, // cCmds
               [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
               OLECMD[] prgCmds, // prgCmds
               [In, Out]
               ref IntPtr pCmdText // pCmdText
               );

        /// <summary>
        /// Runs command nCmdID from the group, with pvaIn and pvaOut marshalled as VARIANTs; a zero
        /// return means success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Exec(
               [In]
               ref Guid pguidCmdGroup, // pguidCmdGroup
               [In, MarshalAs(UnmanagedType.U4)]
               uint nCmdID, // nCmdID
               [In, MarshalAs(UnmanagedType.U4)]
               uint nCmdExecOpt, // nCmdExecOpt
               [In, Out, MarshalAs(UnmanagedType.Struct)]
               ref Object pvaIn, // pvaIn
               [In, Out, MarshalAs(UnmanagedType.Struct)]
               ref Object pvaOut // pvaOut
               );

    };
}
