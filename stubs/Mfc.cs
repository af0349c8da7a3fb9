// Stand-in for MFC: the application's start (AfxWinMain) and message loop, the SDI document
// template, and the base behaviour of the application, frame, view, document and dialog classes,
// dialog data exchange, tables of virtual functions, message maps and runtime classes.
using System;
using ATL;

internal static unsafe partial class Module1
{
    private static CWinApp* theApp;
    private static VirtualTable* wndTable, frameTable, viewTable, documentTable, dialogTable, appTable;
    private static CRuntimeClass* frameClass, viewClass, documentClass;

    internal static VirtualTable* Table(void* self)
    {
        return *(VirtualTable**)self;
    }

    private static VirtualTable* BaseTable(ref VirtualTable* table)
    {
        if (table == null)
        {
            table = (VirtualTable*)@new((uint)sizeof(VirtualTable));
        }
        return table;
    }

    // Gives the object its own class's table, made once from the table its base constructor stored.
    internal static VirtualTable* DeriveTable(void* self, ref VirtualTable* table)
    {
        if (table == null)
        {
            table = (VirtualTable*)@new((uint)sizeof(VirtualTable));
            *table = *Table(self);
        }
        *(VirtualTable**)self = table;
        return table;
    }

    // A message map with no base map, made once; a zeroed entry ends it.
    internal static AFX_MSGMAP* MessageMap(ref AFX_MSGMAP* map, params AFX_MSGMAP_ENTRY[] entries)
    {
        if (map == null)
        {
            map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
            map->lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)(sizeof(AFX_MSGMAP_ENTRY) * (entries.Length + 1)));
            entries.CopyTo(new Span<AFX_MSGMAP_ENTRY>(map->lpEntries, entries.Length));
        }
        return map;
    }

    internal static CRuntimeClass* RuntimeClass(ref CRuntimeClass* runtimeClass, string name, delegate*<CObject*> createObject, delegate*<CRuntimeClass*> getBaseClass)
    {
        if (runtimeClass == null)
        {
            runtimeClass = (CRuntimeClass*)@new((uint)sizeof(CRuntimeClass));
            runtimeClass->m_lpszClassName = NewText(name);
            runtimeClass->m_pfnCreateObject = createObject;
            runtimeClass->m_pfnGetBaseClass = getBaseClass;
        }
        return runtimeClass;
    }

    private static void* CreateObject(CRuntimeClass* runtimeClass)
    {
        CObject* created = runtimeClass->m_pfnCreateObject();
        Print($"class {Text(runtimeClass->m_lpszClassName)} : {Text(runtimeClass->m_pfnGetBaseClass()->m_lpszClassName)}");
        return created;
    }

    internal static partial CWinApp* AppConstruct(CWinApp* self, char* lpszAppName)
    {
        VirtualTable* table = BaseTable(ref appTable);
        table->SupportsRestartManager = (delegate*<CWinApp*, int>)&AppSupportsRestartManager;
        table->GetRestartFlags = (delegate*<CWinApp*, uint>)&AppGetRestartFlags;
        table->SupportsRecovery = (delegate*<CWinApp*, int>)&AppSupportsRecovery;
        table->GetRecoveryPingInterval = (delegate*<CWinApp*, uint>)&AppGetRecoveryPingInterval;
        *(VirtualTable**)self = table;
        *(int*)((nint)self + 172) = 0;
        theApp = self;
        return self;
    }

    internal static partial void AppDestruct(CWinApp* self)
    {
        theApp = null;
    }

    // The start: CWinApp's own initialisation (what it would register with the restart manager),
    // the application's InitInstance, then the message loop until the main window closes or the
    // session ends. End of input closes the main window.
    internal static int AfxWinMain()
    {
        host = new HostState { Input = Console.In };
        VirtualTable* table = Table(theApp);
        if (((delegate*<CWinApp*, int>)table->SupportsRestartManager)(theApp) == 0)
        {
            Print("restart manager: not registered");
        }
        else
        {
            string recovery = ((delegate*<CWinApp*, int>)table->SupportsRecovery)(theApp) == 0 ? "" : $", recovery ping {((delegate*<CWinApp*, uint>)table->GetRecoveryPingInterval)(theApp)} ms";
            Print($"restart manager: restart flags 0x{((delegate*<CWinApp*, uint>)table->GetRestartFlags)(theApp):X}{recovery}");
        }
        if (((delegate*<CWinApp*, int>)table->InitInstance)(theApp) == 0)
        {
            // Returns -1 without calling ExitInstance, unlike MFC's AfxWinMain, which destroys any
            // main window and returns what ExitInstance gives.
            return -1;
        }
        while (!host.Quit)
        {
            string line = NextLine();
            if (line == null)
            {
                Send(host.MainWindow, WM_CLOSE, 0, 0);
            }
            else
            {
                Execute(line);
            }
        }
        // Always 0 once the loop ends, whereas MFC returns the result of Run, which is
        // ExitInstance's.
        return 0;
    }

    internal static partial CSingleDocTemplate* SingleDocTemplateConstruct(CSingleDocTemplate* self, uint nIDResource, CRuntimeClass* pDocClass, CRuntimeClass* pFrameClass, CRuntimeClass* pViewClass)
    {
        CDocTemplate* docTemplate = (CDocTemplate*)self;
        docTemplate->m_pDocClass = pDocClass;
        docTemplate->m_pFrameClass = pFrameClass;
        docTemplate->m_pViewClass = pViewClass;
        return self;
    }

    internal static partial void AppAddDocTemplate(CWinApp* self, CDocTemplate* pTemplate)
    {
        host.DocTemplate = pTemplate;
    }

    internal static partial CCommandLineInfo* CommandLineInfoConstruct(CCommandLineInfo* self)
    {
        self->m_nShellCommand = 0;
        return self;
    }

    // This stand-in takes no command-line arguments: the info keeps FileNew.
    internal static partial void AppParseCommandLine(CWinApp* self, CCommandLineInfo* pCmdInfo)
    {
    }

    // FileNew with the SDI template: the document, the frame and its view are created through their
    // runtime classes, then the document is initialised and the frame shown.
    internal static partial int AppProcessShellCommand(CWinApp* self, CCommandLineInfo* pCmdInfo)
    {
        CDocTemplate* docTemplate = host.DocTemplate;
        void* document = CreateObject(docTemplate->m_pDocClass);
        void* frame = CreateObject(docTemplate->m_pFrameClass);
        tagCREATESTRUCTW create = default;
        *(uint*)((nint)(&create) + 32) = 0x00CF8000; // WS_OVERLAPPEDWINDOW | FWS_ADDTOTITLE
        ((delegate*<void*, tagCREATESTRUCTW*, int>)Table(frame)->PreCreateWindow)(frame, &create);
        uint style = *(uint*)((nint)(&create) + 32);
        Print($"main window style 0x{style:X8}");
        host.MainWindow = CreateWindow(frame, "main window", 0, 0, style);
        void* view = CreateObject(docTemplate->m_pViewClass);
        *(uint*)((nint)(&create) + 32) = WS_CHILD | 0x10800000; // WS_VISIBLE | WS_BORDER
        ((delegate*<void*, tagCREATESTRUCTW*, int>)Table(view)->PreCreateWindow)(view, &create);
        host.View = CreateWindow(view, "view", host.MainWindow.Handle, 59648, *(uint*)((nint)(&create) + 32));
        if (Send(host.View, WM_CREATE, 0, (nint)(&create)) == -1)
        {
            return 0;
        }
        host.Document = document;
        if (((delegate*<void*, int>)Table(document)->OnNewDocument)(document) == 0)
        {
            return 0;
        }
        WndShowWindow((CWnd*)frame, 5);
        Resize(host.MainWindow, 640, 480);
        return 1;
    }

    // Commands go to the view, the document, the frame, then the application.
    private static void RouteCommand(uint id)
    {
        void*[] targets = { host.View.Object, host.Document, host.MainWindow.Object, theApp };
        for (int i = 0; i < targets.Length; i++)
        {
            if (Dispatch(targets[i], WM_COMMAND, 0, id, id, 0, out _))
            {
                return;
            }
        }
        Print($"command {id} has no handler");
    }

    // MFC's base classes handle what the program's maps leave: a view paints, a dialog's OK calls
    // its OnOK and its Cancel ends it; the rest goes to Windows.
    private static nint BaseWindowProc(Window window, uint message, nuint wParam, nint lParam)
    {
        if (message == WM_PAINT && window == host.View)
        {
            CDC dc = default;
            *(int*)((nint)(&dc) + 4) = (int)GetDC((HWND__*)window.Handle);
            ((delegate*<void*, CDC*, CPrintInfo*, void>)Table(window.Object)->OnPrepareDC)(window.Object, &dc, null);
            ((delegate*<void*, CDC*, void>)Table(window.Object)->OnDraw)(window.Object, &dc);
            ReleaseDC((HWND__*)window.Handle, (HDC__*)*(int*)((nint)(&dc) + 4));
            Print("view painted");
        }
        else if (message == WM_COMMAND && window.Dialog && wParam == 1)
        {
            ((delegate*<void*, void>)Table(window.Object)->OnOK)(window.Object);
        }
        else if (message == WM_COMMAND && window.Dialog && wParam == 2)
        {
            EndDialog(window, 2);
        }
        return DefWindowProc(window, message, wParam, lParam);
    }

    internal static partial CFrameWnd* FrameConstruct(CFrameWnd* self)
    {
        WndConstruct((CWnd*)self);
        VirtualTable* table = BaseTable(ref frameTable);
        table->PreCreateWindow = (delegate*<CFrameWnd*, tagCREATESTRUCTW*, int>)&FramePreCreateWindow;
        *(VirtualTable**)self = table;
        return self;
    }

    // Nothing in the create structure needs MFC's defaults here.
    internal static partial int FramePreCreateWindow(CFrameWnd* self, tagCREATESTRUCTW* cs)
    {
        return 1;
    }

    internal static partial CRuntimeClass* FrameGetThisClass()
    {
        return RuntimeClass(ref frameClass, "CFrameWnd", null, null);
    }

    internal static partial void FrameOnSetFocus(CFrameWnd* self, CWnd* pOldWnd)
    {
        WndSetFocus((CWnd*)host.View.Object);
    }

    // Closing the frame asks the document whether it is modified (this stand-in has no save
    // prompt: it says the changes are lost), destroys the frame and ends the message loop.
    internal static partial void FrameOnClose(CFrameWnd* self)
    {
        if (((delegate*<void*, int>)Table(host.Document)->IsModified)(host.Document) != 0)
        {
            Print("the document's changes are not saved");
        }
        DestroyWindow(WindowOf(self));
        Print("main window closed");
        host.Quit = true;
    }

    internal static partial CView* ViewConstruct(CView* self)
    {
        WndConstruct((CWnd*)self);
        VirtualTable* table = BaseTable(ref viewTable);
        table->PreCreateWindow = (delegate*<CView*, tagCREATESTRUCTW*, int>)&ViewPreCreateWindow;
        table->OnPrepareDC = (delegate*<CView*, CDC*, CPrintInfo*, void>)&ViewOnPrepareDC;
        *(VirtualTable**)self = table;
        return self;
    }

    internal static partial int ViewPreCreateWindow(CView* self, tagCREATESTRUCTW* cs)
    {
        // Returns 1 and leaves the create structure as it is, unlike MFC's CView, which sets a
        // window class there when none is given.
        return 1;
    }

    internal static partial int ViewOnCreate(CView* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // Only the default handling, unlike MFC's CView::OnCreate, which also adds the view to the
        // current document; here the document is kept in host.Document instead, and is set only
        // after WM_CREATE succeeds.
        return WndDefault((CWnd*)self);
    }

    // A screen device context needs no preparation; the stand-in does not print.
    internal static partial void ViewOnPrepareDC(CView* self, CDC* pDC, CPrintInfo* pInfo)
    {
    }

    internal static partial CRuntimeClass* ViewGetThisClass()
    {
        return RuntimeClass(ref viewClass, "CView", null, null);
    }

    internal static partial CDocument* DocumentConstruct(CDocument* self)
    {
        VirtualTable* table = BaseTable(ref documentTable);
        table->OnNewDocument = (delegate*<CDocument*, int>)&DocumentOnNewDocument;
        table->SetModifiedFlag = (delegate*<CDocument*, int, void>)&DocumentSetModifiedFlag;
        table->IsModified = (delegate*<CDocument*, int>)&DocumentIsModified;
        *(VirtualTable**)self = table;
        *(int*)((nint)self + 72) = 0;
        return self;
    }

    internal static partial int DocumentOnNewDocument(CDocument* self)
    {
        ((delegate*<CDocument*, int, void>)Table(self)->SetModifiedFlag)(self, 0);
        Print("new document");
        return 1;
    }

    internal static partial CRuntimeClass* DocumentGetThisClass()
    {
        return RuntimeClass(ref documentClass, "CDocument", null, null);
    }

    internal static partial CDialog* DialogConstruct(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
    {
        WndConstruct((CWnd*)self);
        VirtualTable* table = BaseTable(ref dialogTable);
        table->DoDataExchange = (delegate*<CWnd*, CDataExchange*, void>)&WndDoDataExchange;
        table->OnInitDialog = (delegate*<CDialog*, int>)&DialogOnInitDialog;
        table->OnOK = (delegate*<CDialog*, void>)&DialogOnOK;
        *(VirtualTable**)self = table;
        host.DialogTemplates[(nint)self] = nIDTemplate;
        return self;
    }

    internal static partial void DialogDestruct(CDialog* self)
    {
        Window window = WindowOf(self);
        if (window != null)
        {
            DestroyWindow(window);
        }
        host.DialogTemplates.Remove((nint)self);
    }

    private static Window OpenDialog(CDialog* self, uint nIDTemplate)
    {
        Window window = CreateWindow(self, "dialog " + nIDTemplate, host.MainWindow.Handle, (int)nIDTemplate, WS_POPUP | WS_CAPTION);
        window.Dialog = true;
        window.Visible = true;
        Print(window.Name + " opened");
        ((delegate*<void*, int>)Table(self)->OnInitDialog)(self);
        return window;
    }

    private static void EndDialog(Window window, int result)
    {
        window.Result = result;
        window.Ended = true;
    }

    // Reads input until the dialog ends; end of input cancels it.
    internal static partial int DialogDoModal(CDialog* self)
    {
        Window window = OpenDialog(self, host.DialogTemplates[(nint)self]);
        host.ModalDepth++;
        while (!window.Ended && !host.Quit)
        {
            string line = NextLine();
            if (line == null)
            {
                Send(window, WM_COMMAND, 2, 0);
            }
            else
            {
                Execute(line);
            }
        }
        host.ModalDepth--;
        Print($"{window.Name} closed: {(window.Result == 1 ? "IDOK" : window.Result == 2 ? "IDCANCEL" : window.Result)}");
        DestroyWindow(window);
        return window.Result;
    }

    // Modeless: the dialog is shown and stays open; the template name is an integer resource id.
    internal static partial int DialogCreate(CDialog* self, char* lpszTemplateName, CWnd* pParentWnd)
    {
        OpenDialog(self, (uint)(nint)lpszTemplateName);
        return 1;
    }

    internal static partial int DialogOnInitDialog(CDialog* self)
    {
        WndUpdateData((CWnd*)self, 0);
        return 1;
    }

    internal static partial void DialogOnOK(CDialog* self)
    {
        if (WndUpdateData((CWnd*)self, 1) != 0)
        {
            EndDialog(WindowOf(self), 1);
        }
    }

    internal static partial int WndUpdateData(CWnd* self, int bSaveAndValidate)
    {
        CDataExchange exchange = new CDataExchange { m_bSaveAndValidate = bSaveAndValidate, m_pDlgWnd = self };
        ((delegate*<CWnd*, CDataExchange*, void>)Table(self)->DoDataExchange)(self, &exchange);
        // Always 1, unlike MFC, where UpdateData returns 0 when a DDX or DDV routine fails. As a
        // result DialogOnOK here always ends the dialog with IDOK.
        return 1;
    }

    // Attaches the dialog's control to the CWnd member, once.
    internal static partial void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* Control)
    {
        if (*(int*)((nint)Control + 32) == 0)
        {
            Window control = Module1.Control(WindowOf(pDX->m_pDlgWnd), nIDC);
            if (control.OwnsObject)
            {
                delete(control.Object);
                control.OwnsObject = false;
            }
            control.Object = Control;
            *(int*)((nint)Control + 32) = control.Handle;
        }
    }

    internal static partial void DDX_Text(CDataExchange* pDX, int nIDC, CStringT* value)
    {
        Window control = Control(WindowOf(pDX->m_pDlgWnd), nIDC);
        if (pDX->m_bSaveAndValidate != 0)
        {
            fixed (char* text = control.Text)
            {
                StringAssign(value, text);
            }
        }
        else
        {
            SetText(control, Text(value->m_pszData));
        }
    }
}
