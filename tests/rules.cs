/*
 * Checks the rules the jobs rest on: the wave table's crosser counts, game over freezing waves and
 * pay, the wrench's order of upgrades, purchases the balance can't cover, the menu blocking
 * clicks, saving the best wave once per level, and level h's handout slots. Each test sets
 * buildGen's statics between frames and then counts clones or reads the printed labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class rules : play {
    [Theory]
    [InlineData(14, 14, 0, 0, 0, 0, 0)]
    [InlineData(15, 15, 12, 0, 0, 0, 0)]
    [InlineData(19, 19, 15, 0, 1, 0, 0)]
    [InlineData(20, 20, 15, 10, 1, 1, 0)]
    [InlineData(26, 20, 15, 10, 1, 5, 1)]
    public void WaveTableSpawnsItsCounts(int wave, int mexican1, int mexican2, int mexican3, int vans, int isis, int drugs) {
        // The first frame runs Start. Setting waveNumber to wave − 1 and running 999 more frames
        // makes the 1000th frame bring that wave. For example, wave 26 spawns mexican1 at its cap
        // of 20.
        Run("frames 1");
        buildGen.waveNumber = wave - 1;
        Run("frames 999");
        string[] crossers = { "mexican1", "mexican2", "mexican3", "van1", "isis1", "drugs1" };
        Assert.Equal(new[] { mexican1, mexican2, mexican3, vans, isis, drugs }, crossers.Select(Count));
    }

    [Fact]
    public void AfterGameOverWavesStillSpawnButNeitherRiseNorPay() {
        Run("frames 1");
        // With the lock set, the 1000th frame still spawns one mexican1, but the label stays at
        // Wave:1 and catching it pays nothing.
        buildGen.waveNumber = 1;
        buildGen.gameOverLock = true;
        string shown = Run("frames 999", "touch Player mexican1", "show");
        Assert.Contains("\"Wave:1\"", shown);
        Assert.Equal(1, Count("mexican1"));
        Assert.Contains("\"$1000000\"", shown);
        Assert.DoesNotContain("+$", shown);
    }

    [Fact]
    public void WrenchTurnsFencesThroughBlueRedWhiteAndRestartsAfterWallT3() {
        // Builds a fence at z and wrenches it once, aiming at the fence's centre.
        void Upgrade(int z) => Run("key 1", $"aim 0 0 {z}", "click", "frames 1", "key 6", $"aim 0 1 {z}", "click", "frames 1");
        Upgrade(8);
        // Wrenches the z 8 wall a second time, at (0, 5, 8), which turns it into wallT3. The four
        // fences at z 5 then go blue, red, white and blue in scene order.
        Run("aim 0 5 8", "click", "frames 1");
        for (int i = 0; i < 4; i++) Upgrade(5);
        string[] walls = GameObject.scene.Select(g => g.name).Where(n => n.StartsWith("wallT")).ToArray();
        Assert.Equal(new[] { "wallT3(Clone)", "wallT1B(Clone)", "wallT1R(Clone)", "wallT1W(Clone)", "wallT1B(Clone)" }, walls);
    }

    [Fact]
    public void TooLittleMoneyBuysNothing() {
        Run("key 1", "aim 0 0 5", "click", "frames 1");
        // After one fence the balance is 2, so no slot can buy anything and $2 stays.
        buildGen.smallLoan = 2;
        for (int slot = 1; slot <= 6; slot++) Run("key " + slot, "click", "frames 1");
        Assert.Equal(new[] { "fence1(Clone)" }, GameObject.scene.Select(g => g.name).Where(n => n.EndsWith("(Clone)")));
        Assert.Contains("\"$2\"", Run("show"));
    }

    [Fact]
    public void ClicksDoNothingWhileTheMenuIsOpen() {
        // The camera's aim is kept, so the same click builds once the menu is closed.
        Run("key escape", "key 1", "aim 0 0 5", "click");
        Assert.Equal(0, Count("fence1"));
        Run("button off", "click");
        Assert.Equal(1, Count("fence1"));
    }

    [Fact]
    public void GameOverLatchesAndSavesTheBestWaveOncePerLevel() {
        Run("frames 1");
        // A game over at wave 4 keeps the saved 9. A second game over in the same level at wave 12
        // doesn't save, because the latch is already set. After a reload, 12 is saved.
        saveStats.waveNum = 9;
        buildGen.waveNumber = 4;
        buildGen.smallLoan = -1;
        Run("frames 1");
        Assert.Equal(9, PlayerPrefs.GetInt("waveNum"));
        buildGen.waveNumber = 12;
        buildGen.smallLoan = 5;
        Assert.Contains(" gameover", Run("frames 1", "show"));
        Assert.Equal(9, PlayerPrefs.GetInt("waveNum"));
        Run("load border", "frames 1");
        buildGen.waveNumber = 12;
        buildGen.smallLoan = -1;
        Run("frames 1");
        Assert.Equal(12, PlayerPrefs.GetInt("waveNum"));
    }

    [Fact]
    public void LevelHHandsOutInsteadOfBuilding() {
        // In level h, slot 1 is Handouts with m4 shown, the Highest labels are absent, and a click
        // builds nothing.
        Run("load h", "frames 1");
        buildGen.waveNumber = 25;
        string shown = Run("key 1", "aim 0 0 5", "click", "show");
        Assert.Contains("\"Handouts\"", shown);
        Assert.Contains("active: m4 canvas", shown);
        Assert.DoesNotContain("Highest", shown);
        Assert.Empty(GameObject.scene.Where(g => g.name.EndsWith("(Clone)")));
        // The 1000 frames at wave 25 bring crossers, including van1 clones tagged truck1. Touching
        // them with slot 2 must leave govDep at 0.
        Run("frames 1000", "key 2", "touch Player mexican1");
        Assert.Equal(0, buildGen.govDep);
        // With slot 1, each of the three touches plays a1 once.
        shown = Run("key 1", "touch Player mexican1", "touch Player truck1", "touch Player drugs", "frames 1", "show");
        Assert.Equal(3, shown.Split("play a1\n").Length - 1);
        Assert.Contains("\"#16\" at (0, 280)", shown);
        shown = Run("key 2", "show");
        Assert.Contains("\"Ground Handouts\"", shown);
        Assert.Contains("active: spring1HOLD canvas", shown);
        // The spring takes a balance of 500 down to −500, which ends the game. Key h then opens a
        // link.
        buildGen.smallLoan = 500;
        shown = Run("click", "frames 1", "show", "key h");
        Assert.Equal(1, Count("spring1"));
        Assert.Contains("\"$-500\"", shown);
        Assert.Contains(" gameover", shown);
        Assert.Contains("open https://www.hillaryclinton.com/issues/immigration/", shown);
    }
}
