/*
 * Declares the running slide-show window interface, whose View navigates the show and whose HWND
 * reports its native window handle as an int.
 */
using System;
using System.Runtime.InteropServices;
using Marshal = System.Runtime.InteropServices.Marshal;
using System.Security;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("91493453-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    public interface SlideShowWindow
    {
        [DispId(2003)]
        SlideShowView View { [DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2010)]
        int HWND { [DispId(2010)] get; }
    }

}
