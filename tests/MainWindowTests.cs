/*
 * Tests the main frame driven by input lines such as dblclk, size, wait and command: start and
 * close lines, maximising, the frame style, timer-driven animation draws, bitmap failures and the
 * guide toggle stored in StartApp.ini. Settings passed to Run replace its quiet defaults, so only
 * tests that set AnimeDisp or AnimeInterval see draws.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MainWindowTests
{
    [Fact]
    public void StartShowsTheFrameAndCloseOrEndOfInputEndsWithZero()
    {
        // An explicit close and plain end of input end the same way.
        foreach (string[] input in new[] { new[] { "close" }, new string[0] })
        {
            Run run = new Run().Start(input);
            Assert.Equal(Run.Started.Append("main window closed"), run.Lines);
            Assert.Equal(0, run.ExitCode);
        }
        Run longest = new Run("AnimeInterval=-1000").Start("close");
        Assert.Equal(Run.Started.Append("main window closed"), longest.Lines);
    }

    [Fact]
    public void DoubleClickMaximisesAndRestoresAndTheViewFollows()
    {
        Run run = new Run("AnimeDisp=1", "AnimeInterval=20").Start("dblclk", "wait 100", "dblclk", "focus", "lbutton 5 5", "close");
        // Draw lines are dropped because their number depends on how many ticks fall within the
        // waits.
        string[] after = run.AfterStart.Where(line => !line.StartsWith("draw ")).ToArray();
        Assert.Equal(new[] { "main window maximised", "main window client 1024 x 768", "main window restored", "main window client 640 x 480", "focus on view", "main window closed" }, after);
        int maximised = Array.IndexOf(run.Lines, "main window maximised"), restored = Array.IndexOf(run.Lines, "main window restored");
        // AnimeTop 40 and AnimeHeight 20 scale with the client height: 40% of 768 is 307.2 and 60%
        // is 460.8, so maximised draws span y 307 to 460.
        Assert.Contains(run.Lines[maximised..restored], line => Regex.IsMatch(line, @" to \(\d+,307\)-\(\d+,460\) "));
    }

    [Fact]
    public void WithoutSysmenuTheFrameHasNoBoxesAndDoubleClickIsSwallowed()
    {
        Run run = new Run("Sysmenu=0").Start("dblclk", "close");
        // Lines[3] is the style line of Started, which reads 0x100F0000 with Sysmenu=1.
        Assert.Equal("main window style 0x10000000", run.Lines[3]);
        Assert.Equal(new[] { "main window closed" }, run.AfterStart);
    }

    [Fact]
    public void AnimationStepsToTheEndHoldsThenGoesBackEachTickFirstUndoingTheLastDraw()
    {
        Run run = new Run("AnimeDisp=1", "AnimeInterval=50", "AnimeSteps=1", "AnimeFrames=2").Start("size 400 200", "wait 2100", "close");
        string[] expected =
        {
            "anime1.bmp (40,80)-(200,120)", "anime2.bmp (200,80)-(360,120)",
            "anime2.bmp (200,80)-(360,120)", "anime3.bmp (200,80)-(360,120)",
            "anime3.bmp (200,80)-(360,120)", "anime4.bmp (40,80)-(200,120)",
        };
        // In a 400 by 200 client the strip spans y 80 to 120 and x 40 to 360. The first tick draws
        // once, and each later tick redraws the previous tick's last frame before its new one.
        Assert.Equal(expected, run.Draws.Take(6));
        string[] draws = run.Draws;
        // With seven draws, (7 - 1) / 2 = 3 pairs are compared: 1 and 2, 3 and 4, 5 and 6.
        Assert.All(Enumerable.Range(0, (draws.Length - 1) / 2), tick => Assert.Equal(draws[2 * tick + 1], draws[2 * tick + 2]));
        Assert.All(run.Lines.Where(line => line.StartsWith("draw ")), line => Assert.EndsWith(" 32x32 to " + line.Split(' ')[4] + " rop 0x660046", line));
    }

    [Fact]
    public void ToggleAnimationRepaintsAndTheArmedTimerStartsDrawing()
    {
        Run run = new Run("AnimeInterval=20").Start("wait 100", "command 32776", "wait 100", "close");
        // AnimeDisp is 0, so the toggle's repaint comes first and draws start on a later tick.
        Assert.Equal("view painted", run.AfterStart[0]);
        Assert.Contains(run.AfterStart, line => line.StartsWith("draw "));
    }

    [Fact]
    public void AMissingOrBrokenBitmapIsReportedAndTheProgramGoesOn()
    {
        Run run = new Run("AnimeDisp=1", "AnimeInterval=20", "BmpDrv=bmp");
        // The relative BmpDrv resolves against the run's folder, so the failures name bmp/.
        Directory.CreateDirectory(Path.Combine(run.Folder, "bmp"));
        File.WriteAllText(Path.Combine(run.Folder, "bmp", "anime2.bmp"), "text, not a bitmap");
        run.Start("wait 200", "close");
        Assert.Contains("draw bmp/anime2.bmp failed: not a bitmap", run.Lines);
        Assert.Contains("draw bmp/anime3.bmp failed: no such file", run.Lines);
        Assert.Equal("main window closed", run.Lines[^1]);
        Assert.Equal(0, run.ExitCode);
    }

    [Fact]
    public void ToggleGuideIsStoredAtOnceAndReadAtTheNextStart()
    {
        Run run = new Run();
        // A foreign section after [StartApp] must survive each rewrite.
        File.AppendAllLines(run.IniFile, new[] { "[Other]", "Kept=yes" });
        run.Start("command 32777", "close");
        Assert.Equal("1", run.Setting("GuideKinou"));
        run.Start("command 32777", "close");
        Assert.Equal("0", run.Setting("GuideKinou"));
        Assert.Equal(new[] { "[Other]", "Kept=yes" }, File.ReadAllLines(run.IniFile)[^2..]);
        Assert.Equal("1", run.Setting("Sysmenu"));
        File.Delete(run.IniFile);
        run.Start("command 32777", "close");
        // With the file gone, the toggle starts from 0 and writes only the section and this key.
        Assert.Equal(new[] { "[StartApp]", "GuideKinou=1" }, File.ReadAllLines(run.IniFile));
    }
}
