/*
 * Holds Windows message numbers that TextBoxEx matches in WndProc, plus others, and imports
 * user32's HideCaret, which TextBoxEx uses to hide the native caret it paints over.
 */
using System;
using System.Runtime.InteropServices;

namespace Dravenex.Windows.Forms
{
    /// <summary>
    /// contains win32 api calls and constants
    /// </summary>
    public class win32
    {
        public const int WM_LBUTTONDBLCLK = 515;
        public const int WM_KEYDOWN = 256;
        public const int WM_KEYUP = 257;
        public const Int32 WM_PAINT = 15;
        public const Int32 WM_ERASEBKGND = 20;
        public const Int32 WM_PRINT = 791;

        //hide caret
        [DllImport("user32.dll")]
        public static extern bool HideCaret(IntPtr hWnd);
    }
}
