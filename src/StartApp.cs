// The application: the start, its constructor, InitInstance and its message map.
internal static unsafe partial class Module1
{
    private static VirtualTable* startAppTable;
    private static AFX_MSGMAP* startAppMap;

    internal static int Main()
    {
        // Allocates 176 zeroed bytes, the size of CStartApp. The application object exists before
        // AfxWinMain runs, and it is destroyed and freed only after AfxWinMain returns.
        CStartApp* app = Module1.StartAppConstruct((CStartApp*)Module1.@new(176u));
        int exitCode = Module1.AfxWinMain();
        Module1.StartAppDestruct(app);
        Module1.delete(app);
        return exitCode;
    }

    internal static CStartApp* StartAppConstruct(CStartApp* self)
    {
        Module1.AppConstruct((CWinApp*)self, null);
        // The base application is built first, then the table, in which GetMessageMap and
        // InitInstance are replaced.
        VirtualTable* table = Module1.DeriveTable(self, ref startAppTable);
        table->GetMessageMap = (delegate*<CStartApp*, AFX_MSGMAP*>)&StartAppGetMessageMap;
        table->InitInstance = (delegate*<CStartApp*, int>)&StartAppInitInstance;
        return self;
    }

    /// <summary>
    /// One SDI document template (resource 128) joins the document, the frame and the view; the
    /// shell command then creates them.
    /// </summary>
    internal static int StartAppInitInstance(CStartApp* self)
    {
        // Runs first so that every later settings read, including the view's in OnCreate, uses
        // StartApp.ini in the starting folder.
        Module1.SetIniFile();
        CSingleDocTemplate* docTemplate = (CSingleDocTemplate*)Module1.@new((uint)sizeof(CSingleDocTemplate));
        Module1.SingleDocTemplateConstruct(docTemplate, 128u, Module1.StartDocGetThisClass(), Module1.MainFrameGetThisClass(), Module1.StartViewGetThisClass());
        Module1.AppAddDocTemplate((CWinApp*)self, (CDocTemplate*)docTemplate);
        CCommandLineInfo cmdInfo;
        Module1.CommandLineInfoConstruct(&cmdInfo);
        Module1.AppParseCommandLine((CWinApp*)self, &cmdInfo);
        // A zero from the shell command makes InitInstance return 0, which ends the application.
        return Module1.AppProcessShellCommand((CWinApp*)self, &cmdInfo) != 0 ? 1 : 0;
    }

    internal static AFX_MSGMAP* StartAppGetThisMessageMap()
    {
        return Module1.MessageMap(ref startAppMap,
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 57664u, 1, (delegate*<CStartApp*, void>)&StartAppOnAppAbout));
    }

    internal static void StartAppOnAppAbout(CStartApp* self)
    {
        CAboutDlg dialog;
        // The About dialog lives on the stack only for the modal run; its result is ignored.
        Module1.AboutDlgConstruct(&dialog);
        Module1.DialogDoModal((CDialog*)&dialog);
        Module1.AboutDlgDestruct(&dialog);
    }
}
