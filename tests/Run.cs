using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program in-process through Main: a temporary folder with its own StartApp.ini is the
// current folder, standard input is the given lines, standard output is captured.
internal sealed class Run
{
    public static readonly string[] Started =
    {
        "restart manager: not registered",
        "class CStartDoc : CDocument",
        "class CMainFrame : CFrameWnd",
        "main window style 0x100F0000",
        "class CStartView : CView",
        "new document",
        "main window shown",
        "main window client 640 x 480",
    };

    public readonly string Folder = Directory.CreateTempSubdirectory("startapp").FullName;
    public string[] Lines;
    public int ExitCode;

    // Settings are "Key=Value"; they replace the quiet defaults (no drawing, no timer tick).
    public Run(params string[] settings)
    {
        var ini = new Dictionary<string, string>
        {
            ["Sysmenu"] = "1", ["AnimeLeft"] = "10", ["AnimeTop"] = "40", ["AnimeWidth"] = "80", ["AnimeHeight"] = "20",
            ["AnimeSteps"] = "100", ["AnimeInterval"] = "100000", ["AnimeFrames"] = "8", ["AnimeDisp"] = "0",
            ["GuideKinou"] = "0", ["BmpDrv"] = Path.Combine(AppContext.BaseDirectory, "bmp"), ["Path"] = "",
            ["PowerOff"] = "0", ["ExOption1"] = "0", ["Password1"] = "",
        };
        foreach (string setting in settings)
        {
            ini[setting.Split('=')[0]] = setting.Substring(setting.IndexOf('=') + 1);
        }
        File.WriteAllLines(IniFile, ini.Select(pair => pair.Key + "=" + pair.Value).Prepend("[StartApp]"));
    }

    public string IniFile => Path.Combine(Folder, "StartApp.ini");

    public Run Start(params string[] input)
    {
        string folder = Environment.CurrentDirectory;
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        try
        {
            Environment.CurrentDirectory = Folder;
            Console.SetIn(new StringReader(string.Join("\n", input)));
            Console.SetOut(output);
            ExitCode = Module1.Main();
        }
        finally
        {
            Environment.CurrentDirectory = folder;
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }
        Lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        return this;
    }

    public string Setting(string key)
    {
        return File.ReadAllLines(IniFile).First(line => line.StartsWith(key + "=")).Substring(key.Length + 1);
    }

    // The lines after the start, up to the end.
    public string[] AfterStart => Lines.Skip(Started.Length).ToArray();

    // The draw lines, each cut to its file name and rectangle.
    public string[] Draws => Lines.Where(line => line.StartsWith("draw ")).Select(line => Path.GetFileName(line.Split(' ')[1]) + " " + line.Split(' ')[4]).ToArray();
}
