/*
 * Builds the program's dialogs on the base CDialog. Every constructor goes through
 * DerivedDialogConstruct, which runs the base constructor with the template number, derives the
 * class's table and fills its handler slots; dialogs with members of their own then set them up
 * from +168. CPassword, CKakuninPassword and CChgPassword share one layout: an edit control at
 * +168 and its text as a CString at +296. So one helper builds those members and one tears them
 * down. PasswordCheck reads the typed text into that CString and compares it with the password
 * stored in the settings.
 */
using ATL;

// The dialogs: constructors (base, members, table), the destructors that the file lacks, the
// message maps of CExOption and CPassword, and the password check.
internal static unsafe partial class Module1
{
    private static VirtualTable* passwordTable, kakuninPasswordTable, chgPasswordTable, exOptionTable, shutDownMsgTable;
    private static VirtualTable* endDlgTable, kaijyoCodeTable, keyUnlocTable, aboutDlgTable;
    private static AFX_MSGMAP* exOptionMap, passwordMap;

    // The base constructor, then the class's table; a null function keeps the base one.
    private static void DerivedDialogConstruct(void* self, uint nIDTemplate, ref VirtualTable* table, void* doDataExchange, void* onInitDialog, void* onOK, void* getMessageMap)
    {
        // The base constructor runs before DeriveTable, so a null argument below keeps whatever
        // slot the derived table already holds.
        Module1.DialogConstruct((CDialog*)self, nIDTemplate, null);
        VirtualTable* own = Module1.DeriveTable(self, ref table);
        // DoDataExchange is set without a null check; every caller here passes a function.
        own->DoDataExchange = doDataExchange;
        own->OnInitDialog = onInitDialog != null ? onInitDialog : own->OnInitDialog;
        own->OnOK = onOK != null ? onOK : own->OnOK;
        own->GetMessageMap = getMessageMap != null ? getMessageMap : own->GetMessageMap;
    }

    // The password dialogs hold a CEdit at +168 and its text, a CString, at +296.
    private static void PasswordMembersConstruct(void* self)
    {
        // Built after the dialog itself; PasswordDialogDestruct takes them down in reverse order:
        // string, then edit box, then dialog.
        Module1.WndConstruct((CWnd*)((nint)self + 168));
        Module1.StringConstruct((CStringT*)((nint)self + 296));
    }

    private static void PasswordDialogDestruct(void* self)
    {
        Module1.StringDestruct((CStringT*)((nint)self + 296));
        Module1.EditDestruct((CEdit*)((nint)self + 168));
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static CPassword* PasswordConstruct(CPassword* self)
    {
        Module1.DerivedDialogConstruct(self, 129u, ref passwordTable, (delegate*<CPassword*, CDataExchange*, void>)&PasswordDoDataExchange, (delegate*<CPassword*, int>)&PasswordOnInitDialog, (delegate*<CPassword*, void>)&PasswordOnOK, (delegate*<CPassword*, AFX_MSGMAP*>)&PasswordGetMessageMap);
        Module1.PasswordMembersConstruct(self);
        return self;
    }

    internal static void PasswordDestruct(CPassword* self)
    {
        Module1.PasswordDialogDestruct(self);
    }

    internal static CKakuninPassword* KakuninPasswordConstruct(CKakuninPassword* self)
    {
        // Only DoDataExchange and OnInitDialog are replaced here; StartViewChangePassword compares
        // the typed text with the stored one after DoModal returns.
        Module1.DerivedDialogConstruct(self, 130u, ref kakuninPasswordTable, (delegate*<CKakuninPassword*, CDataExchange*, void>)&KakuninPasswordDoDataExchange, (delegate*<CKakuninPassword*, int>)&KakuninPasswordOnInitDialog, null, null);
        Module1.PasswordMembersConstruct(self);
        return self;
    }

    internal static void KakuninPasswordDestruct(CKakuninPassword* self)
    {
        Module1.PasswordDialogDestruct(self);
    }

    internal static CChgPassword* ChangePasswordConstruct(CChgPassword* self)
    {
        Module1.DerivedDialogConstruct(self, 131u, ref chgPasswordTable, (delegate*<CChgPassword*, CDataExchange*, void>)&ChangePasswordDoDataExchange, (delegate*<CChgPassword*, int>)&ChangePasswordOnInitDialog, null, null);
        Module1.PasswordMembersConstruct(self);
        return self;
    }

    internal static void ChangePasswordDestruct(CChgPassword* self)
    {
        Module1.PasswordDialogDestruct(self);
    }

    internal static CExOption* ExOptionConstruct(CExOption* self)
    {
        // After template 132 is set up, the int at +168 starts at 0; StartViewOnExOption
        // overwrites it from ExOption1 before showing the dialog.
        Module1.DerivedDialogConstruct(self, 132u, ref exOptionTable, (delegate*<CExOption*, CDataExchange*, void>)&ExOptionDoDataExchange, (delegate*<CExOption*, int>)&ExOptionOnInitDialog, null, (delegate*<CExOption*, AFX_MSGMAP*>)&ExOptionGetMessageMap);
        *(int*)((nint)self + 168) = 0;
        return self;
    }

    internal static CShutDownMsg* ShutDownMsgConstruct(CShutDownMsg* self)
    {
        // OnOK is overridden but OnInitDialog stays the base one. The int at +168 starts at 0, and
        // StartViewRunProgram shuts Windows down only when it reads 1 there after DoModal.
        Module1.DerivedDialogConstruct(self, 133u, ref shutDownMsgTable, (delegate*<CShutDownMsg*, CDataExchange*, void>)&ShutDownMsgDoDataExchange, null, (delegate*<CShutDownMsg*, void>)&ShutDownMsgOnOK, null);
        *(int*)((nint)self + 168) = 0;
        return self;
    }

    internal static CEndDlg* EndDlgConstruct(CEndDlg* self)
    {
        // StartViewRunProgram allocates this dialog on the heap and creates it modeless rather
        // than running DoModal.
        Module1.DerivedDialogConstruct(self, 134u, ref endDlgTable, (delegate*<CEndDlg*, CDataExchange*, void>)&EndDlgDoDataExchange, null, null, null);
        return self;
    }

    internal static CKaijyoCode* KaijyoCodeConstruct(CKaijyoCode* self)
    {
        Module1.DerivedDialogConstruct(self, 135u, ref kaijyoCodeTable, (delegate*<CKaijyoCode*, CDataExchange*, void>)&KaijyoCodeDoDataExchange, (delegate*<CKaijyoCode*, int>)&KaijyoCodeOnInitDialog, null, null);
        return self;
    }

    internal static CKeyUnloc* KeyUnlocConstruct(CKeyUnloc* self)
    {
        Module1.DerivedDialogConstruct(self, 136u, ref keyUnlocTable, (delegate*<CKeyUnloc*, CDataExchange*, void>)&KeyUnlocDoDataExchange, null, null, null);
        return self;
    }

    internal static void KeyUnlocDestruct(CKeyUnloc* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static CAboutDlg* AboutDlgConstruct(CAboutDlg* self)
    {
        Module1.DerivedDialogConstruct(self, 100u, ref aboutDlgTable, (delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange, null, null, null);
        return self;
    }

    internal static AFX_MSGMAP* ExOptionGetThisMessageMap()
    {
        // Command 1001 goes to ExOptionToggle. The fourth field matches the handler's parameter
        // list; across the maps shown, entries with the same number share one signature.
        return Module1.MessageMap(ref exOptionMap,
            new AFX_MSGMAP_ENTRY(WM_COMMAND, 0u, 1001u, 1, (delegate*<CExOption*, void>)&ExOptionToggle));
    }

    internal static AFX_MSGMAP* PasswordGetThisMessageMap()
    {
        return Module1.MessageMap(ref passwordMap);
    }

    /// <summary>
    /// 1 when the text entered equals the stored password; else the edit box is emptied and gets
    /// the focus again, and the result is 0.
    /// </summary>
    internal static int PasswordCheck(CPassword* self)
    {
        CStringT stored;
        // Pulls the edit box's text into the CString at +296 first; without it, the compare would
        // see whatever the last exchange left there.
        Module1.WndUpdateData((CWnd*)self, 1);
        Module1.GetStartPassword(&stored);
        // The comparison is ordinal and case-sensitive: with "abc" stored, "abc" gives 1 and "ABC"
        // gives 0. The stored copy is freed before the branch, since only the result is needed.
        int result = Module1.StringCompare((CStringT*)((nint)self + 296), stored.m_pszData) == 0 ? 1 : 0;
        Module1.StringDestruct(&stored);
        if (result == 0)
        {
            fixed (char* empty = "")
            {
                // Control 1000 is emptied so that a retry starts blank, then the focus moves to
                // the edit box at +168.
                Module1.WndSetDlgItemText((CWnd*)self, 1000, empty);
            }
            Module1.WndSetFocus((CWnd*)((nint)self + 168));
        }
        return result;
    }
}
