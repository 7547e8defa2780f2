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

    [Fact]
    public void EndScreenRestartsOrGoesBackToTheMenu() {
        Play.Start(2);
        Play.Get<Shoot>("FPSController").TakeDamage(100);
        Engine.Run(1);
        Play.Click("Canvas/EndScreen/Restart");
        Engine.Frame();
        Assert.Equal("MainScene", Engine.scene);
        Assert.Equal(100, Play.Get<Shoot>("FPSController").health);
        Assert.Equal("Wave 1", Play.Get<Text>("Canvas/WaveText").text);
        Play.Get<Shoot>("FPSController").TakeDamage(100);
        Engine.Frame();
        Play.Click("Canvas/EndScreen/Menu");
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void LadybugKillsAZombieOnTouchOrLeavesAfter15Seconds() {
        Play.Start(2);
        GameObject zombie = Play.Spawn("Zombie", 30, -30);
        GameObject bug = Play.Spawn("Ladybug", 30, -29);
        Engine.Run(0.1f);
        Assert.True(zombie == null && bug == null);
        Assert.Equal(1, Play.Get<Shoot>("FPSController").kills);
        // With no waves coming, the ladybug has nothing to chase
        Object.Destroy(GameObject.Find("Enemy"));
        bug = Play.Spawn("Ladybug", 30, -30);
        Engine.Run(14.9f);
        Assert.False(bug == null);
        Engine.Run(0.2f);
        Assert.True(bug == null);
    }
}
