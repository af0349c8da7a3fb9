// The main frame: its runtime class, constructor, table and message map.
internal static unsafe partial class Module1
{
    private static VirtualTable* mainFrameTable;
    private static AFX_MSGMAP* mainFrameMap;
    private static CRuntimeClass* mainFrameClass;

    internal static CRuntimeClass* MainFrameGetThisClass()
    {
        // Ties the name CMainFrame to its factory and base-class functions, with mainFrameClass as
        // the slot. StartAppInitInstance hands the result to the document template.
        return Module1.RuntimeClass(ref mainFrameClass, "CMainFrame", &MainFrameCreateObject, &MainFrameGetBaseClass);
    }

    internal static CMainFrame* MainFrameConstruct(CMainFrame* self)
    {
        // The base frame is constructed before its table is derived; only GetMessageMap and
        // PreCreateWindow are replaced.
        Module1.FrameConstruct((CFrameWnd*)self);
        VirtualTable* table = Module1.DeriveTable(self, ref mainFrameTable);
        table->GetMessageMap = (delegate*<CMainFrame*, AFX_MSGMAP*>)&MainFrameGetMessageMap;
        table->PreCreateWindow = (delegate*<CMainFrame*, tagCREATESTRUCTW*, int>)&MainFramePreCreateWindow;
        return self;
    }

    internal static AFX_MSGMAP* MainFrameGetThisMessageMap()
    {
        // Three entries go to their own handlers: a double-click on the non-client area, gaining
        // the focus, and closing.
        return Module1.MessageMap(ref mainFrameMap,
            new AFX_MSGMAP_ENTRY(WM_NCLBUTTONDBLCLK, 0u, 0u, 5, (delegate*<CMainFrame*, uint, CPoint, void>)&MainFrameOnNcLButtonDblClk),
            new AFX_MSGMAP_ENTRY(WM_SETFOCUS, 0u, 0u, 6, (delegate*<CMainFrame*, CWnd*, void>)&MainFrameOnSetFocus),
            new AFX_MSGMAP_ENTRY(WM_CLOSE, 0u, 0u, 1, (delegate*<CMainFrame*, void>)&MainFrameOnClose));
    }
}
