using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
    [Fact]
    public void G1_StartShowsTitleAndAddsTheLaunchGrowthValue()
    {
        string printed = Launch("wait 2\nshow");
        Assert.Contains("sprite Title", Shown(printed, "Title"));
        Assert.Contains("sprite Begin", Shown(printed, "BeginButton"));
        Assert.Contains("sprite ball", Shown(printed, "Ball"));
        Assert.NotNull(Shown(printed, "Share"));
        Assert.NotNull(Shown(printed, "Feedback"));
        Assert.Contains("audio bgm", Shown(printed, "SoundButton"));
        Assert.Contains("14632_GrowthValue\ti\t300", File.ReadAllLines(PlayerPrefs.file));

        Launch("wait 0.1", false, File.ReadAllLines(PlayerPrefs.file));
        int growth = PlayerPrefs.GetInt("14632_GrowthValue");
        Assert.InRange(growth, 310, 390);
        Assert.Equal(0, growth % 10);
    }
}
