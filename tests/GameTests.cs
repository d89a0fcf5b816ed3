/*
 * Runs a fresh Scene through text commands in each test and compares the reports. The tests cover
 * opening the navigation menu and picking buildings, and the octopus battle, where a tune of note
 * indices is entered by tapping choices.
 */
using System.Linq;
using Xunit;

public class GameTests
{
    Scene scene = new Scene();

    [Fact]
    public void PickingABuildingOpensItsInteraction()
    {
        Assert.Equal("after 0.33 s: navigation button shown: False\nmenu at (0, 0): Harbour, Market, Lighthouse, Cancel; indicator on Harbour\nsound confirm\n", scene.Run("nav"));
        Assert.Equal("after 0.15 s: navigation button shown: True\nmarket interaction open\n", scene.Run("press 1"));
        Assert.Equal(-10, scene.ship.position.x);
    }

    [Fact]
    public void TheDisabledIconAndCancelOpenNothingAndASecondPressIsIgnored()
    {
        var opened = scene.Run("nav");
        Assert.Equal("after 0.15 s: navigation button shown: True\n", scene.Run("press 2"));
        Assert.Equal("after 0.00 s: navigation button shown: True\n", scene.Run("press 1"));
        Assert.Equal(opened, scene.Run("nav"));
        Assert.Equal("after 0.33 s: navigation button shown: True\n", scene.Run("press 3"));
    }

    int[] Tune => scene.battle.sequence;
    /// <summary>
    /// Assumes the tune uses three distinct notes out of 0 to 3. Since 0+1+2+3 = 6, tune 2,0,3
    /// leaves note 1.
    /// </summary>
    int Missing => 6 - Tune.Sum();

    /// <summary>
    /// Taps each note in turn and keeps only the last report, which holds the outcome of the try.
    /// </summary>
    string Try(params int[] notes) => notes.Select(note => scene.Run($"tap {note}")).ToList().Last();

    [Fact]
    public void EnteringTheTuneWins()
    {
        scene.Run("battle");
        var end = Try(Tune);
        // Eleven parts means ten note sounds.
        Assert.Equal(11, end.Split("sound note").Length);
        Assert.EndsWith("sound success\nwon\n", end);
    }

    [Fact]
    public void FiveWrongTriesLoseWithAnAttackBetweenThemAndTheNextBattleStartsAfresh()
    {
        scene.Run("battle");
        for (int i = 0; i < 4; i++)
            Assert.EndsWith($"sound tentacle hit\nstrike by tentacle {i}\n", Try(Tune[2], Tune[1], Tune[0]));
        Assert.EndsWith("sound wrong beep\nlost\n", Try(Tune[2], Tune[1], Tune[0]));
        scene.Run("battle");
        var shown = Try(Missing, Tune[0], Tune[1]);
        // Missing, Tune[0], Tune[1] puts no note in its place, two right notes in wrong places and
        // one wrong note, so the count is "0 2 1".
        Assert.Contains("counts 0 2 1 at (155, -30)\n", shown);
        Assert.EndsWith("strike by tentacle 0\n", shown);
    }

    [Fact]
    public void ATryIgnoresRepeatsAndIsScoredInItsRow()
    {
        scene.Run("battle");
        // The repeated Tune[0] is ignored and plays no sound.
        Assert.DoesNotContain("sound", Try(Tune[0], Tune[0]));
        var shown = Try(Missing, Tune[1]);
        Assert.Contains($"outline{Missing}+note{Missing} {scene.battle.colorCodes[Missing]} at (70, -30)\n", shown);
        // The try is Tune[0], Missing, Tune[1]: one note in place, one in the wrong place and one
        // wrong note.
        Assert.Contains("counts 1 1 1 at (155, -30)\n", shown);
        // The next try is drawn one row lower.
        Assert.Contains("at (100, -66)\n", Try(Tune[1], Tune[0], Tune[2]));
    }
}
