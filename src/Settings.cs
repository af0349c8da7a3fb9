/*
 * Reads and writes the program's settings as key=value lines in the [StartApp] section of
 * StartApp.ini. SetIniFile fixes the file's path from the current folder and has to run before any
 * read or write. Every getter goes through GetStringIni and every setter through SetStringIni,
 * with integers passed as text. A getter falls back on its default when the key or the file is
 * absent.
 */
using ATL;

// The program's settings: one key for each value in section [StartApp] of StartApp.ini, in the
// folder that is current at the start.
internal static unsafe partial class Module1
{
    /// <summary>
    /// A heap buffer of 520 bytes (260 characters), made on the first SetIniFile call and reused on
    /// later ones.
    /// </summary>
    private static char* iniFile;

    internal static partial void SetIniFile()
    {
        char* folder = stackalloc char[260];
        if (iniFile == null)
        {
            iniFile = (char*)Module1.@new(520u);
        }
        fixed (char* name = "StartApp.ini")
        {
            // If the current folder has 260 characters or more, _wgetcwd returns null and the path
            // becomes the bare file name, relative to whatever folder is current when the file is
            // opened.
            Module1.PathCombineW(iniFile, Module1._wgetcwd(folder, 260), name);
        }
    }

    private static CStringT* GetStringIni(CStringT* result, string key, string defaultValue)
    {
        char* value = stackalloc char[260];
        fixed (char* section = "StartApp", name = key, fallback = defaultValue)
        {
            // Values longer than 259 characters are cut. The caller owns the returned string and
            // must destroy it.
            Module1.GetPrivateProfileStringW(section, name, fallback, value, 260u, iniFile);
        }
        return Module1.StringConstruct(result, value);
    }

    private static int GetIntIni(string key, int defaultValue)
    {
        CStringT value;
        // The default goes in as text so that an absent key parses back to it. A present value
        // parses as atoi does: "12abc" gives 12 and "abc" gives 0.
        Module1.GetStringIni(&value, key, defaultValue.ToString());
        int result = Module1._wtoi(value.m_pszData);
        Module1.StringDestruct(&value);
        return result;
    }

    private static void SetStringIni(string key, char* value)
    {
        fixed (char* section = "StartApp", name = key)
        {
            Module1.WritePrivateProfileStringW(section, name, value, iniFile);
        }
    }

    private static void SetIntIni(string key, int value)
    {
        fixed (char* text = value.ToString())
        {
            Module1.SetStringIni(key, text);
        }
    }

    internal static partial int GetSysmenuIni()
    {
        return Module1.GetIntIni("Sysmenu", 1);
    }

    internal static partial void GetAnimeInfoIni(int* left, int* top, int* width, int* height, int* steps, int* interval, int* frames)
    {
        *left = Module1.GetIntIni("AnimeLeft", 10);
        *top = Module1.GetIntIni("AnimeTop", 40);
        *width = Module1.GetIntIni("AnimeWidth", 80);
        *height = Module1.GetIntIni("AnimeHeight", 20);
        *steps = Module1.GetIntIni("AnimeSteps", 7);
        *interval = Module1.GetIntIni("AnimeInterval", 500);
        *frames = Module1.GetIntIni("AnimeFrames", 8);
    }

    internal static partial int GetAnimeDispIni()
    {
        return Module1.GetIntIni("AnimeDisp", 1);
    }

    internal static partial int GetGuideKinouIni()
    {
        return Module1.GetIntIni("GuideKinou", 0);
    }

    internal static partial void SetGuideKinouIni(int value)
    {
        Module1.SetIntIni("GuideKinou", value);
    }

    internal static partial void SetExecType(int type)
    {
        Module1.SetIntIni("ExecType", type);
    }

    internal static partial CStringT* GetPaswordIni(CStringT* result, int* index)
    {
        // Index 1 reads key Password1; an absent key gives an empty string.
        return Module1.GetStringIni(result, "Password" + *index, "");
    }

    internal static partial void SetPaswordIni(int index, CStringT* password)
    {
        Module1.SetStringIni("Password" + index, password->m_pszData);
    }

    internal static partial int GetExOptionIni(int index)
    {
        return Module1.GetIntIni("ExOption" + index, 0);
    }

    internal static partial void SetExOptionIni(int index, int value)
    {
        Module1.SetIntIni("ExOption" + index, value);
    }

    internal static partial CStringT* GetPathIni(CStringT* result)
    {
        return Module1.GetStringIni(result, "Path", "");
    }

    internal static partial int GetPowerOffIni()
    {
        return Module1.GetIntIni("PowerOff", 0);
    }

    internal static partial CStringT* GetBmpDrv(CStringT* result)
    {
        return Module1.GetStringIni(result, "BmpDrv", "bmp");
    }
}
