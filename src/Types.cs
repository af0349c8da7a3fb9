using System.Runtime.InteropServices;

// The program's own classes: raw memory of these sizes, fields read at byte offsets.
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CStartApp { }
[StructLayout(LayoutKind.Sequential, Size = 744)] internal struct CMainFrame { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct CStartDoc { }
[StructLayout(LayoutKind.Sequential, Size = 216)] internal struct CStartView { }

// Dialogs: own members from +168 (an int, or a CEdit of 128 bytes then a CString at +296).
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct CPassword { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct CKakuninPassword { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct CChgPassword { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CExOption { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CShutDownMsg { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CEndDlg { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CKaijyoCode { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CKeyUnloc { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CAboutDlg { }
