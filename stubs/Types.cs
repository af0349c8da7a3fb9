// Stand-in for the Win32, MFC and ATL types that src/Module1.cs names. Objects are raw memory, as
// in the original: a type is empty unless code reads its fields or allocates it.
using System.Runtime.InteropServices;

namespace ATL
{
    // CStringT and CSimpleStringT: one pointer to a NUL-terminated UTF-16 buffer.
    internal unsafe struct CStringT
    {
        public char* m_pszData;
    }

    internal unsafe struct CSimpleStringT
    {
        public char* m_pszData;
    }

    internal struct ba { }
    internal struct IAtlStringMgr { }
    internal struct CAtlTransactionManager { }
    internal struct CAtlComModule { }
}

// Handles: the stand-in's handles are small numbers, never dereferenced.
internal struct HWND__ { }
internal struct HDC__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }

// MFC objects. +0 of every CObject holds its class's VirtualTable*; a CWnd's handle (int) is at +32.
internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CEdit { }
internal struct CDialog { }
internal struct CFrameWnd { }
internal struct CView { }
internal struct CWinApp { }
internal struct CWinThread { }
internal struct CMenu { }
internal struct CControlBar { }
internal struct CStatusBar { }
internal struct CToolBar { }
internal struct CException { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CPrintInfo { }
internal struct CFileFind { }
internal struct CStdioFile { }
internal struct CFileException { }
internal struct COccManager { }
internal struct CPaintDC { }
internal struct AFX_MODULE_STATE { }

// m_hDC (int) at +4.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }

// m_bModified at +72.
internal struct CDocument
{
    internal struct CDocumentAdapter { }
}

internal unsafe struct CDocTemplate
{
    public CRuntimeClass* m_pDocClass;
    public CRuntimeClass* m_pFrameClass;
    public CRuntimeClass* m_pViewClass;
}

[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CSingleDocTemplate { }

internal struct CCommandLineInfo
{
    // 0 is FileNew.
    public int m_nShellCommand;
}

internal unsafe struct CRuntimeClass
{
    public char* m_lpszClassName;
    public int m_nObjectSize;
    public delegate*<CObject*> m_pfnCreateObject;
    public delegate*<CRuntimeClass*> m_pfnGetBaseClass;
}

internal unsafe struct CDataExchange
{
    public int m_bSaveAndValidate;
    public CWnd* m_pDlgWnd;
}

// The table of virtual functions: one function pointer for each virtual that the stand-in calls.
internal unsafe struct VirtualTable
{
    public void* GetMessageMap;
    public void* PreCreateWindow;
    public void* DoDataExchange;
    public void* OnInitDialog;
    public void* OnOK;
    public void* OnDraw;
    public void* OnPrepareDC;
    public void* OnNewDocument;
    public void* SetModifiedFlag;
    public void* IsModified;
    public void* InitInstance;
    public void* SupportsRestartManager;
    public void* GetRestartFlags;
    public void* SupportsRecovery;
    public void* GetRecoveryPingInterval;
}

// Message maps. nSig says how the handler is called (see Dispatch in stubs/Windows.cs); 0 ends a map.
internal unsafe struct AFX_MSGMAP
{
    public delegate*<AFX_MSGMAP*> pfnGetBaseMap;
    public AFX_MSGMAP_ENTRY* lpEntries;
}

internal unsafe struct AFX_MSGMAP_ENTRY
{
    public uint nMessage;
    public uint nCode;
    public uint nID;
    public uint nLastID;
    public int nSig;
    public void* pfn;

    public AFX_MSGMAP_ENTRY(uint message, uint code, uint id, int sig, void* handler)
    {
        nMessage = message;
        nCode = code;
        nID = id;
        nLastID = id;
        nSig = sig;
        pfn = handler;
    }
}

// Win32 structures. The style of a CREATESTRUCT is at +32, as the file reads it.
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTW { }

internal struct tagRECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

internal struct CPoint
{
    public int x;
    public int y;
}

internal struct tagPOINT { }
internal struct tagWINDOWPLACEMENT { }
internal struct _AppBarData { }
internal struct _OSVERSIONINFOA { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct tm { }

internal unsafe struct _SHELLEXECUTEINFOW
{
    public uint cbSize;
    public uint fMask;
    public HWND__* hwnd;
    public char* lpVerb;
    public char* lpFile;
    public char* lpParameters;
    public char* lpDirectory;
    public int nShow;
    public HINSTANCE__* hInstApp;
    public void* lpIDList;
    public char* lpClass;
    public HKEY__* hkeyClass;
    public uint dwHotKey;
    public void* hIcon;
    public void* hProcess;
}

internal struct _LUID
{
    public uint LowPart;
    public int HighPart;
}

// One privilege, as the program adjusts one at a time.
internal struct _TOKEN_PRIVILEGES
{
    public uint PrivilegeCount;
    public _LUID Luid;
    public uint Attributes;
}
