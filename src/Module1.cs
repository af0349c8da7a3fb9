/*
 * Declares the native entry points this class calls: framework object methods that take the object
 * as their first, this-call argument, plus Win32, C runtime and settings helpers. It then
 * implements the dialog, frame, application, document and view handlers that use them. Handlers
 * reach object state through raw byte offsets from self, so each offset, such as 168, 296 or 148
 * to 212, names one field that several handlers read and write in turn. Dialog handlers call the
 * base initialization first, so data exchange has attached their controls before they focus or
 * enable them. The view's size, timer and toggle handlers share the animation fields: sizing turns
 * percentages into pixel extents and a step width, and each timer tick draws, moves and draws
 * again before re-arming the timer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

internal static unsafe partial class Module1
{
    /// <summary>
    /// There are two StringFind overloads. This one searches for a single character, marshalled as
    /// an unsigned 16-bit value; the char* overload further down searches for a substring. Both
    /// start at index start in the string passed as self and return the index of the match.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int StringFind(CStringT* self, [MarshalAs(UnmanagedType.U2)] char ch, int start);

    /// <summary>
    /// Takes the template as a pointer. The local DialogCreate overload that takes a uint ID turns
    /// the ID into this pointer form before calling here.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int DialogCreate(CDialog* self, char* lpszTemplateName, CWnd* pParentWnd);

    /// <summary>
    /// Base dialog initialization. In the framework it runs data exchange, which is why each local
    /// OnInitDialog handler calls it before using the control field at offset 168.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int DialogOnInitDialog(CDialog* self);

    /// <summary>
    /// Base OK handling ends the dialog. PasswordOnOK and ShutDownMsgOnOK reach it only after their
    /// own check or store, so that state is already recorded when the dialog closes.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void DialogOnOK(CDialog* self);

    /// <summary>
    /// Delivers the message synchronously and returns the receiving window's result, unlike
    /// PostMessageW further down, which queues the message and returns at once.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    /// <summary>
    /// Gives input focus to the window passed as self and returns the window that had focus before,
    /// or null.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CWnd* WndSetFocus(CWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WndCreate(CWnd* self, char* lpszClassName, char* lpszWindowName, uint dwStyle);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int WndShowWindow(CWnd* self, int nCmdShow);

    /// <summary>
    /// Moves text between control nIDC and the string object, in the direction recorded in pDX. The
    /// password dialogs bind control 1000 to the string at offset 296 this way.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void DDX_Text(CDataExchange* pDX, int nIDC, CStringT* value);

    /// <summary>
    /// Attaches dialog control nIDC to the given window object, so later calls through that object
    /// act on the real control.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* Control);

    /// <summary>
    /// One of three StringAssign overloads, picked by argument type: wide text here, 8-bit text in
    /// the sbyte* overload and another string object in the CStringT* overload.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* StringAssign(CStringT* self, char* text);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void StringDestruct(CStringT* self);

    /// <summary>
    /// Strings, windows, dialogs, frames, bars, files and views all follow one rule here: the
    /// caller supplies raw storage, calls the matching Construct before first use and calls the
    /// matching Destruct exactly once afterward.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* StringConstruct(CStringT* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CWnd* WndConstruct(CWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void WndDestruct(CWnd* self);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteArraySized(void* memory, uint size);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void EditDestruct(CEdit* self);

    /// <summary>
    /// Single-argument delete, which OperatorDelete uses. The overload below also takes the
    /// allocation size.
    /// </summary>
    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void delete(void* memory);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* memory, uint size);

    /// <summary>
    /// Raw-handle form used by WndDisable and WndEnable. A nonzero bEnable enables the window and 0
    /// disables it.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int EnableWindow(HWND__* hWnd, int bEnable);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void DialogDestruct(CDialog* self);

    /// <summary>
    /// nIDTemplate is the numeric resource ID of the dialog template, and pParentWnd is its owner
    /// window.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CDialog* DialogConstruct(CDialog* self, uint nIDTemplate, CWnd* pParentWnd);

    /// <summary>
    /// Returns the button's check state. ShutDownMsgOnOK treats any nonzero state as checked.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial uint WndIsDlgButtonChecked(CWnd* self, int nIDButton);

    /// <summary>
    /// ExOptionUpdateItems passes this result straight into WndEnableWindow without testing for
    /// null, so controls 1002 and 1003 must exist in that dialog.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CWnd* WndGetDlgItem(CWnd* self, int nID);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int WndEnableWindow(CWnd* self, int bEnable);

    /// <summary>
    /// ExOptionOnInitDialog passes the option flag as nCheck unchanged, so whatever integer sits at
    /// offset 168 becomes the requested state.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void WndCheckDlgButton(CWnd* self, int nIDButton, uint nCheck);

    /// <summary>
    /// Calls to GetBuffer and ReleaseBuffer come in pairs. After writing into the buffer that
    /// GetBuffer returns, call ReleaseBuffer with the new length, or -1 to scan for the terminator,
    /// before using the string again.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SimpleStringReleaseBuffer(CSimpleStringT* self, int nNewLength);

    /// <summary>
    /// Returns a writable buffer of at least nMinBufferLength characters. The overload without a
    /// length further down returns the current buffer as it is.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern char* SimpleStringGetBuffer(CSimpleStringT* self, int nMinBufferLength);

    /// <summary>
    /// Parses leading decimal digits of wide text and returns 0 when there are none. _wtol further
    /// down does the same.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int _wtoi(char* _Str);

    /// <summary>
    /// Copies the value of a key in a profile file into lpReturnedString, which holds nSize
    /// characters. It returns the count copied, without the terminator, and falls back to lpDefault
    /// when the key is absent.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial uint GetPrivateProfileStringW(char* lpAppName, char* lpKeyName, char* lpDefault, char* lpReturnedString, uint nSize, char* lpFileName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern char* SimpleStringGetBuffer(CSimpleStringT* self);

    /// <summary>
    /// Writes the key's value into the profile file. A null lpKeyName removes the whole section,
    /// and a null lpString removes just the key.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int WritePrivateProfileStringW(char* lpAppName, char* lpKeyName, char* lpString, char* lpFileName);

    /// <summary>
    /// Fills _DstBuf with up to _SizeInWords characters of the current directory and returns null
    /// if the buffer is too small.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial char* _wgetcwd(char* _DstBuf, int _SizeInWords);

    /// <summary>
    /// pszDest must hold at least MAX_PATH characters. The call returns null when the combined path
    /// would not fit.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial char* PathCombineW(char* pszDest, char* pszDir, char* pszFile);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void WndSetDlgItemText(CWnd* self, int nID, char* lpszString);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int _wtol(char* _Str);

    /// <summary>
    /// Copies the text of child nID into rString and returns its length in characters.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WndGetDlgItemText(CWnd* self, int nID, CStringT* rString);

    /// <summary>
    /// Returns seconds since the epoch as a 64-bit value, and also stores it through _Time when
    /// that pointer is not null. _localtime64_s splits such a value into a tm, and _mktime64 turns
    /// a tm back into seconds.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern long _time64(long* _Time);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MODULE_STATE* AfxGetModuleState();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void MyPlaySoundQuit(HWND__* hWndParent);

    /// <summary>
    /// Returns a null handle when no top-level window matches. Passing null for either argument
    /// matches any class or title.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* FindWindowW(char* lpClassName, char* lpWindowName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void FrameOnClose(CFrameWnd* self);

    /// <summary>
    /// Returns 0 when the file can be reached in the requested mode and -1 otherwise. Mode 0 tests
    /// only whether the file exists.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int _waccess(char* _Filename, int _AccessMode);

    /// <summary>
    /// A nonzero bFailIfExists makes the copy fail instead of overwriting an existing target. The
    /// call returns 0 on failure.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int CopyFileW(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists);

    /// <summary>
    /// This helper and the other Get... calls whose first parameter is a CStringT* result take the
    /// storage for their returned string from the caller.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetEdrasIni(CStringT* result, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void FrameOnSetFocus(CFrameWnd* self, CWnd* pOldWnd);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetLimitKeyIni(int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetLimitProtectIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CFrameWnd* WndGetParentFrame(CWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetDemo2Ini();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void WndSetWindowText(CWnd* self, char* lpszString);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetSystemTitle(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ProtectCheck_Limit(CStringT* key, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ProtectCheck(CStringT* key, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ProtectCheck_demo(CStringT* key, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetKeyIni(int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringConstruct(CStringT* self, CStringT* source);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SetKeyIni(CStringT* key, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetDemoIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void SetExOptionIni(int index, int value);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int DialogDoModal(CDialog* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int GetExOptionIni(int index);

    /// <summary>
    /// Base pre-create handler. MainFramePreCreateWindow edits the creation structure first and
    /// then calls this, so the framework sees the edited field.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int FramePreCreateWindow(CFrameWnd* self, tagCREATESTRUCTW* cs);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WndSetWindowPos(CWnd* self, CWnd* pWndInsertAfter, int x, int y, int cx, int cy, uint nFlags);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int EnableMenuItem(HMENU__* hMenu, uint uIDEnableItem, uint uEnable);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int GetSysmenuIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CWinThread* AfxGetThread();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CMenu* MenuFromHandle(HMENU__* hMenu);

    /// <summary>
    /// With bRevert 0 it returns the window's own menu handle, which can be edited in place. A
    /// nonzero bRevert restores the default menu instead.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HMENU__* GetSystemMenu(HWND__* hWnd, int bRevert);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetMailDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetLogoDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetLayoutDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetWaveDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetMstDrv(CStringT* result, int kind, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetWorkDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* GetBmpDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetDataDrv(CStringT* result, int index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int mymkdir(char* path);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ReadEnvFile();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void WndMoveWindow(CWnd* self, int x, int y, int nWidth, int nHeight, int bRepaint);

    /// <summary>
    /// The structure's length field must be set before the call. SetWindowPlacement further down
    /// applies a placement read this way.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WndGetWindowPlacement(CWnd* self, tagWINDOWPLACEMENT* lpwndpl);

    /// <summary>
    /// Takes by value the same five quantities, state, left, top, width and height, that
    /// GetWindowPosIni returns through pointers.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SetWindowPosIni(int state, int left, int top, int width, int height);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern uint SHAppBarMessage(uint dwMessage, _AppBarData* pData);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WndSetWindowPlacement(CWnd* self, tagWINDOWPLACEMENT* lpwndpl);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void FrameDockControlBar(CFrameWnd* self, CControlBar* pBar, uint nDockBarID, tagRECT* lpRect);

    /// <summary>
    /// For a bar to dock, the frame must enable docking and the bar must also enable docking
    /// through ControlBarEnableDocking, both before FrameDockControlBar is called.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void FrameEnableDocking(CFrameWnd* self, uint dwDockStyle);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void ControlBarEnableDocking(CControlBar* self, uint dwDockStyle);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void ControlBarSetBarStyle(CControlBar* self, uint dwStyle);

    /// <summary>
    /// nIDCount must equal the number of IDs in lpIDArray. The call returns 0 if the panes cannot
    /// be set.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int StatusBarSetIndicators(CStatusBar* self, uint* lpIDArray, int nIDCount);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ToolBarLoadToolBar(CToolBar* self, char* lpszResourceName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int FrameOnCreate(CFrameWnd* self, tagCREATESTRUCTW* lpCreateStruct);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int RemoveMenu(HMENU__* hMenu, uint uPosition, uint uFlags);

    /// <summary>
    /// Attaches an existing menu handle to the object and returns 0 when the handle is null.
    /// MenuLoadById returns this result as it is.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int MenuAttach(CMenu* self, HMENU__* hMenu);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HMENU__* LoadMenuW(HINSTANCE__* hInstance, char* lpMenuName);

    /// <summary>
    /// Takes a resource name and a type, both in pointer form. MenuLoadById passes a 16-bit ID and
    /// the value 4 this way.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* AfxFindResourceHandle(char* lpszName, char* lpszType);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void GetWindowPos2Ini(int* value);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void GetWindowPosIni(int* state, int* left, int* top, int* width, int* height);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetLayoutSaportIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int WndDefault(CWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int e);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int _localtime64_s(tm* _Tm, long* _Time);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int MenuDestroyMenu(CMenu* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void ToolBarDestruct(CToolBar* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CToolBar* ToolBarConstruct(CToolBar* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void StatusBarDestruct(CStatusBar* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStatusBar* StatusBarConstruct(CStatusBar* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void FrameDestruct(CFrameWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CFrameWnd* FrameConstruct(CFrameWnd* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CRuntimeClass* FrameGetThisClass();

    /// <summary>
    /// What pvParam points to, and how large it must be, depend on uiAction. fWinIni controls
    /// whether a change is saved and broadcast.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int SystemParametersInfoA(uint uiAction, uint uiParam, void* pvParam, uint fWinIni);

    /// <summary>
    /// With cbMultiByte set to -1, the input is converted up to and including its terminator. With
    /// cchWideChar set to 0, nothing is written and the call returns the buffer size needed, in
    /// characters.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar);

    /// <summary>
    /// Reports the whole window rectangle in screen coordinates. GetClientRect further down reports
    /// the client area with its top-left corner at 0,0.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetWindowRect(HWND__* hWnd, tagRECT* lpRect);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int nIndex);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* GetModuleHandleW(char* lpModuleName);

    /// <summary>
    /// The structure's size field must hold the structure size before the call, or the call fails.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetVersionExA(_OSVERSIONINFOA* lpVersionInformation);

    /// <summary>
    /// Returns raw memory and runs no constructor. MainFrameCreateObject asks it for 744 bytes and
    /// tests the result for null before constructing.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void* @new(uint _Size);

    /// <summary>
    /// Returns 0 when the strings are equal and a negative or positive value by ordering otherwise.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int StringCompare(CStringT* self, char* pszSource);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void SetPaswordIni(int index, CStringT* password);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int RegCloseKey(HKEY__* hKey);

    /// <summary>
    /// *lpcbData gives the buffer size in bytes on entry, and on return holds the size of the data.
    /// A too-small buffer makes the call fail and report the size it needs.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int RegQueryValueExW(HKEY__* hKey, char* lpValueName, uint* lpReserved, uint* lpType, byte* lpData, uint* lpcbData);

    /// <summary>
    /// Returns 0 on success and writes the opened key through phkResult. Each key opened this way
    /// needs a matching RegCloseKey.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int RegOpenKeyExW(HKEY__* hKey, char* lpSubKey, uint ulOptions, uint samDesired, HKEY__** phkResult);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int UpdateWindow(HWND__* hWnd);

    /// <summary>
    /// A nonzero argument copies control contents into the object's fields through its
    /// data-exchange handler, and zero copies them the other way.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int WndUpdateData(CWnd* self, int bSaveAndValidate);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int AppProcessShellCommand(CWinApp* self, CCommandLineInfo* pCmdInfo);

    /// <summary>
    /// Fills the command-line info object, which then goes to AppProcessShellCommand. The info
    /// object must be constructed before this call and destroyed once it is no longer needed.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void AppParseCommandLine(CWinApp* self, CCommandLineInfo* pCmdInfo);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void CommandLineInfoDestruct(CCommandLineInfo* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CCommandLineInfo* CommandLineInfoConstruct(CCommandLineInfo* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void AppAddDocTemplate(CWinApp* self, CDocTemplate* pTemplate);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CSingleDocTemplate* SingleDocTemplateConstruct(CSingleDocTemplate* self, uint nIDResource, CRuntimeClass* pDocClass, CRuntimeClass* pFrameClass, CRuntimeClass* pViewClass);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AppLoadStdProfileSettings(CWinApp* self, uint nMaxMRU);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AppSetRegistryKey(CWinApp* self, char* lpszRegistryKey);

    /// <summary>
    /// Returns a handle even when a mutex with that name already exists; the last error reports
    /// that case. OpenMutexW further down returns null when no such mutex exists.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, char* lpName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void* OpenMutexW(uint dwDesiredAccess, int bInheritHandle, char* lpName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringAssign(CStringT* self, sbyte* lpsz);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringConstruct(CStringT* self, sbyte* lpsz);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetLakudaLog(CStringT* first, CStringT* second);

    /// <summary>
    /// Takes an 8-bit command line. A return value above 31 means the program started.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern uint WinExec(sbyte* lpCmdLine, uint uCmdShow);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetSoundIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void MyPlaySoundSet(int sound);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* StringConstruct(CStringT* self, char* lpsz);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int GetPowerOffIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetHelpIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetDebugIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetCadIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetProdactIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetMakerIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SetSystemDrv(CStringT* drive);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* GetPathIni(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void SetIniFile();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AfxEnableControlContainer(COccManager* pOccManager);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void AppDestruct(CWinApp* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CWinApp* AppConstruct(CWinApp* self, char* lpszAppName);

    /// <summary>
    /// Frees a caught framework exception object; call this rather than destroying the object
    /// another way.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void ExceptionDelete(CException* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int DocumentOnNewDocument(CDocument* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void DocumentDestruct(CDocument* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CDocument* DocumentConstruct(CDocument* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CRuntimeClass* DocumentGetThisClass();

    /// <summary>
    /// Writes into result the part of self from index first to the end.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringMid(CStringT* self, CStringT* result, int first);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int StringFind(CStringT* self, char* lpsz, int nStart);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringAppend(CStringT* self, char* lpsz);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern char SimpleStringGetAt(CSimpleStringT* self, int nIndex);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern IAtlStringMgr* StringGetManager(CStringT* self);

    /// <summary>
    /// Used with StringGetManager, this lets a new string share the allocator of an existing one.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringConstruct(CStringT* self, IAtlStringMgr* pStringMgr);

    /// <summary>
    /// Writes the first string followed by the second into result. Both lengths count characters,
    /// not bytes.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SimpleStringConcatenate(CSimpleStringT* result, char* pFirstStringA, int lenFirstString, char* pSecondStringA, int lenSecondString);

    /// <summary>
    /// Loads string resource nIDS and replaces %1 in it with lpsz1.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AfxFormatString1(CStringT* rString, uint nIDS, char* lpsz1);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void CloseMutexFile(uint handle);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void SetGuideKinouIni(int value);

    /// <summary>
    /// Reads one line into rString and returns 0 when no more text can be read.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int StdioFileReadString(CStdioFile* self, CStringT* rString);

    /// <summary>
    /// Deletes the file and throws a file exception on failure instead of returning a status.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void FileRemove(char* lpszFileName, CAtlTransactionManager* pTM);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void StdioFileClose(CStdioFile* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void StdioFileWriteString(CStdioFile* self, char* lpsz);

    /// <summary>
    /// Returns 0 on failure and fills pError when that pointer is not null.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int StdioFileOpen(CStdioFile* self, char* lpszFileName, uint nOpenFlags, CFileException* pError);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void StdioFileDestruct(CStdioFile* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStdioFile* StdioFileConstruct(CStdioFile* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void MyPlaySound(HWND__* hWnd, int sound);

    /// <summary>
    /// GetDC and ReleaseDC come in pairs for the same window. StartViewOnTimer releases the one
    /// context it obtains on each drawing tick.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int ReleaseDC(HWND__* hWnd, HDC__* hDC);

    /// <summary>
    /// Wraps a raw device context handle in a temporary framework object. The raw handle is kept at
    /// offset 4 of that object.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CDC* DCFromHandle(HDC__* hDC);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial HDC__* GetDC(HWND__* hWnd);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int RegQueryValueW(HKEY__* hKey, char* lpSubKey, char* lpValue, int* lpcbValue);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int GetGuideKinouIni();

    /// <summary>
    /// Counts characters up to, but not including, the terminator.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int WideStringLength(char* _String);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int DrawBitmapFile(HDC__* hDC, tagRECT* ClientRect, CStringT* fileName, uint mode);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetClientRect(HWND__* hWnd, tagRECT* lpRect);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void PaintDCDestruct(CPaintDC* self);

    /// <summary>
    /// Constructing a paint DC starts painting the window and destructing it ends painting, so each
    /// construct needs its destruct in the same handler.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CPaintDC* PaintDCConstruct(CPaintDC* self, CWnd* pWnd);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetStartCheckIni();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int GetAnimeDispIni();

    /// <summary>
    /// Returns seven animation settings at once through out-parameters. Each pointer must point to
    /// writable storage.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void GetAnimeInfoIni(int* left, int* top, int* width, int* height, int* steps, int* interval, int* frames);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int ViewOnCreate(CView* self, tagCREATESTRUCTW* lpCreateStruct);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int UnlhaCheckArchiveW(char* fileName, int mode);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int UnlhaW(HWND__* hwnd, char* commandLine, char* output, uint size);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int deletefile(CStringT* folder, CStringT* pattern);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetFileHeaderYear(int year);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int SetCurrentDirectoryW(char* lpPathName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetSysDrv(CStringT* result);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetDate(CStringT* result, CStringT* year, CStringT* month, CStringT* day);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int DeleteFileW(char* lpFileName);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SetBackupDateIni(int date);

    /// <summary>
    /// Returns 0 on success and -1 on failure. _wgetdcwd further down takes drive 0 for the current
    /// drive, 1 for A and so on.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int _wchdir(char* _Path);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int UnlhaSetCursorMode(int Mode);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int UnlhaSetBackGroundMode(int Mode);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern char* _wgetdcwd(int _Drive, char* _DstBuf, int _SizeInWords);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* GetBackupInfoIni(CStringT* result, int* mode, int* interval, int* generations, int* option);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern long _mktime64(tm* _Tm);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetBackupDateIni();

    /// <summary>
    /// The high bit of the result, which makes it negative when read as a short, means the key is
    /// down at the moment of the call.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern short GetAsyncKeyState(int vKey);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int SimpleStringGetLength(CSimpleStringT* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* StringAssign(CStringT* self, CStringT* str2);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CStringT* GetPaswordIni(CStringT* result, int* index);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CWnd* WndFromHandle(HWND__* hWnd);

    /// <summary>
    /// A returned value greater than 32 means success. Smaller values are error codes.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* ShellExecuteW(HWND__* hwnd, char* lpOperation, char* lpFile, char* lpParameters, char* lpDirectory, int nShowCmd);

    /// <summary>
    /// Shutting down through this call requires the shutdown privilege to be enabled in the
    /// caller's token. The token and privilege calls below open the process token, look up that
    /// privilege and enable it.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int ExitWindowsEx(uint uFlags, uint dwReason);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int AdjustTokenPrivileges(void* TokenHandle, int DisableAllPrivileges, _TOKEN_PRIVILEGES* NewState, uint BufferLength, _TOKEN_PRIVILEGES* PreviousState, uint* ReturnLength);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int LookupPrivilegeValueW(char* SystemName, char* Name, _LUID* lpLuid);

    /// <summary>
    /// Returns a pseudo-handle for the current process that does not need CloseHandle.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void* GetCurrentProcess();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int OpenProcessToken(void* ProcessHandle, uint DesiredAccess, void** TokenHandle);

    /// <summary>
    /// Returns when the handle is signalled or when the timeout in milliseconds passes, and the
    /// return value tells which of the two happened.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial uint WaitForSingleObject(void* Handle, uint Milliseconds);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int CloseHandle(void* Handle);

    /// <summary>
    /// While the process is still running, this reports a special still-active code instead of a
    /// real exit code.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int GetExitCodeProcess(void* hProcess, uint* lpExitCode);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void Sleep(uint dwMilliseconds);

    /// <summary>
    /// The structure's size field must be set. A process handle comes back in the structure only
    /// when its mask asks for one, and that handle must then be closed with CloseHandle.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int ShellExecuteExW(_SHELLEXECUTEINFOW* pExecInfo);

    /// <summary>
    /// Returns the number of characters written. When the buffer is too small, it returns the size
    /// needed, including the terminator.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern uint GetCurrentDirectoryW(uint nBufferLength, char* lpBuffer);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void SetExecType(int type);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial void ViewOnPrepareDC(CView* self, CDC* pDC, CPrintInfo* pInfo);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void PopUpMenu(CPoint pos, CWnd* pWnd, uint flags);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int ClientToScreen(HWND__* hWnd, tagPOINT* lpPoint);

    /// <summary>
    /// Before these calls, FileFindFindFile must succeed, and FileFindNextFile must then be called
    /// once before reading the first match. NextFile returns 0 when the current match is the last
    /// one, and IsDots flags the . and .. entries.
    /// </summary>
    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* FileFindGetFileName(CFileFind* self, CStringT* rResult);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CStringT* FileFindGetFilePath(CFileFind* self, CStringT* rResult);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int FileFindIsDots(CFileFind* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int FileFindNextFile(CFileFind* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int FileFindFindFile(CFileFind* self, char* pstrName, uint dwUnused);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void FileFindDestruct(CFileFind* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CFileFind* FileFindConstruct(CFileFind* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial int ViewPreCreateWindow(CView* self, tagCREATESTRUCTW* cs);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void SetAnimeDispIni(int value);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void ViewDestruct(CView* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CView* ViewConstruct(CView* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static partial CRuntimeClass* ViewGetThisClass();

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern int PathFileExistsW(char* pszPath);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern CAtlComModule* AtlComModuleConstruct(CAtlComModule* self);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AtlComModuleDestruct(CAtlComModule* self);

    [@MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void AtlComModuleTerm(CAtlComModule* self);

    [@DllImport("", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [@MethodImpl(MethodImplOptions.Unmanaged)]
    [@SuppressUnmanagedCodeSecurity]
    internal static extern void free(void* memory);

    /// <summary>
    /// Binds edit control 1000 twice: as a window object at offset 168, used for focus, and as text
    /// at offset 296, which holds the typed string after data is saved. The confirm and plain
    /// password dialogs below use the same two offsets.
    /// </summary>
    internal static unsafe void ChangePasswordDoDataExchange(CChgPassword* self, CDataExchange* pDX)
    {
        Module1.DDX_Control(pDX, 1000, (CWnd*)((nint)self + 168));
        Module1.DDX_Text(pDX, 1000, (CStringT*)((nint)self + 296));
    }

    /// <summary>
    /// The base call must come first, because its data exchange attaches control 1000 to the object
    /// at offset 168. Focusing before that would act on an unattached object. The handler returns 1
    /// whatever the base call returned.
    /// </summary>
    internal static unsafe int ChangePasswordOnInitDialog(CChgPassword* self)
    {
        Module1.DialogOnInitDialog((CDialog*)self);
        Module1.WndSetFocus((CWnd*)((nint)self + 168));
        return 1;
    }

    /// <summary>
    /// Turns a numeric template ID into the pointer form the native overload expects by keeping
    /// only its low 16 bits. For example, ID 65637 (0x10065) becomes 101, so IDs above 65535 name a
    /// different template.
    /// </summary>
    internal static unsafe int DialogCreate(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
    {
        return Module1.DialogCreate(self, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe void OperatorDelete(void* memory)
    {
        Module1.delete(memory);
    }

    /// <summary>
    /// These CObject overrides have empty bodies, so serializing, validating or dumping through
    /// them does nothing.
    /// </summary>
    internal static unsafe void ObjectSerialize(CObject* self, CArchive* ar)
    {
    }

    internal static unsafe void ObjectAssertValid(CObject* self)
    {
    }

    internal static unsafe void ObjectDump(CObject* self, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Empty, so data exchange on a plain window moves nothing. The dialogs with controls supply
    /// their own handlers.
    /// </summary>
    internal static unsafe void WndDoDataExchange(CWnd* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Passes the 32-bit value at offset 32 of the object as the window handle, with 0 to disable
    /// input. WndEnable below makes the same call with 1.
    /// </summary>
    internal static unsafe void WndDisable(CWnd* self)
    {
        Module1.EnableWindow((HWND__*)*(int*)((nint)self + 32), 0);
    }

    internal static unsafe void WndEnable(CWnd* self)
    {
        Module1.EnableWindow((HWND__*)*(int*)((nint)self + 32), 1);
    }

    /// <summary>
    /// The end, option, code, shut-down and about dialogs have nothing of their own to tear down,
    /// so each destructor only runs the base dialog destructor.
    /// </summary>
    internal static unsafe void EndDlgDestruct(CEndDlg* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static unsafe void EndDlgDoDataExchange(CEndDlg* self, CDataExchange* pDX)
    {
    }

    internal static unsafe void ExOptionDestruct(CExOption* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static unsafe void ExOptionDoDataExchange(CExOption* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns the class's static message map whatever self is, so every instance routes messages
    /// through the same table. The other GetMessageMap methods work the same way.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ExOptionGetMessageMap(CExOption* self)
    {
        return ExOptionGetThisMessageMap();
    }

    /// <summary>
    /// Sets check box 1001 from the flag at offset 168, passing the integer on unchanged, and then
    /// lets UpdateItems enable whichever of controls 1002 and 1003 matches the flag.
    /// </summary>
    internal static unsafe int ExOptionOnInitDialog(CExOption* self)
    {
        Module1.DialogOnInitDialog((CDialog*)self);
        Module1.WndCheckDlgButton((CWnd*)self, 1001, (uint)(*(int*)((nint)self + 168)));
        Module1.ExOptionUpdateItems(self);
        return 1;
    }

    /// <summary>
    /// Flips the flag at offset 168: 1 becomes 0, and any other value, including 0 or 2, becomes 1.
    /// The dependent controls are then re-enabled to match the new value.
    /// </summary>
    internal static unsafe void ExOptionToggle(CExOption* self)
    {
        int value;
        if (*(int*)((nint)self + 168) != 1)
        {
            value = 1;
        }
        else
        {
            value = 0;
        }
        *(int*)((nint)self + 168) = value;
        Module1.ExOptionUpdateItems(self);
    }

    /// <summary>
    /// Keeps controls 1002 and 1003 mutually exclusive. A flag of exactly 1 enables 1002 and
    /// disables 1003, and any other value, including 0, does the reverse.
    /// </summary>
    internal static unsafe void ExOptionUpdateItems(CExOption* self)
    {
        if (*(int*)((nint)self + 168) == 1)
        {
            Module1.WndEnableWindow(Module1.WndGetDlgItem((CWnd*)self, 1002), 1);
            Module1.WndEnableWindow(Module1.WndGetDlgItem((CWnd*)self, 1003), 0);
        }
        else
        {
            Module1.WndEnableWindow(Module1.WndGetDlgItem((CWnd*)self, 1002), 0);
            Module1.WndEnableWindow(Module1.WndGetDlgItem((CWnd*)self, 1003), 1);
        }
    }

    /// <summary>
    /// Treats the storage at self as a string object and runs the string destructor on it.
    /// </summary>
    internal static unsafe void StringElementDestruct(ba* self)
    {
        Module1.StringDestruct((CStringT*)self);
    }

    internal static unsafe void KaijyoCodeDestruct(CKaijyoCode* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static unsafe void KaijyoCodeDoDataExchange(CKaijyoCode* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Runs base initialization and returns 1 without setting focus, unlike the password dialogs.
    /// </summary>
    internal static unsafe int KaijyoCodeOnInitDialog(CKaijyoCode* self)
    {
        Module1.DialogOnInitDialog((CDialog*)self);
        return 1;
    }

    /// <summary>
    /// Uses the same binding as ChangePasswordDoDataExchange: control 1000 as a window at offset
    /// 168 and as text at offset 296.
    /// </summary>
    internal static unsafe void KakuninPasswordDoDataExchange(CKakuninPassword* self, CDataExchange* pDX)
    {
        Module1.DDX_Control(pDX, 1000, (CWnd*)((nint)self + 168));
        Module1.DDX_Text(pDX, 1000, (CStringT*)((nint)self + 296));
    }

    /// <summary>
    /// Base initialization attaches the control at offset 168 before it receives focus, as in the
    /// other password dialogs.
    /// </summary>
    internal static unsafe int KakuninPasswordOnInitDialog(CKakuninPassword* self)
    {
        Module1.DialogOnInitDialog((CDialog*)self);
        Module1.WndSetFocus((CWnd*)((nint)self + 168));
        return 1;
    }

    internal static unsafe void KeyUnlocDoDataExchange(CKeyUnloc* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Allocates 744 bytes and constructs a main frame in place. If the constructor throws, the
    /// finally block sees constructed still false and frees the block before the exception
    /// propagates. A null allocation skips the constructor and returns null; on success, the block
    /// belongs to the new frame.
    /// </summary>
    internal static unsafe CObject* MainFrameCreateObject()
    {
        CMainFrame* memory = (CMainFrame*)Module1.@new(744u);
        bool constructed = false;
        CMainFrame* frame;
        try
        {
            frame = memory != null ? Module1.MainFrameConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.OperatorDelete(memory);
            }
        }
        return (CObject*)frame;
    }

    /// <summary>
    /// Names the frame class as the base in the runtime type chain.
    /// </summary>
    internal static unsafe CRuntimeClass* MainFrameGetBaseClass()
    {
        return Module1.FrameGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* MainFrameGetMessageMap(CMainFrame* self)
    {
        return MainFrameGetThisMessageMap();
    }

    /// <summary>
    /// Writes one of two fixed values into the 32-bit field at offset 32 of the creation structure,
    /// replacing what the framework put there instead of combining with it. The values differ by
    /// 983040 (0xF0000), and the larger one is written only when GetSysmenuIni returns exactly 1.
    /// The base call comes last so that it sees the new value.
    /// </summary>
    internal static unsafe int MainFramePreCreateWindow(CMainFrame* self, tagCREATESTRUCTW* cs)
    {
        if (Module1.GetSysmenuIni() == 1)
        {
            *(int*)((nint)cs + 32) = 269418496;
        }
        else
        {
            *(int*)((nint)cs + 32) = 268435456;
        }
        return Module1.FramePreCreateWindow((CFrameWnd*)self, cs);
    }

    /// <summary>
    /// Default processing of the non-client double-click runs only when GetSysmenuIni returns 1.
    /// For any other setting the message is swallowed and nothing happens.
    /// </summary>
    internal static unsafe void MainFrameOnNcLButtonDblClk(CMainFrame* self, uint nHitTest, CPoint point)
    {
        if (Module1.GetSysmenuIni() == 1)
        {
            Module1.WndDefault((CWnd*)self);
        }
    }

    internal static unsafe void MainFrameOnSetFocus(CMainFrame* self, CWnd* pOldWnd)
    {
        Module1.FrameOnSetFocus((CFrameWnd*)self, pOldWnd);
    }

    internal static unsafe void MainFrameOnClose(CMainFrame* self)
    {
        Module1.FrameOnClose((CFrameWnd*)self);
    }

    /// <summary>
    /// Returns the 32-bit field at offset 212 of the frame unchanged, read as unsigned.
    /// </summary>
    internal static unsafe uint FrameGetStateValue(CFrameWnd* self)
    {
        return (uint)(*(int*)((nint)self + 212));
    }

    /// <summary>
    /// Loads a menu by numeric ID. The ID is cut to 16 bits and used as an integer resource name,
    /// first to find the module holding a resource of type 4 and then to load it from that module.
    /// For example, 0x10080 is looked up as 0x0080. Any load failure shows in the attach result,
    /// which is returned unchanged.
    /// </summary>
    internal static unsafe int MenuLoadById(CMenu* self, uint nIDResource)
    {
        ushort resourceId = (ushort)(nIDResource);
        return Module1.MenuAttach(self, Module1.LoadMenuW(Module1.AfxFindResourceHandle((char*)resourceId, (char*)4), (char*)resourceId));
    }

    /// <summary>
    /// One HRESULT value is routed to the memory exception, and every other value becomes an OLE
    /// exception that carries the code. AfxThrowMemoryException throws, so for that value the OLE
    /// call is never reached.
    /// </summary>
    internal static void ThrowOleError(int hr)
    {
        if (hr == -2147024882)
        {
            Module1.AfxThrowMemoryException();
        }
        Module1.AfxThrowOleException(hr);
    }

    internal static unsafe void ObjectDefaultHandler(CObject* self)
    {
    }

    /// <summary>
    /// Binds control 1000 the same two ways as the other password dialogs, so PasswordCheck can
    /// read the typed text at offset 296 once data has been saved.
    /// </summary>
    internal static unsafe void PasswordDoDataExchange(CPassword* self, CDataExchange* pDX)
    {
        Module1.DDX_Control(pDX, 1000, (CWnd*)((nint)self + 168));
        Module1.DDX_Text(pDX, 1000, (CStringT*)((nint)self + 296));
    }

    internal static unsafe AFX_MSGMAP* PasswordGetMessageMap(CPassword* self)
    {
        return PasswordGetThisMessageMap();
    }

    /// <summary>
    /// The dialog closes only when PasswordCheck returns 1; any other result keeps it open so the
    /// user can enter the password again.
    /// </summary>
    internal static unsafe void PasswordOnOK(CPassword* self)
    {
        if (Module1.PasswordCheck(self) == 1)
        {
            Module1.DialogOnOK((CDialog*)self);
        }
    }

    /// <summary>
    /// Runs base initialization before focusing control 1000, which data exchange has attached by
    /// then.
    /// </summary>
    internal static unsafe int PasswordOnInitDialog(CPassword* self)
    {
        Module1.DialogOnInitDialog((CDialog*)self);
        Module1.WndSetFocus((CWnd*)((nint)self + 168));
        return 1;
    }

    internal static unsafe void ShutDownMsgDestruct(CShutDownMsg* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static unsafe void ShutDownMsgDoDataExchange(CShutDownMsg* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Stores check box 1001 at offset 168 as 0 or 1 before ending the dialog, so the value is in
    /// place when the modal loop returns to the caller. Any nonzero check state counts as 1.
    /// </summary>
    internal static unsafe void ShutDownMsgOnOK(CShutDownMsg* self)
    {
        int value;
        if (Module1.WndIsDlgButtonChecked((CWnd*)self, 1001) != 0U)
        {
            value = 1;
        }
        else
        {
            value = 0;
        }
        *(int*)((nint)self + 168) = value;
        Module1.DialogOnOK((CDialog*)self);
    }

    internal static unsafe AFX_MSGMAP* StartAppGetMessageMap(CStartApp* self)
    {
        return StartAppGetThisMessageMap();
    }

    /// <summary>
    /// Destroys the application object through the base destructor; the class adds no teardown of
    /// its own.
    /// </summary>
    internal static unsafe void StartAppDestruct(CStartApp* self)
    {
        Module1.AppDestruct((CWinApp*)self);
    }

    internal static unsafe void AboutDlgDestruct(CAboutDlg* self)
    {
        Module1.DialogDestruct((CDialog*)self);
    }

    internal static unsafe void AboutDlgDoDataExchange(CAboutDlg* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns a fixed 5000 for every application. The recovery parameter and restart flags below
    /// are fixed at null and 0 in the same way.
    /// </summary>
    internal static unsafe uint AppGetRecoveryPingInterval(CWinApp* self)
    {
        return 5000;
    }

    internal static unsafe void* AppGetRecoveryParameter(CWinApp* self)
    {
        return null;
    }

    internal static unsafe uint AppGetRestartFlags(CWinApp* self)
    {
        return 0;
    }

    /// <summary>
    /// The six queries from here down each test one bit of the flag word at offset 172: 32, 16, 8,
    /// 4, 2 and 1 in turn. Each returns the masked bit, not 1. With the word at 48, this one
    /// returns 32 and the next returns 16, so callers must test for nonzero.
    /// </summary>
    internal static unsafe int AppRestoreAutosavedFiles(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 32;
    }

    internal static unsafe int AppReopenPreviousFiles(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 16;
    }

    internal static unsafe int AppSupportsAutosaveAtInterval(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 8;
    }

    internal static unsafe int AppSupportsAutosaveAtRestart(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 4;
    }

    internal static unsafe int AppSupportsRecovery(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 2;
    }

    internal static unsafe int AppSupportsRestartManager(CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 1;
    }

    /// <summary>
    /// Names the document class as the base in the runtime type chain.
    /// </summary>
    internal static unsafe CRuntimeClass* StartDocGetBaseClass()
    {
        return Module1.DocumentGetThisClass();
    }

    /// <summary>
    /// Normalizes the base result: any nonzero value becomes 1 and zero stays 0. For example, a
    /// base return of 5 gives 1.
    /// </summary>
    internal static unsafe int StartDocOnNewDocument(CStartDoc* self)
    {
        int result;
        if (Module1.DocumentOnNewDocument((CDocument*)self) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Empty, so saving or loading this document reads and writes nothing.
    /// </summary>
    internal static unsafe void StartDocSerialize(CStartDoc* self, CArchive* ar)
    {
    }

    /// <summary>
    /// This and the following empty document handlers do nothing when called.
    /// </summary>
    internal static unsafe void DocumentNoOp1(CDocument* self)
    {
    }

    internal static unsafe void DocumentNoOp2(CDocument* self)
    {
    }

    internal static unsafe void DocumentNoOp3(CDocument* self)
    {
    }

    internal static unsafe void DocumentNoOp4(CDocument* self)
    {
    }

    internal static unsafe void DocumentNoOp5(CDocument* self)
    {
    }

    /// <summary>
    /// Stores the argument as it is at offset 72, so a value such as 2 is kept and later returned
    /// by DocumentIsModified. Only zero reads as unmodified.
    /// </summary>
    internal static unsafe void DocumentSetModifiedFlag(CDocument* self, int bModified)
    {
        *(int*)((nint)self + 72) = bModified;
    }

    internal static unsafe int DocumentIsModified(CDocument* self)
    {
        return *(int*)((nint)self + 72);
    }

    internal static unsafe void DocumentNoOp6(CDocument* self)
    {
    }

    /// <summary>
    /// Reads the 32-bit value at offset 8 of the adapter and widens it to a pointer.
    /// </summary>
    internal static unsafe void* AdapterGetDocument(CDocument.CDocumentAdapter* self)
    {
        return (void*)*(int*)((nint)self + 8);
    }

    /// <summary>
    /// Names the view class as the base in the runtime type chain. Window creation passes straight
    /// to the base view below.
    /// </summary>
    internal static unsafe CRuntimeClass* StartViewGetBaseClass()
    {
        return Module1.ViewGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* StartViewGetMessageMap(CStartView* self)
    {
        return StartViewGetThisMessageMap();
    }

    internal static unsafe int StartViewPreCreateWindow(CStartView* self, tagCREATESTRUCTW* cs)
    {
        return Module1.ViewPreCreateWindow((CView*)self, cs);
    }

    /// <summary>
    /// Draws nothing itself. The animation frames are drawn through StartViewDrawFrame in
    /// StartViewOnTimer.
    /// </summary>
    internal static unsafe void StartViewOnDraw(CStartView* self, CDC* pDC)
    {
    }

    /// <summary>
    /// Leaves button presses entirely to default processing.
    /// </summary>
    internal static unsafe void StartViewOnButtonDown(CStartView* self, uint nFlags, CPoint point)
    {
        Module1.WndDefault((CWnd*)self);
    }

    internal static unsafe void StartViewOnPrepareDC(CStartView* self, CDC* pDC, CPrintInfo* pInfo)
    {
        Module1.ViewOnPrepareDC((CView*)self, pDC, pInfo);
    }

    /// <summary>
    /// Each command records its execution type first and then calls StartViewRunProgram, so it sees
    /// the type that was just chosen.
    /// </summary>
    internal static unsafe void StartViewOnExecType2(CStartView* self)
    {
        Module1.SetExecType(2);
        Module1.StartViewRunProgram(self);
    }

    internal static unsafe void StartViewOnExecType8(CStartView* self)
    {
        Module1.SetExecType(8);
        Module1.StartViewRunProgram(self);
    }

    internal static unsafe void StartViewOnExecType9(CStartView* self)
    {
        Module1.SetExecType(9);
        Module1.StartViewRunProgram(self);
    }

    internal static unsafe void StartViewOnExecType1(CStartView* self)
    {
        Module1.SetExecType(1);
        Module1.StartViewRunProgram(self);
    }

    /// <summary>
    /// Forwards to StartViewChangePassword with no check of its own.
    /// </summary>
    internal static unsafe void StartViewOnChangePassword(CStartView* self)
    {
        Module1.StartViewChangePassword(self);
    }

    /// <summary>
    /// These three command handlers are empty, so their commands have no effect.
    /// </summary>
    internal static unsafe void StartViewOnNoOp1(CStartView* self)
    {
    }

    internal static unsafe void StartViewOnNoOp2(CStartView* self)
    {
    }

    internal static unsafe void StartViewOnNoOp3(CStartView* self)
    {
    }

    /// <summary>
    /// Draws only while the flag at offset 208 is exactly 1. Whatever the flag, the timer with ID 1
    /// is re-armed at the interval stored at offset 200 and default processing runs, so ticks keep
    /// arriving while the animation is off.
    /// </summary>
    internal static unsafe void StartViewOnTimer(CStartView* self, uint nIDEvent)
    {
        if (*(int*)((nint)self + 208) == 1)
        {
            int position;
            CDC* dc;
            int direction;
            // The device context handle sits at offset 4 of the wrapper object. That raw handle
            // goes to both draw calls and to the final ReleaseDC, so each GetDC on this path is
            // matched by one release.
            dc = Module1.DCFromHandle(Module1.GetDC((HWND__*)*(int*)((nint)self + 32)));
            // StartViewDrawFrame is called twice per tick with the same DC handle, before and after
            // the position changes, so the first call is expected to undo what the previous tick
            // drew at the old position.
            Module1.StartViewDrawFrame(self, *(int*)((nint)dc + 4));
            // Direction 1 moves forward and 2 moves back. The end test runs before the start test,
            // so when the limit at offset 196 is 0, a position of 0 ends with direction 1.
            int previousDirection = *(int*)((nint)self + 176);
            position = *(int*)((nint)self + 152);
            if (position == *(int*)((nint)self + 196))
            {
                *(int*)((nint)self + 176) = 2;
            }
            if (position == 0)
            {
                *(int*)((nint)self + 176) = 1;
            }
            // A turn at either end pauses 1500 ms and leaves the position unchanged for that tick.
            // With a limit of 10, position 10 while moving forward sets direction 2, pauses and
            // stays at 10. The next tick keeps direction 2 and moves to 9, down to 0, where
            // another pause turns it back to 1.
            direction = *(int*)((nint)self + 176);
            if (previousDirection != direction)
            {
                Module1.Sleep(1500);
            }
            else if (direction == 1)
            {
                *(int*)((nint)self + 152) = position + 1;
            }
            else
            {
                *(int*)((nint)self + 152) = position - 1;
            }
            // The frame counter at offset 148 cycles 1, 2, 3, 4, 1. Any value other than 4,
            // including 0, just goes up by one, so a counter that starts at 0 reaches 1 on the
            // first tick.
            int frame = *(int*)((nint)self + 148);
            if (frame == 4)
            {
                *(int*)((nint)self + 148) = 1;
            }
            else
            {
                *(int*)((nint)self + 148) = frame + 1;
            }
            Module1.StartViewDrawFrame(self, *(int*)((nint)dc + 4));
            Module1.ReleaseDC((HWND__*)*(int*)((nint)self + 32), (HDC__*)*(int*)((nint)dc + 4));
        }
        Module1.SetTimer(*(int*)((nint)self + 32), 1, (uint)(*(int*)((nint)self + 200)), 0);
        Module1.WndDefault((CWnd*)self);
    }

    /// <summary>
    /// After default processing, turns the percentages at offsets 180, 184, 188 and 192 into pixel
    /// values at 156, 160, 164 and 168, using cx for the horizontal pair and cy for the vertical
    /// pair. Multiplying before dividing keeps precision: with cx 800 and 25 percent, 25 * 800 /
    /// 100 gives 200.
    /// </summary>
    internal static unsafe void StartViewOnSize(CStartView* self, uint nType, int cx, int cy)
    {
        Module1.WndDefault((CWnd*)self);
        *(int*)((nint)self + 156) = *(int*)((nint)self + 180) * cx / 100;
        *(int*)((nint)self + 160) = *(int*)((nint)self + 184) * cy / 100;
        int stepCount;
        int width = *(int*)((nint)self + 188) * cx / 100;
        *(int*)((nint)self + 164) = width;
        *(int*)((nint)self + 168) = *(int*)((nint)self + 192) * cy / 100;
        // The step width at offset 172 is the pixel width divided by the step count at offset 204,
        // truncated. A count of 0 gives 0 instead of a division by zero. Width 200 with 8 steps
        // gives 25, and with 7 steps gives 28. Direction is then reset to 1, so the first tick
        // after a resize moves forward.
        stepCount = *(int*)((nint)self + 204);
        if (stepCount != 0)
        {
            *(int*)((nint)self + 172) = width / stepCount;
        }
        else
        {
            *(int*)((nint)self + 172) = 0;
        }
        *(int*)((nint)self + 176) = 1;
    }

    /// <summary>
    /// Flips the flag at offset 208, turning any nonzero value into 0 and 0 into 1. It then
    /// invalidates the whole client area with erasing, so the next paint clears any frame left on
    /// screen.
    /// </summary>
    internal static unsafe void StartViewToggleAnimation(CStartView* self)
    {
        *(int*)((nint)self + 208) = *(int*)((nint)self + 208) == 0 ? 1 : 0;
        Module1.InvalidateRect((HWND__*)*(int*)((nint)self + 32), null, 1);
    }

    /// <summary>
    /// Flips the flag at offset 212 the same way and saves the new value through SetGuideKinouIni,
    /// so the field and the stored setting change together.
    /// </summary>
    internal static unsafe void StartViewToggleGuide(CStartView* self)
    {
        int guide = *(int*)((nint)self + 212) == 0 ? 1 : 0;
        *(int*)((nint)self + 212) = guide;
        Module1.SetGuideKinouIni(guide);
    }

    /// <summary>
    /// Leaves showing and hiding to default processing.
    /// </summary>
    internal static unsafe void StartViewOnShowWindow(CStartView* self, int bShow, uint nStatus)
    {
        Module1.WndDefault((CWnd*)self);
    }
}
