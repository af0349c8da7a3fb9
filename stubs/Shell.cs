// Stand-in for the Windows shell and kernel calls that start a program and wait for it (a real
// process, through System.Diagnostics.Process), and for the shut-down calls: the process token,
// the privilege look-up and adjustment, and ExitWindowsEx only print what they would do, and
// ExitWindowsEx ends the stand-in's session. This machine is never shut down.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

internal static unsafe partial class Module1
{
    private static void* NewHandle(object kernelObject)
    {
        int handle = ++host.NextHandle;
        host.KernelObjects[handle] = kernelObject;
        return (void*)handle;
    }

    // The program gets no input of ours: its standard input is closed at once.
    internal static partial int ShellExecuteExW(_SHELLEXECUTEINFOW* pExecInfo)
    {
        string file = Text(pExecInfo->lpFile);
        try
        {
            var start = new ProcessStartInfo(file, Text(pExecInfo->lpParameters)) { WorkingDirectory = Text(pExecInfo->lpDirectory), RedirectStandardInput = true };
            Process process = Process.Start(start);
            process.StandardInput.Close();
            Print("started " + file);
            if ((pExecInfo->fMask & 64) != 0) // SEE_MASK_NOCLOSEPROCESS
            {
                pExecInfo->hProcess = NewHandle(process);
            }
            else
            {
                process.Dispose();
            }
            return 1;
        }
        catch (Exception e) when (e is Win32Exception or InvalidOperationException)
        {
            Print($"cannot start {file}: {e.Message}");
            return 0;
        }
    }

    internal static partial uint WaitForSingleObject(void* Handle, uint Milliseconds)
    {
        if (host.KernelObjects.GetValueOrDefault((int)Handle) is not Process process)
        {
            return 0xFFFFFFFF; // WAIT_FAILED
        }
        return process.WaitForExit(Milliseconds == 0xFFFFFFFF ? -1 : (int)Milliseconds) ? 0u : 258u;
    }

    internal static partial int CloseHandle(void* Handle)
    {
        if (!host.KernelObjects.Remove((int)Handle, out object kernelObject))
        {
            return 0;
        }
        (kernelObject as IDisposable)?.Dispose();
        return 1;
    }

    // The pseudo handle of the current process, as Windows gives it.
    internal static partial void* GetCurrentProcess()
    {
        return (void*)-1;
    }

    internal static partial int OpenProcessToken(void* ProcessHandle, uint DesiredAccess, void** TokenHandle)
    {
        *TokenHandle = NewHandle("token");
        Print($"open the process token (access 0x{DesiredAccess:X})");
        return 1;
    }

    // Each privilege name gets its own LUID.
    internal static partial int LookupPrivilegeValueW(char* SystemName, char* Name, _LUID* lpLuid)
    {
        string privilege = Text(Name);
        if (!host.Privileges.Contains(privilege))
        {
            host.Privileges.Add(privilege);
        }
        lpLuid->LowPart = (uint)host.Privileges.IndexOf(privilege) + 1;
        lpLuid->HighPart = 0;
        Print("look up privilege " + privilege);
        return 1;
    }

    internal static partial int AdjustTokenPrivileges(void* TokenHandle, int DisableAllPrivileges, _TOKEN_PRIVILEGES* NewState, uint BufferLength, _TOKEN_PRIVILEGES* PreviousState, uint* ReturnLength)
    {
        if (!host.KernelObjects.ContainsKey((int)TokenHandle))
        {
            return 0;
        }
        string privilege = host.Privileges[(int)NewState->Luid.LowPart - 1];
        Print($"{((NewState->Attributes & 2) != 0 ? "enable" : "disable")} privilege {privilege}"); // SE_PRIVILEGE_ENABLED
        return 1;
    }

    internal static partial int ExitWindowsEx(uint uFlags, uint dwReason)
    {
        Print($"shut down Windows (flags 0x{uFlags:X}): the session ends");
        host.Quit = true;
        return 1;
    }
}
