/*
 * Drives the program's window. On creation it reads the animation and guide settings into fields
 * at byte offsets of the view and arms a timer; StartViewDrawFrame later paints one bitmap frame
 * from such fields. StartViewRunProgram puts the configured program behind the stored password and
 * hides the frame while the program runs. Afterwards, it may shut Windows down when PowerOff is 1
 * and the shut-down message leaves 1 at +168. StartViewChangePassword confirms the old password
 * before storing a new one. The option dialog writes back through the settings functions only when
 * DoModal returns 1.
 */
using ATL;

// The view: its runtime class, constructor, table, message map, creation, drawing, the launch of
// the configured program, the password change and the dialogs' openers.
internal static unsafe partial class Module1
{
    private static VirtualTable* startViewTable;
    private static AFX_MSGMAP* startViewMap;
    private static CRuntimeClass* startViewClass;

    internal static CRuntimeClass* StartViewGetThisClass()
    {
        return Module1.RuntimeClass(ref startViewClass, "CStartView", &StartViewCreateObject, &StartViewGetBaseClass);
    }

    internal static CObject* StartViewCreateObject()
    {
        // Allocates 216 zeroed bytes, the size of CStartView; the fields read and written in this
        // file lie between +148 and +212 of this block.
        return (CObject*)Module1.StartViewConstruct((CStartView*)Module1.@new(216u));
    }

    internal static CStartView* StartViewConstruct(CStartView* self)
    {
        Module1.ViewConstruct((CView*)self);
        VirtualTable* table = Module1.DeriveTable(self, ref startViewTable);
        table->GetMessageMap = (delegate*<CStartView*, AFX_MSGMAP*>)&StartViewGetMessageMap;
        table->PreCreateWindow = (delegate*<CStartView*, tagCREATESTRUCTW*, int>)&StartViewPreCreateWindow;
        table->OnDraw = (delegate*<CStartView*, CDC*, void>)&StartViewOnDraw;
        table->OnPrepareDC = (delegate*<CStartView*, CDC*, CPrintInfo*, void>)&StartViewOnPrepareDC;
        return self;
    }

    internal static AFX_MSGMAP* StartViewGetThisMessageMap()
    {
        // Window messages come first, then menu commands 32771 to 32780, each with its own
        // handler.
        return Module1.MessageMap(ref startViewMap,
            new AFX_MSGMAP_ENTRY(WM_CREATE, 0u, 0u, 2, (delegate*<CStartView*, tagCREATESTRUCTW*, int>)&StartViewOnCreate),
            new AFX_MSGMAP_ENTRY(WM_TIMER, 0u, 0u, 3, (delegate*<CStartView*, uint, void>)&StartViewOnTimer),
            new AFX_MSGMAP_ENTRY(WM_SIZE, 0u, 0u, 4, (delegate*<CStartView*, uint, int, int, void>)&StartViewOnSize),
            new AFX_MSGMAP_ENTRY(WM_LBUTTONDOWN, 0u, 0u, 5, (delegate*<CStartView*, uint, CPoint, void>)&StartViewOnButtonDown),
            new AFX_MSGMAP_ENTRY(WM_SHOWWINDOW, 0u, 0u, 7, (delegate*<CStartView*, int, uint, void>)&StartViewOnShowWindow),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32771u, 1, (delegate*<CStartView*, void>)&StartViewOnExecType1),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32772u, 1, (delegate*<CStartView*, void>)&StartViewOnExecType2),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32773u, 1, (delegate*<CStartView*, void>)&StartViewOnExecType8),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32774u, 1, (delegate*<CStartView*, void>)&StartViewOnExecType9),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32775u, 1, (delegate*<CStartView*, void>)&StartViewOnChangePassword),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32776u, 1, (delegate*<CStartView*, void>)&StartViewToggleAnimation),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32777u, 1, (delegate*<CStartView*, void>)&StartViewToggleGuide),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32778u, 1, (delegate*<CStartView*, void>)&StartViewOnExOption),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32779u, 1, (delegate*<CStartView*, void>)&StartViewOnKaijyoCode),
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 32780u, 1, (delegate*<CStartView*, void>)&StartViewOnKeyUnloc));
    }

    /// <summary>
    /// Reads the animation settings into +180..+204, the animation flag into +208 and the guide
    /// flag into +212, starts at frame 1, position 0, and arms timer 1 with the interval at +200.
    /// </summary>
    internal static int StartViewOnCreate(CStartView* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // A -1 from the base view cancels creation before any setting is read or the timer is
        // armed.
        if (Module1.ViewOnCreate((CView*)self, lpCreateStruct) == -1)
        {
            return -1;
        }
        // Offsets in order: +180 left, +184 top, +188 width, +192 height, +196 steps, +200
        // interval, +204 frames.
        Module1.GetAnimeInfoIni((int*)((nint)self + 180), (int*)((nint)self + 184), (int*)((nint)self + 188), (int*)((nint)self + 192), (int*)((nint)self + 196), (int*)((nint)self + 200), (int*)((nint)self + 204));
        *(int*)((nint)self + 208) = Module1.GetAnimeDispIni();
        *(int*)((nint)self + 212) = Module1.GetGuideKinouIni();
        *(int*)((nint)self + 148) = 1;
        *(int*)((nint)self + 152) = 0;
        // The int at +32 is passed as the window handle. With the default interval of 500, the
        // timer fires every 500 ms; a negative interval wraps in the uint cast, so -1 becomes
        // 4294967295.
        Module1.SetTimer(*(int*)((nint)self + 32), 1, (uint)(*(int*)((nint)self + 200)), 0);
        return 0;
    }

    /// <summary>
    /// Draws anime&lt;frame&gt;.bmp from the bitmap folder in XOR mode (SRCINVERT), one step wide,
    /// at the current position.
    /// </summary>
    internal static void StartViewDrawFrame(CStartView* self, int hdc)
    {
        CStringT folder;
        CStringT fileName;
        char* path = stackalloc char[260];
        Module1.GetBmpDrv(&folder);
        // The frame number at +148 names the file: frame 3 gives anime3.bmp, combined under the
        // BmpDrv folder (bmp by default).
        fixed (char* name = "anime" + *(int*)((nint)self + 148) + ".bmp")
        {
            Module1.StringConstruct(&fileName, Module1.PathCombineW(path, folder.m_pszData, name));
        }
        int step = *(int*)((nint)self + 172);
        tagRECT rect;
        // Each position moves one step to the right. With origin 10 at +156, position 2 and step
        // 80, the rectangle gets left 170 and right 250; its height comes from +168.
        rect.left = *(int*)((nint)self + 156) + *(int*)((nint)self + 152) * step;
        rect.top = *(int*)((nint)self + 160);
        rect.right = rect.left + step;
        rect.bottom = rect.top + *(int*)((nint)self + 168);
        // XOR drawing is its own inverse, so drawing the same frame at the same place a second
        // time erases it.
        Module1.DrawBitmapFile((HDC__*)hdc, &rect, &fileName, 6684742u);
        Module1.StringDestruct(&fileName);
        Module1.StringDestruct(&folder);
    }

    // The stored password (index 1); empty when none is set.
    private static CStringT* GetStartPassword(CStringT* result)
    {
        // GetPaswordIni takes the index by pointer, so it needs a local; index 1 reads key
        // Password1.
        int index = 1;
        return Module1.GetPaswordIni(result, &index);
    }

    /// <summary>
    /// Starts the program named in the settings, behind the start password when one is stored. The
    /// main window is hidden while the program runs; afterwards the shut-down may be offered.
    /// </summary>
    internal static void StartViewRunProgram(CStartView* self)
    {
        CStringT password;
        Module1.GetStartPassword(&password);
        int allowed = 1;
        // An empty stored password skips the dialog and leaves allowed at 1; otherwise only a
        // DoModal result of 1 lets the program start.
        if (Module1.SimpleStringGetLength((CSimpleStringT*)&password) != 0)
        {
            CPassword dialog;
            Module1.PasswordConstruct(&dialog);
            allowed = Module1.DialogDoModal((CDialog*)&dialog) == 1 ? 1 : 0;
            Module1.PasswordDestruct(&dialog);
        }
        Module1.StringDestruct(&password);
        if (allowed == 0)
        {
            return;
        }
        CStringT path;
        Module1.GetPathIni(&path);
        _SHELLEXECUTEINFOW info = default;
        info.cbSize = (uint)sizeof(_SHELLEXECUTEINFOW);
        info.fMask = 64u;
        info.lpFile = path.m_pszData;
        info.nShow = 1;
        // A failed launch leaves the frame visible and, through started, skips the shut-down
        // offer.
        int started = Module1.ShellExecuteExW(&info);
        if (started != 0)
        {
            CWnd* frame = (CWnd*)Module1.WndGetParentFrame((CWnd*)self);
            Module1.WndShowWindow(frame, 0);
            // The wait on the process handle blocks this thread until the program ends, so no
            // messages, timer ticks included, are handled meanwhile.
            Module1.WaitForSingleObject(info.hProcess, 4294967295u);
            Module1.CloseHandle(info.hProcess);
            Module1.WndShowWindow(frame, 5);
        }
        Module1.StringDestruct(&path);
        // Only a PowerOff value of exactly 1 offers the shut-down; 2 or any other value does not.
        if (started != 0 && Module1.GetPowerOffIni() == 1)
        {
            CShutDownMsg message;
            Module1.ShutDownMsgConstruct(&message);
            Module1.DialogDoModal((CDialog*)&message);
            // The constructor set +168 to 0, so a message dialog that ends without 1 there skips
            // the shut-down.
            if (*(int*)((nint)(&message) + 168) == 1)
            {
                // Allocated on the heap and created modeless on the frame, so it stays on screen
                // while ShutDown runs instead of blocking as DoModal would.
                CEndDlg* end = Module1.EndDlgConstruct((CEndDlg*)Module1.@new(168u));
                Module1.DialogCreate((CDialog*)end, 134u, (CWnd*)Module1.WndGetParentFrame((CWnd*)self));
                Module1.ShutDown();
            }
            Module1.ShutDownMsgDestruct(&message);
        }
    }

    // Takes the shut-down privilege (SE_PRIVILEGE_ENABLED), then powers Windows off.
    private static void ShutDown()
    {
        void* token;
        _TOKEN_PRIVILEGES privileges = default;
        // The privilege is enabled on the process token before ExitWindowsEx asks for the
        // shut-down; closing the token handle afterwards does not undo the adjustment.
        Module1.OpenProcessToken(Module1.GetCurrentProcess(), 40u, &token);
        fixed (char* name = "SeShutdownPrivilege")
        {
            Module1.LookupPrivilegeValueW(null, name, &privileges.Luid);
        }
        privileges.PrivilegeCount = 1u;
        privileges.Attributes = 2u;
        Module1.AdjustTokenPrivileges(token, 0, &privileges, 0u, null, null);
        Module1.CloseHandle(token);
        Module1.ExitWindowsEx(9u, 0u);
    }

    /// <summary>
    /// Changes the password: a stored one must be confirmed first; the new one is stored on OK.
    /// </summary>
    internal static void StartViewChangePassword(CStartView* self)
    {
        CStringT stored;
        Module1.GetStartPassword(&stored);
        int allowed = 1;
        if (Module1.SimpleStringGetLength((CSimpleStringT*)&stored) != 0)
        {
            CKakuninPassword confirm;
            Module1.KakuninPasswordConstruct(&confirm);
            // Both conditions must hold: DoModal returns 1, and the typed text at +296 equals the
            // stored one, ordinally and with case.
            allowed = Module1.DialogDoModal((CDialog*)&confirm) == 1 && Module1.StringCompare((CStringT*)((nint)(&confirm) + 296), stored.m_pszData) == 0 ? 1 : 0;
            Module1.KakuninPasswordDestruct(&confirm);
        }
        Module1.StringDestruct(&stored);
        // With no stored password, the change dialog opens at once.
        if (allowed == 1)
        {
            CChgPassword change;
            Module1.ChangePasswordConstruct(&change);
            if (Module1.DialogDoModal((CDialog*)&change) == 1)
            {
                // Read before the destructor frees the string. An empty new password is stored as
                // an empty Password1, so later launches skip the password dialog.
                Module1.SetPaswordIni(1, (CStringT*)((nint)(&change) + 296));
            }
            Module1.ChangePasswordDestruct(&change);
        }
    }

    internal static void StartViewOnExOption(CStartView* self)
    {
        CExOption dialog;
        Module1.ExOptionConstruct(&dialog);
        *(int*)((nint)(&dialog) + 168) = Module1.GetExOptionIni(1);
        // The constructor's 0 at +168 is replaced by ExOption1 before the dialog shows. Only a
        // result of 1 writes the value back, so cancelling leaves the file unchanged.
        if (Module1.DialogDoModal((CDialog*)&dialog) == 1)
        {
            Module1.SetExOptionIni(1, *(int*)((nint)(&dialog) + 168));
        }
        Module1.ExOptionDestruct(&dialog);
    }

    internal static void StartViewOnKaijyoCode(CStartView* self)
    {
        CKaijyoCode dialog;
        Module1.KaijyoCodeConstruct(&dialog);
        Module1.DialogDoModal((CDialog*)&dialog);
        Module1.KaijyoCodeDestruct(&dialog);
    }

    internal static void StartViewOnKeyUnloc(CStartView* self)
    {
        CKeyUnloc dialog;
        Module1.KeyUnlocConstruct(&dialog);
        Module1.DialogDoModal((CDialog*)&dialog);
        Module1.KeyUnlocDestruct(&dialog);
    }
}
