/*
 * Win32 imports for the borderless windows: ReleaseCapture followed by WM_NCLBUTTONDOWN with
 * HT_CAPTION starts a title-bar drag, and EM_SETCUEBANNER sets an edit box's placeholder text.
 */
using System;
using System.Runtime.InteropServices;

namespace DotmSetup {
    internal static class Native {
        public const int WM_NCLBUTTONDOWN=0xA1;public const int HT_CAPTION=0x2;public const int EM_SETCUEBANNER=0x1501;
        [DllImport("user32.dll")] public static extern bool ReleaseCapture();
        [DllImport("user32.dll")] public static extern IntPtr SendMessage(IntPtr hWnd,int msg,IntPtr wParam,IntPtr lParam);
        [DllImport("user32.dll",CharSet=CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd,int msg,IntPtr wParam,string lParam);
    }
}
