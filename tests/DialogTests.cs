/*
 * Each test feeds input lines to a run of the program, sometimes starting from stored settings,
 * and checks two things. It compares the lines printed after start-up with the expected ones. It
 * then reads the stored settings back to see what the dialogs kept.
 */
using System.IO;
using System.Linq;
using Xunit;

public class DialogTests
{
    [Fact]
    public void WithNoPasswordStoredTheNewOneIsStoredOnOK()
    {
        // With no password stored, the command opens dialog 131 straight away, and OK stores what
        // was typed.
        Run run = new Run().Start("command 32775", "type 1000 abc", "click 1", "close");
        Assert.Equal(new[] { "dialog 131 opened", "focus on control 1000", "control 1000 text 'abc'", "dialog 131 closed: IDOK", "main window closed" }, run.AfterStart);
        Assert.Equal("abc", run.Setting("Password1"));
    }

    [Fact]
    public void AStoredPasswordMustBeConfirmedBeforeTheChange()
    {
        // With a password stored, dialog 130 must accept it before dialog 131 opens for the new
        // one.
        Run run = new Run("Password1=old").Start("command 32775", "type 1000 old", "click 1", "type 1000 new", "click 1", "close");
        Assert.Equal(new[] { "dialog 130 opened", "focus on control 1000", "control 1000 text 'old'", "dialog 130 closed: IDOK", "dialog 131 opened" }, run.AfterStart[..5]);
        Assert.Equal("new", run.Setting("Password1"));
    }

    [Fact]
    public void AWrongPasswordOrCancelKeepsTheStoredOne()
    {
        // The first two inputs end at dialog 130, with a wrong password or Cancel. The last two
        // pass it and then cancel dialog 131 or leave it open. None of them may change the stored
        // password.
        string[][] inputs =
        {
            new[] { "command 32775", "type 1000 wrong", "click 1" },
            new[] { "command 32775", "type 1000 old", "click 2" },
            new[] { "command 32775", "type 1000 old", "click 1", "type 1000 new", "click 2" },
            new[] { "command 32775", "type 1000 old", "click 1", "type 1000 new" },
        };
        foreach (string[] input in inputs)
        {
            Run run = new Run("Password1=old").Start(input);
            Assert.Equal("old", run.Setting("Password1"));
            // Only the inputs longer than three lines get past dialog 130, so exactly those print
            // that dialog 131 opened.
            Assert.Equal(input.Length > 3, run.Lines.Contains("dialog 131 opened"));
        }
    }

    [Fact]
    public void ExtendedOptionFlipsTheCheckAndTheItemsAndIsStoredOnOKOnly()
    {
        // With ExOption1=1, the box opens checked with control 1003 disabled. Clicking it enables
        // 1003 and disables 1002, and OK stores 0.
        Run run = new Run("ExOption1=1").Start("command 32778", "check 1001", "click 1", "close");
        string[] expected =
        {
            "dialog 132 opened", "control 1001 checked", "control 1003 disabled",
            "control 1001 unchecked", "control 1002 disabled", "control 1003 enabled", "dialog 132 closed: IDOK", "main window closed",
        };
        Assert.Equal(expected, run.AfterStart);
        Assert.Equal("0", run.Setting("ExOption1"));
        // This run starts from the 0 stored before, so the dialog opens with 1002 disabled. After
        // the flip, Cancel leaves the stored 0 as it was.
        run.Start("command 32778", "check 1001", "click 2", "close");
        Assert.Equal(new[] { "control 1002 disabled", "control 1001 checked", "control 1002 enabled", "control 1003 disabled" }, run.AfterStart[1..5]);
        Assert.Equal("0", run.Setting("ExOption1"));
    }

    [Fact]
    public void AboutReleaseCodeAndKeyEntryOpenAndCloseStoringNothing()
    {
        Run run = new Run();
        // The settings file is read before the run and compared after it, so any write by these
        // dialogs would fail the test.
        string settings = File.ReadAllText(run.IniFile);
        run.Start("command 57664", "click 1", "command 32779", "click 2", "command 32780", "click 1", "close");
        string[] expected =
        {
            "dialog 100 opened", "dialog 100 closed: IDOK", "dialog 135 opened", "dialog 135 closed: IDCANCEL",
            "dialog 136 opened", "dialog 136 closed: IDOK", "main window closed",
        };
        Assert.Equal(expected, run.AfterStart);
        Assert.Equal(settings, File.ReadAllText(run.IniFile));
    }
}
