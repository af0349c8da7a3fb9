// Stand-in for the C runtime, ATL's CString and the Windows calls that are not about windows:
// native memory, strings, _wtoi, _wgetcwd, PathCombineW, and the INI-file functions, which read and
// write a real INI file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ATL;

internal static unsafe partial class Module1
{
    internal static partial void* @new(uint _Size)
    {
        return NativeMemory.AllocZeroed(_Size);
    }

    internal static partial void delete(void* memory)
    {
        NativeMemory.Free(memory);
    }

    internal static string Text(char* text)
    {
        return text == null ? "" : new string(text);
    }

    // Copies text into a NUL-terminated buffer of size characters, cut to fit; returns its length.
    private static int CopyText(string text, char* buffer, int size)
    {
        int length = Math.Min(text.Length, size - 1);
        text.AsSpan(0, length).CopyTo(new Span<char>(buffer, length));
        buffer[length] = '\0';
        return length;
    }

    private static char* NewText(string text)
    {
        char* buffer = (char*)@new((uint)(text.Length + 1) * 2);
        CopyText(text, buffer, text.Length + 1);
        return buffer;
    }

    internal static partial CStringT* StringConstruct(CStringT* self)
    {
        self->m_pszData = NewText("");
        return self;
    }

    internal static partial CStringT* StringConstruct(CStringT* self, char* lpsz)
    {
        self->m_pszData = NewText(Text(lpsz));
        return self;
    }

    internal static partial CStringT* StringAssign(CStringT* self, char* text)
    {
        char* old = self->m_pszData;
        self->m_pszData = NewText(Text(text));
        delete(old);
        return self;
    }

    internal static partial void StringDestruct(CStringT* self)
    {
        delete(self->m_pszData);
        self->m_pszData = null;
    }

    internal static partial int StringCompare(CStringT* self, char* pszSource)
    {
        return Math.Sign(string.CompareOrdinal(Text(self->m_pszData), Text(pszSource)));
    }

    internal static partial int SimpleStringGetLength(CSimpleStringT* self)
    {
        return Text(self->m_pszData).Length;
    }

    // As C's atoi: white space, a sign, then digits up to the first other character.
    internal static partial int _wtoi(char* _Str)
    {
        string text = Text(_Str).TrimStart();
        int sign = text.StartsWith('-') ? -1 : 1;
        int i = text.StartsWith('-') || text.StartsWith('+') ? 1 : 0;
        int value = 0;
        for (; i < text.Length && char.IsAsciiDigit(text[i]); i++)
        {
            value = value * 10 + (text[i] - '0');
        }
        return sign * value;
    }

    internal static partial char* _wgetcwd(char* _DstBuf, int _SizeInWords)
    {
        string folder = Environment.CurrentDirectory;
        if (folder.Length >= _SizeInWords)
        {
            return null;
        }
        CopyText(folder, _DstBuf, _SizeInWords);
        return _DstBuf;
    }

    // The destination holds MAX_PATH (260) characters.
    internal static partial char* PathCombineW(char* pszDest, char* pszDir, char* pszFile)
    {
        CopyText(Path.Combine(Text(pszDir), Text(pszFile)), pszDest, 260);
        return pszDest;
    }

    internal static partial uint GetPrivateProfileStringW(char* lpAppName, char* lpKeyName, char* lpDefault, char* lpReturnedString, uint nSize, char* lpFileName)
    {
        string file = Text(lpFileName);
        string[] lines = File.Exists(file) ? File.ReadAllLines(file) : Array.Empty<string>();
        int at = FindIniKey(lines, Text(lpAppName), Text(lpKeyName), out _);
        string value = at >= 0 ? lines[at].Substring(lines[at].IndexOf('=') + 1).Trim() : Text(lpDefault);
        return (uint)CopyText(value, lpReturnedString, (int)nSize);
    }

    // Sets one key, keeping the file's other sections and keys.
    internal static partial int WritePrivateProfileStringW(char* lpAppName, char* lpKeyName, char* lpString, char* lpFileName)
    {
        string file = Text(lpFileName);
        string section = Text(lpAppName);
        var lines = new List<string>(File.Exists(file) ? File.ReadAllLines(file) : Array.Empty<string>());
        string line = Text(lpKeyName) + "=" + Text(lpString);
        int at = FindIniKey(lines, section, Text(lpKeyName), out int sectionEnd);
        if (at >= 0)
        {
            lines[at] = line;
        }
        else if (sectionEnd >= 0)
        {
            lines.Insert(sectionEnd, line);
        }
        else
        {
            lines.Add("[" + section + "]");
            lines.Add(line);
        }
        File.WriteAllLines(file, lines);
        return 1;
    }

    // The line of key in [section], or -1; sectionEnd is where a new key of the section goes (-1
    // when there is no such section). Names are compared without regard to case, as Windows does.
    private static int FindIniKey(IList<string> lines, string section, string key, out int sectionEnd)
    {
        sectionEnd = -1;
        bool inSection = false;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            if (line.StartsWith('['))
            {
                if (inSection)
                {
                    return -1;
                }
                inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                sectionEnd = inSection ? i + 1 : sectionEnd;
            }
            else if (inSection && line.Length > 0)
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
                sectionEnd = i + 1;
            }
        }
        return -1;
    }
}
