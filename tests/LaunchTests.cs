/*
 * Checks the launch commands end to end. WithProgram puts a shell script in the run's folder and
 * names it in Path; each time it starts, it appends the ExecType line of StartApp.ini to
 * launched.txt. Each test feeds input lines, then compares the output after the start lines and
 * what the script recorded.
 */
using System.IO;
using System.Linq;
using Xunit;

public class LaunchTests
{
    // Path names a program in the run's folder that notes the execution type it finds there.
    private static Run WithProgram(params string[] settings)
    {
        // Path is appended last, so it overrides any Path in settings, because Run's constructor
        // assigns keys in order and the later one wins.
        Run run = new Run(settings.Append("Path=./program.sh").ToArray());
        string program = Path.Combine(run.Folder, "program.sh");
        // The relative file names only resolve if the program runs with the run's folder as its
        // working directory; >> adds one line per launch.
        File.WriteAllText(program, "#!/bin/sh\ngrep ExecType StartApp.ini >> launched.txt\n");
        File.SetUnixFileMode(program, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return run;
    }

    private static string[] Launched(Run run)
    {
        string file = Path.Combine(run.Folder, "launched.txt");
        // A program that never ran leaves no file, which reads as no launches.
        return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
    }

    [Fact]
    public void EachExecutionTypeIsStoredThenTheProgramRunsWithTheWindowHidden()
    {
        Run run = WithProgram().Start("command 32771", "command 32772", "command 32773", "command 32774", "close");
        // Commands 32771 to 32774 store ExecType 1, 2, 8 and 9, in that order.
        Assert.Equal(new[] { "ExecType=1", "ExecType=2", "ExecType=8", "ExecType=9" }, Launched(run));
        string[] launch = { "started ./program.sh", "main window hidden", "main window shown" };
        // Four launches give twelve lines, each started, then hidden, then shown, so the window is
        // back before the next command.
        Assert.Equal(Enumerable.Repeat(launch, 4).SelectMany(lines => lines).Append("main window closed"), run.AfterStart);
    }

    [Fact]
    public void AProgramThatCannotStartLeavesTheWindowShownAndOffersNoShutDown()
    {
        Run run = new Run("Path=./missing", "PowerOff=1").Start("command 32771", "close");
        // Only the prefix is fixed; the reason after it is not checked.
        Assert.StartsWith("cannot start ./missing: ", run.AfterStart[0]);
        Assert.Equal(new[] { "main window closed" }, run.AfterStart[1..]);
        Assert.Equal(0, run.ExitCode);
    }

    [Fact]
    public void TheStartPasswordKeepsTheDialogOpenUntilItIsRight()
    {
        // A wrong password clears control 1000 and puts the focus back on it, leaving dialog 129
        // open; only the right one closes it with IDOK.
        Run run = WithProgram("Password1=pw").Start("command 32771", "type 1000 bad", "click 1", "type 1000 pw", "click 1", "close");
        string[] expected =
        {
            "dialog 129 opened", "focus on control 1000", "control 1000 text 'bad'", "control 1000 text ''", "focus on control 1000",
            "control 1000 text 'pw'", "dialog 129 closed: IDOK", "started ./program.sh",
        };
        Assert.Equal(expected, run.AfterStart[..8]);
        Assert.Single(Launched(run));
    }

    [Fact]
    public void CancelAtThePasswordLaunchesNothing()
    {
        Run run = WithProgram("Password1=pw").Start("command 32771", "type 1000 pw", "click 2", "close");
        Assert.Equal(new[] { "dialog 129 closed: IDCANCEL", "main window closed" }, run.AfterStart[3..]);
        Assert.Empty(Launched(run));
    }

    [Fact]
    public void WithTheBoxCheckedTheShutDownEndsTheSession()
    {
        Run run = WithProgram("PowerOff=1").Start("command 32771", "check 1001", "click 1", "close");
        string[] expected =
        {
            "dialog 133 opened", "control 1001 checked", "dialog 133 closed: IDOK", "dialog 134 opened",
            "open the process token (access 0x28)", "look up privilege SeShutdownPrivilege", "enable privilege SeShutdownPrivilege",
            "shut down Windows (flags 0x9): the session ends",
        };
        // The tail is compared whole, so the output ends at the shutdown line with no main window
        // closed.
        Assert.Equal(expected, run.AfterStart[3..]);
        Assert.Equal(0, run.ExitCode);
    }

    [Fact]
    public void UncheckedOrWithoutPowerOffTheMainWindowGoesOn()
    {
        Run run = WithProgram("PowerOff=1").Start("command 32771", "click 1", "close");
        Assert.Equal(new[] { "dialog 133 opened", "dialog 133 closed: IDOK", "main window closed" }, run.AfterStart[3..]);
        run = WithProgram().Start("command 32771", "close");
        Assert.Equal(new[] { "main window closed" }, run.AfterStart[3..]);
    }
}
