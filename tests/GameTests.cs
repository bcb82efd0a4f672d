/*
 * Drives Program.Main with scripted console input and checks its printed status lines by regular
 * expression. The constructor resets time and the ad flag and points PlayerPrefs at a fresh
 * temporary folder, so records never carry over between tests, while both plays in the record test
 * share one folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Hover taps where the restart button sits once the score screen is shown; each repeat is 30
    /// frames.
    /// </summary>
    private const string Hover = "tap 0 -0.5\nwait 29\n", Fall = "tap 0 0\nwait 60\n";

    public GameTests() => (Time.time, AdsController.Shown, PlayerPrefs.path) = (0, true, Directory.CreateTempSubdirectory().FullName);

    private static string Play(string commands, int times)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Concat(Enumerable.Repeat(commands, times))));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    /// <summary>
    /// In the fifth case \3 makes the line after Dead repeat its text up to ads; ^ in the last case
    /// anchors to the first printed line.
    /// </summary>
    [Theory]
    [InlineData("wait 1\ntap 0 0\n", 1, @"hidden.* on .*\n.*Ready score 00 .* off")]
    [InlineData(Hover, 2, @"fly\n.*bird -0.03 .*\n.*fly\n.*bird -0.07 ")]
    [InlineData(Fall, 1, @"tilt 26 .*\n.*tilt -90 ")]
    [InlineData(Hover, 7, @"pipes 0.63,-0.22 (.*\n){6}.*s -0.57,-0.22 0.63,0.07 ")]
    [InlineData("tap 0 0\nwait 29\n", 11, @"-0.97,-0.22 0.23,0.07 ground -0.20 (.*\n){2}.*s -0.17,0.07 ground -0.10 (.*\n){2}.*Dead(.*ads).*\n.*\3")]
    [InlineData(Hover, 8, @"score 01 .*score\n.*score 01 .*fly\n.*score 01 .*s \n$")]
    [InlineData(Fall, 1, @"Dead .* on sounds die,hit screen 00 record 00 medal none")]
    [InlineData(Hover, 15, @"Dead.*\n.*\n.*0.00 tilt 0  score hidden .*\n(.*\n){6}.*s 1.00,-0.22 ")]
    [InlineData("wait 60\n", 1, "^t 1.000 ")]
    public void Job(string commands, int times, string shown) => Assert.Matches(shown, Play(commands, times));

    [Fact]
    public void RecordOutlastsALaunchAndALowerScore()
    {
        Assert.Contains("record 02", Play(Hover, 10));
        Assert.Contains("screen 00 record 02", Play(Fall, 1));
    }

    [Fact]
    public void MedalBandsAndTwoDigits()
    {
        // Empty input builds the scene and returns at once.
        Play("", 0);
        var menu = GameObject.FindGameObjectWithTag("ScoreScreen").GetComponent<ScoreScreenMenu>();
        foreach (var (scores, shown) in new[] { (11, "11gold"), (10, "10silver"), (5, "05bronze"), (6, "06silver"), (1, "01bronze") })
        {
            menu.SetScores(scores);
            Assert.Equal(shown, menu.CurrentScore.FirstLetter.sprite.name + menu.CurrentScore.SecondLetter.sprite.name + menu.Medal.sprite.name);
        }
    }
}
