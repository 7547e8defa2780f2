using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, each through the example's scenes
public class GameTests {

    [Fact]
    public void NewPlayerNamesThemselfAndReachesWaveOne() {
        Play.Start();
        Play.Click("Canvas/Survival");
        Play.Click("Canvas/Go");
        Assert.NotNull(GameObject.Find("Canvas/Error"));
        Play.Get<InputField>("Canvas/Username").text = "Ann";
        Play.Click("Canvas/Go");
        Engine.Run(1);
        Assert.Equal("MainScene", Engine.scene);
        Assert.Equal("Wave 1", Play.Get<Text>("Canvas/WaveText").text);
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
    }
}
