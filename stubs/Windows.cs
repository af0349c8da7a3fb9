// Stand-in for Windows' window manager, message queue, timers and GDI. There is no real window:
// the stand-in reads what the user does from standard input, one line at a time (README.md lists
// the lines), and writes one line for each thing a user would see change. What it knows of the
// windows it keeps in HostState, which starts empty at each AfxWinMain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal sealed unsafe class Window
{
    public int Handle;
    public void* Object;
    public bool OwnsObject;
    public int Parent;
    public int Id;
    public string Name;
    public uint Style;
    public bool Dialog;
    public bool Visible;
    public bool Enabled = true;
    public bool Checked;
    public bool Maximised;
    public bool Ended;
    public int Result;
    public string Text = "";
    public int Width;
    public int Height;
    public int RestoredWidth;
    public int RestoredHeight;
}

internal sealed unsafe class HostState
{
    public readonly Dictionary<int, Window> Windows = new();
    public readonly Dictionary<(int Window, int Id), (uint Interval, long Due)> Timers = new();
    public readonly Dictionary<int, nint> DeviceContexts = new();
    public readonly Dictionary<int, object> KernelObjects = new();
    public readonly List<string> Privileges = new();
    public readonly Dictionary<nint, uint> DialogTemplates = new();
    public int NextHandle;
    public int Focus;
    public Window MainWindow;
    public Window View;
    public void* Document;
    public CDocTemplate* DocTemplate;
    public (Window Window, uint Message, nuint WParam, nint LParam) Current;
    public TextReader Input;
    public Task<string> PendingLine;
    public bool InputEnded;
    public int ModalDepth;
    public bool Quit;
}

internal static unsafe partial class Module1
{
    private const uint WM_CREATE = 1, WM_SIZE = 5, WM_SETFOCUS = 7, WM_PAINT = 15, WM_CLOSE = 16, WM_SHOWWINDOW = 24;
    private const uint WM_NCLBUTTONDBLCLK = 163, WM_COMMAND = 273, WM_TIMER = 275, WM_LBUTTONDOWN = 513;
    private const uint WS_CHILD = 0x40000000, WS_POPUP = 0x80000000, WS_CAPTION = 0x00C00000;
    private const int HTCAPTION = 2, ScreenWidth = 1024, ScreenHeight = 768;

    private static HostState host = new();

    internal static void Print(string line)
    {
        Console.Out.WriteLine(line);
    }

    private static nint MakeLParam(int low, int high)
    {
        return (nint)(uint)((ushort)low | (ushort)high << 16);
    }

    private static Window CreateWindow(void* window, string name, int parent, int id, uint style)
    {
        // A window that is neither a child nor a pop-up always has a caption.
        if ((style & (WS_CHILD | WS_POPUP)) == 0)
        {
            style |= WS_CAPTION;
        }
        var created = new Window { Handle = ++host.NextHandle, Object = window, Name = name, Parent = parent, Id = id, Style = style };
        host.Windows[created.Handle] = created;
        if (window != null)
        {
            *(int*)((nint)window + 32) = created.Handle;
        }
        return created;
    }

    private static void DestroyWindow(Window window)
    {
        foreach (Window child in host.Windows.Values.Where(w => w.Parent == window.Handle).ToList())
        {
            DestroyWindow(child);
        }
        host.Windows.Remove(window.Handle);
        foreach (var timer in host.Timers.Keys.Where(t => t.Window == window.Handle).ToList())
        {
            host.Timers.Remove(timer);
        }
        host.Focus = host.Focus == window.Handle ? 0 : host.Focus;
        if (window.Object != null)
        {
            *(int*)((nint)window.Object + 32) = 0;
            if (window.OwnsObject)
            {
                delete(window.Object);
            }
        }
    }

    private static Window WindowOf(void* window)
    {
        return host.Windows.GetValueOrDefault(*(int*)((nint)window + 32));
    }

    private static void* ObjectOf(int handle)
    {
        return host.Windows.TryGetValue(handle, out Window window) ? window.Object : null;
    }

    // A dialog's control comes into being when it is first used.
    private static Window Control(Window dialog, int id)
    {
        Window control = host.Windows.Values.FirstOrDefault(w => w.Parent == dialog.Handle && w.Id == id);
        return control ?? CreateWindow(null, "control " + id, dialog.Handle, id, WS_CHILD);
    }

    private static void SetText(Window window, string text)
    {
        if (window.Text != text)
        {
            window.Text = text;
            Print($"{window.Name} text '{text}'");
        }
    }

    private static void SetCheck(Window window, bool check)
    {
        if (window.Checked != check)
        {
            window.Checked = check;
            Print($"{window.Name} {(check ? "checked" : "unchecked")}");
        }
    }

    // The client area becomes cx x cy: WM_SIZE to the window, then to its children, which fill it.
    private static void Resize(Window window, int cx, int cy)
    {
        window.Width = cx;
        window.Height = cy;
        Print($"{window.Name} client {cx} x {cy}");
        Send(window, WM_SIZE, window.Maximised ? 2u : 0u, MakeLParam(cx, cy));
        foreach (Window child in host.Windows.Values.Where(w => w.Parent == window.Handle && !w.Dialog).ToList())
        {
            Send(child, WM_SIZE, 0, MakeLParam(cx, cy));
        }
    }

    // The window's class handles the message through its message map, else MFC's base class does.
    private static nint Send(Window window, uint message, nuint wParam, nint lParam)
    {
        var saved = host.Current;
        host.Current = (window, message, wParam, lParam);
        try
        {
            if (message == WM_COMMAND && window == host.MainWindow)
            {
                RouteCommand((uint)wParam & 0xFFFF);
                return 0;
            }
            uint code = message == WM_COMMAND ? (uint)wParam >> 16 : 0;
            uint id = message == WM_COMMAND ? (uint)wParam & 0xFFFF : 0;
            if (window.Object != null && Dispatch(window.Object, message, code, id, wParam, lParam, out nint result))
            {
                return result;
            }
            return BaseWindowProc(window, message, wParam, lParam);
        }
        finally
        {
            host.Current = saved;
        }
    }

    // Looks the message up in the target's message map, then in its base maps, and calls the
    // handler with the arguments its signature number names.
    private static bool Dispatch(void* target, uint message, uint code, uint id, nuint wParam, nint lParam, out nint result)
    {
        result = 0;
        void* getMessageMap = Table(target)->GetMessageMap;
        AFX_MSGMAP* map = getMessageMap == null ? null : ((delegate*<void*, AFX_MSGMAP*>)getMessageMap)(target);
        for (; map != null; map = map->pfnGetBaseMap == null ? null : map->pfnGetBaseMap())
        {
            for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->nSig != 0; entry++)
            {
                if (entry->nMessage == message && entry->nCode == code && id >= entry->nID && id <= entry->nLastID)
                {
                    result = CallHandler(entry, target, wParam, lParam);
                    return true;
                }
            }
        }
        return false;
    }

    private static nint CallHandler(AFX_MSGMAP_ENTRY* entry, void* self, nuint wParam, nint lParam)
    {
        void* handler = entry->pfn;
        int low = (short)lParam, high = (short)(lParam >> 16);
        switch (entry->nSig)
        {
            case 1: // void (): commands, BN_CLICKED, WM_CLOSE
                ((delegate*<void*, void>)handler)(self);
                break;
            case 2: // int (CREATESTRUCT*): WM_CREATE
                return ((delegate*<void*, tagCREATESTRUCTW*, int>)handler)(self, (tagCREATESTRUCTW*)lParam);
            case 3: // void (UINT): WM_TIMER
                ((delegate*<void*, uint, void>)handler)(self, (uint)wParam);
                break;
            case 4: // void (UINT, int, int): WM_SIZE
                ((delegate*<void*, uint, int, int, void>)handler)(self, (uint)wParam, low, high);
                break;
            case 5: // void (UINT, CPoint): mouse messages
                ((delegate*<void*, uint, CPoint, void>)handler)(self, (uint)wParam, new CPoint { x = low, y = high });
                break;
            case 6: // void (CWnd*): WM_SETFOCUS
                ((delegate*<void*, CWnd*, void>)handler)(self, (CWnd*)ObjectOf((int)wParam));
                break;
            case 7: // void (BOOL, UINT): WM_SHOWWINDOW
                ((delegate*<void*, int, uint, void>)handler)(self, (int)wParam, (uint)lParam);
                break;
        }
        return 0;
    }

    // What Windows does with a message that the program leaves to it: a double click on the
    // caption maximises or restores the window; everything else is ignored.
    private static nint DefWindowProc(Window window, uint message, nuint wParam, nint lParam)
    {
        // Unlike Windows' DefWindowProc, this handles only the caption double click: WM_CLOSE left
        // to it does not destroy the window here, where Windows destroys it.
        if (message == WM_NCLBUTTONDBLCLK && wParam == HTCAPTION && (window.Style & WS_CAPTION) == WS_CAPTION)
        {
            window.Maximised = !window.Maximised;
            Print($"{window.Name} {(window.Maximised ? "maximised" : "restored")}");
            if (window.Maximised)
            {
                (window.RestoredWidth, window.RestoredHeight) = (window.Width, window.Height);
                // A maximised window gets a fixed 1024 x 768 client area here, unlike Windows,
                // which sizes it from the monitor's work area less the window frame.
                Resize(window, ScreenWidth, ScreenHeight);
            }
            else
            {
                Resize(window, window.RestoredWidth, window.RestoredHeight);
            }
        }
        return 0;
    }

    internal static partial int WndDefault(CWnd* self)
    {
        var (window, message, wParam, lParam) = host.Current;
        return (int)DefWindowProc(window, message, wParam, lParam);
    }

    internal static partial CWnd* WndConstruct(CWnd* self)
    {
        *(VirtualTable**)self = BaseTable(ref wndTable);
        *(int*)((nint)self + 32) = 0;
        return self;
    }

    internal static partial void EditDestruct(CEdit* self)
    {
        Window window = WindowOf(self);
        if (window != null)
        {
            DestroyWindow(window);
        }
    }

    internal static partial CWnd* WndSetFocus(CWnd* self)
    {
        // No WM_KILLFOCUS or WM_SETFOCUS is sent here, unlike Windows' SetFocus, which sends both
        // to the windows losing and gaining the focus.
        int old = host.Focus;
        Window window = WindowOf(self);
        host.Focus = window.Handle;
        Print($"focus on {window.Name}");
        return (CWnd*)ObjectOf(old);
    }

    internal static partial int WndShowWindow(CWnd* self, int nCmdShow)
    {
        Window window = WindowOf(self);
        bool wasVisible = window.Visible;
        bool show = nCmdShow != 0;
        if (wasVisible != show)
        {
            window.Visible = show;
            Print($"{window.Name} {(show ? "shown" : "hidden")}");
            foreach (Window shown in host.Windows.Values.Where(w => w == window || w.Parent == window.Handle && !w.Dialog).ToList())
            {
                Send(shown, WM_SHOWWINDOW, show ? 1u : 0u, 0);
            }
        }
        return wasVisible ? 1 : 0;
    }

    internal static partial int WndEnableWindow(CWnd* self, int bEnable)
    {
        Window window = WindowOf(self);
        bool wasDisabled = !window.Enabled;
        if (window.Enabled != (bEnable != 0))
        {
            window.Enabled = bEnable != 0;
            Print($"{window.Name} {(window.Enabled ? "enabled" : "disabled")}");
        }
        return wasDisabled ? 1 : 0;
    }

    // A control with no CWnd of its own gets one that lives as long as the control.
    internal static partial CWnd* WndGetDlgItem(CWnd* self, int nID)
    {
        // An ID with no control makes a new control here, so this never gives null, unlike MFC's
        // GetDlgItem, which gives null for an ID that no child has.
        Window control = Control(WindowOf(self), nID);
        if (control.Object == null)
        {
            control.Object = WndConstruct((CWnd*)@new((uint)sizeof(CWnd)));
            control.OwnsObject = true;
            *(int*)((nint)control.Object + 32) = control.Handle;
        }
        return (CWnd*)control.Object;
    }

    internal static partial void WndCheckDlgButton(CWnd* self, int nIDButton, uint nCheck)
    {
        // Any nonzero nCheck checks the box here, including BST_INDETERMINATE (2), which Windows
        // keeps as a third state that IsDlgButtonChecked then returns as 2.
        SetCheck(Control(WindowOf(self), nIDButton), nCheck != 0);
    }

    internal static partial uint WndIsDlgButtonChecked(CWnd* self, int nIDButton)
    {
        return Control(WindowOf(self), nIDButton).Checked ? 1u : 0u;
    }

    internal static partial void WndSetDlgItemText(CWnd* self, int nID, char* lpszString)
    {
        SetText(Control(WindowOf(self), nID), Text(lpszString));
    }

    internal static partial CFrameWnd* WndGetParentFrame(CWnd* self)
    {
        for (Window window = host.Windows.GetValueOrDefault(WindowOf(self).Parent); window != null; window = host.Windows.GetValueOrDefault(window.Parent))
        {
            if (window == host.MainWindow)
            {
                return (CFrameWnd*)window.Object;
            }
        }
        return null;
    }

    internal static partial int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase)
    {
        // WM_PAINT is sent at once here, and lpRect and bErase are ignored. Windows only marks the
        // area and paints it later, when the queue has nothing else. A null hWnd fails here, where
        // Windows invalidates every window.
        if (!host.Windows.TryGetValue((int)hWnd, out Window window))
        {
            return 0;
        }
        Send(window, WM_PAINT, 0, 0);
        return 1;
    }

    // A timer fires while the program waits for input, or during 'wait'. Like Windows, the stand-in
    // keeps its interval between 10 ms and USER_TIMER_MAXIMUM (0x7FFFFFFF ms).
    internal static uint SetTimer(int hWnd, int nIDEvent, uint uElapse, int lpTimerFunc)
    {
        // lpTimerFunc is ignored here, so a timer always sends WM_TIMER, unlike Windows, which
        // calls a given TimerProc instead of posting the message.
        if (!host.Windows.ContainsKey(hWnd))
        {
            return 0;
        }
        uElapse = Math.Clamp(uElapse, 10u, 0x7FFFFFFFu);
        host.Timers[(hWnd, nIDEvent)] = (uElapse, Environment.TickCount64 + uElapse);
        return (uint)nIDEvent;
    }

    // Fires the timers that are due; returns the milliseconds to the next one, or -1 for none.
    private static int FireTimers()
    {
        foreach (var (key, timer) in host.Timers.ToList())
        {
            if (timer.Due <= Environment.TickCount64 && host.Timers.ContainsKey(key))
            {
                host.Timers[key] = (timer.Interval, Environment.TickCount64 + timer.Interval);
                Send(host.Windows[key.Window], WM_TIMER, (nuint)key.Id, 0);
            }
        }
        if (host.Timers.Count == 0)
        {
            return -1;
        }
        return (int)Math.Max(0, host.Timers.Values.Min(t => t.Due) - Environment.TickCount64);
    }

    internal static partial void Sleep(uint dwMilliseconds)
    {
        Thread.Sleep((int)dwMilliseconds);
    }

    // The next line of input, with the timers firing while it is awaited; null at its end.
    private static string NextLine()
    {
        while (!host.Quit && !host.InputEnded)
        {
            TextReader input = host.Input;
            host.PendingLine ??= Task.Run(() => input.ReadLine());
            if (host.PendingLine.Wait(FireTimers()))
            {
                string line = host.PendingLine.Result;
                host.PendingLine = null;
                host.InputEnded = line == null;
                return line;
            }
        }
        return null;
    }

    private static void Wait(int milliseconds)
    {
        long end = Environment.TickCount64 + milliseconds;
        for (long left = milliseconds; left > 0 && !host.Quit; left = end - Environment.TickCount64)
        {
            int next = FireTimers();
            Thread.Sleep((int)(next < 0 ? left : Math.Min(next, left)));
        }
    }

    // One line of input. While a modal dialog is open, the main window takes no input.
    private static void Execute(string line)
    {
        string[] word = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        Window dialog = host.Windows.Values.Where(w => w.Dialog).MaxBy(w => w.Handle);
        try
        {
            if (word.Length == 0)
            {
                return;
            }
            if (word[0] is "check" or "click" or "type" && dialog == null)
            {
                Print("no dialog is open");
                return;
            }
            if (word[0] is "size" or "dblclk" or "lbutton" or "focus" or "close" && host.ModalDepth > 0)
            {
                Print("the main window is disabled while a dialog is open");
                return;
            }
            switch (word[0])
            {
                case "command":
                    Send(dialog ?? host.MainWindow, WM_COMMAND, uint.Parse(word[1]), 0);
                    break;
                case "check":
                    Window box = Control(dialog, int.Parse(word[1]));
                    SetCheck(box, !box.Checked);
                    Send(dialog, WM_COMMAND, (uint)box.Id, 0);
                    break;
                case "click":
                    Send(dialog, WM_COMMAND, uint.Parse(word[1]), 0);
                    break;
                case "type":
                    SetText(Control(dialog, int.Parse(word[1])), word.Length > 2 ? word[2] : "");
                    break;
                case "size":
                    Resize(host.MainWindow, int.Parse(word[1]), int.Parse(word[2]));
                    break;
                case "dblclk":
                    Send(host.MainWindow, WM_NCLBUTTONDBLCLK, HTCAPTION, 0);
                    break;
                case "lbutton":
                    Send(host.View, WM_LBUTTONDOWN, 1, MakeLParam(int.Parse(word[1]), int.Parse(word[2])));
                    break;
                case "focus":
                    int old = host.Focus;
                    host.Focus = host.MainWindow.Handle;
                    Send(host.MainWindow, WM_SETFOCUS, (nuint)old, 0);
                    break;
                case "wait":
                    Wait(int.Parse(word[1]));
                    break;
                case "close":
                    Send(host.MainWindow, WM_CLOSE, 0, 0);
                    break;
                default:
                    Print("unknown input: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or IndexOutOfRangeException)
        {
            Print("unknown input: " + line);
        }
    }

    internal static partial HDC__* GetDC(HWND__* hWnd)
    {
        // hWnd is ignored here: each call gives a new handle, even for null, where Windows gives
        // the screen's device context.
        int dc = ++host.NextHandle;
        host.DeviceContexts[dc] = 0;
        return (HDC__*)dc;
    }

    // The CDC for a device context, made the first time and deleted by ReleaseDC.
    internal static partial CDC* DCFromHandle(HDC__* hDC)
    {
        if (host.DeviceContexts.GetValueOrDefault((int)hDC) == 0)
        {
            CDC* dc = (CDC*)@new((uint)sizeof(CDC));
            *(int*)((nint)dc + 4) = (int)hDC;
            host.DeviceContexts[(int)hDC] = (nint)dc;
        }
        return (CDC*)host.DeviceContexts[(int)hDC];
    }

    internal static partial int ReleaseDC(HWND__* hWnd, HDC__* hDC)
    {
        // hWnd is ignored here, and a handle is released only once; Windows also checks the handle
        // against the window it came from.
        if (!host.DeviceContexts.Remove((int)hDC, out nint dc))
        {
            return 0;
        }
        delete((void*)dc);
        return 1;
    }

    // The renderer's stand-in: it reads the bitmap file's header and prints what it would draw.
    internal static partial int DrawBitmapFile(HDC__* hDC, tagRECT* ClientRect, ATL.CStringT* fileName, uint mode)
    {
        string file = Text(fileName->m_pszData);
        byte[] header = new byte[26];
        try
        {
            using FileStream stream = File.OpenRead(file);
            if (stream.ReadAtLeast(header, header.Length, false) < header.Length || header[0] != 'B' || header[1] != 'M')
            {
                Print($"draw {file} failed: not a bitmap");
                return 0;
            }
        }
        catch (IOException)
        {
            Print($"draw {file} failed: no such file");
            return 0;
        }
        int width = BitConverter.ToInt32(header, 18), height = Math.Abs(BitConverter.ToInt32(header, 22));
        Print($"draw {file} {width}x{height} to ({ClientRect->left},{ClientRect->top})-({ClientRect->right},{ClientRect->bottom}) rop 0x{mode:X}");
        return 1;
    }
}
