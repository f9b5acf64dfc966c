/*
 * Plays each job through the host's own command lines and checks the printed labels, sounds and
 * scene listings against expected numbers. Each test starts from the border level that play's
 * constructor loads. Many tests set buildGen's static fields directly to reach a state, then run
 * frames so the scripts react to it. One test starts the host as separate processes in a temporary
 * folder, so PlayerPrefs.txt is written by one run and read back by the next.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One test for each job in the game's list.
public class jobs : play {
    [Fact]
    public void LevelStartSetsTheBalance() {
        // Set before the first frame: the $1000000 label after one frame shows that Start replaces
        // this value.
        buildGen.smallLoan = 5;
        Assert.Contains("\"$1000000\" at (0, 210)", Run("frames 1", "show"));
    }

    [Fact]
    public void KeysAndWheelPickTheSlot() {
        // Keys 1 to 6 pick the slots in this order. Each slot must leave its own placeholder as
        // the only active held one besides canvas.
        string[] names = { "Walls", "Cops", "Spring", "Barb Wire", "Rifle", "Wrench" };
        string[] models = { "wallTHOLD", "cop1HOLD", "spring1HOLD", "barb1HOLD", "m4", "wrench" };
        for (int i = 0; i < 6; i++) {
            string shown = Run("key " + (i + 1), "show");
            Assert.Contains($"\"{names[i]}\" at (0, 140)", shown);
            Assert.Contains($"active: {models[i]} canvas", shown);
        }
        // Scrolling up from Walls wraps round to Wrench. Scrolling down then steps forward, from
        // Wrench to Walls and then to Cops.
        Assert.Contains("\"Wrench\"", Run("key 1", "scroll 1", "show"));
        Assert.Contains("\"Walls\"", Run("scroll -1", "show"));
        Assert.Contains("\"Cops\"", Run("scroll -1", "show"));
    }

    [Fact]
    public void ClicksBuildWhatTheSlotHolds() {
        // Two clicks at the ground point (0, 0, 5) are expected to leave a single fence at (0, 1,
        // 5) and one −$1000 popup, with 960 being half of Screen.width.
        string built = Run("key 1", "aim 0 0 5", "click 2", "show", "list");
        Assert.Matches("play a[5-8]", built);
        Assert.Equal(1, Count("fence1"));
        Assert.Contains("fence1(Clone) wallT2 (0, 1, 5)", built);
        Assert.Contains("\"$999000\"", built);
        Assert.Contains("\"-$1000\" at (960, 585) RGBA(1, 0, 0, 1)", built);
        built = Run("key 2", "click", "show", "list");
        Assert.Contains("play a9", built);
        // The balance falls from 999000 to 949000 for the cop, then by 5000 for the spring and 10
        // for the barb.
        Assert.Contains("police1(Clone) Untagged (0.3, 6, 0)", built);
        Assert.Contains("\"$949000\"", built);
        Assert.Contains("\"$944000\"", Run("key 3", "click", "show"));
        Assert.Contains("\"$943990\"", Run("key 4", "click", "show"));
        Assert.Equal(1, Count("spring1"));
        Assert.Equal(1, Count("barb1"));
    }

    [Fact]
    public void RifleShotCostsThreeAndFlashesForOneFrame() {
        // The rifle shot costs 3 (1000000 to 999997). The flash is active in the shot's frame and
        // hidden one frame later.
        string shot = Run("key 5", "aim 0 0 5", "click", "show", "list");
        Assert.Contains("play a10", shot);
        Assert.Contains("active: m4 muzzleflash canvas", shot);
        Assert.Contains("bulletHIT(Clone) Untagged (0, 0, 5)", shot);
        Assert.Contains("bullet1(Clone) Untagged (0, 0, 5)", shot);
        Assert.Contains("\"$999997\"", shot);
        Assert.Contains("active: m4 canvas", Run("frames 1", "show"));
    }

    [Fact]
    public void WrenchUpgradesWallsInTurn() {
        Run("frames 1");
        // 3000000 less the expected 1889000 means the fence and its three upgrades are to cost
        // 1111000 in total.
        buildGen.smallLoan = 3000000;
        // Each aim point is the centre of the wall the previous step left. For example, the ray
        // towards (0, 1, 5) enters the fence's unit box at z 4.5, y 1.1, before it reaches the
        // ground.
        Assert.Contains("wallT1B(Clone) wallT1 (0, 5, 5)", Run("key 1", "aim 0 0 5", "click", "frames 1", "key 6", "aim 0 1 5", "click", "frames 1", "list"));
        Assert.Contains("wallT3(Clone) wallT3 (0, 0, 5)", Run("aim 0 5 5", "click", "frames 1", "list"));
        string last = Run("aim 0 0 5", "click", "show", "list");
        Assert.Contains("wallT4(Clone) wallT4 (0, 0, 5)", last);
        Assert.Contains("\"$1889000\"", last);
        // Each upgrade must remove the wall it replaces.
        Assert.Equal(new[] { "wallT4(Clone)" }, GameObject.scene.Select(g => g.name).Where(n => n.StartsWith("wall") || n.StartsWith("fence")));
    }

    [Fact]
    public void BarbWireTurnsAndTakesATagOnTouch() {
        // Two barbs are laid at z 5 and z 8. "touch barb barb" pairs the two clones, which carry
        // the barb tag from their placeholder.
        string laid = Run("key 4", "aim 0 0 5", "click", "aim 0 0 8", "click", "frames 1", "touch barb barb", "list");
        Assert.Contains("barb1(Clone) poop (0, 0, 5) 90", laid);
        Assert.Contains("barb1(Clone) poop (0, 0, 8) 90", laid);
        // The first Untagged object in scene order is the ground, so the barb at z 5 touches it.
        Assert.Contains("barb1(Clone) wallT1 (0, 0, 5) 90", Run("touch poop Untagged", "list"));
        Assert.Contains("wallT3(Clone) wallT3 (0, -5, 5)", Run("key 6", "aim 0 0 5", "click", "list"));
    }

    [Fact]
    public void WavesComeEveryThousandFrames() {
        // The 1000th frame brings wave 1, and 61 frames after that a single mexican1 clone is
        // expected at x −150, y 1.
        string shown = Run("frames 999", "show");
        Assert.Contains("\"Wave:0\"", shown);
        Assert.Contains("\"16\" at (0, 0)", shown);
        Assert.Equal(0, Count("mexican1"));
        Assert.Contains("\"Wave:1\"", Run("frames 1", "show"));
        Assert.Contains("\"1\" at (0, 0)", Run("frames 61", "show"));
        Vector3 at = Assert.Single(GameObject.scene, g => g.name == "mexican1(Clone)").transform.position;
        Assert.Equal((-150f, 1f), (at.x, at.y));
        Assert.InRange(at.z, -126f, 344f);
    }

    [Fact]
    public void CatchingACrosserPays() {
        // Catching a mexican1 in wave 1 is expected to pay 20000 and remove it.
        string caught = Run("frames 1000", "touch Player mexican1", "frames 1", "show");
        Assert.Matches("play a[1-4]", caught);
        Assert.Contains("\"+$20000\"", caught);
        Assert.Contains("\"$1020000\"", caught);
        Assert.Equal(0, Count("mexican1"));
    }

    [Fact]
    public void ContactShowsA11WhileMoving() {
        // Touching t and then moving shows a11. The next frame without a touch hides it again, and
        // so does touching the ground.
        Assert.Contains("active: wallTHOLD a11 canvas", Run("touch Player t", "key w", "show"));
        Assert.Contains("active: wallTHOLD canvas", Run("frames 1", "show"));
        Assert.Contains("active: wallTHOLD canvas", Run("key space", "key d", "show"));
        Assert.Contains(" a11 ", Run("touch Player t", "key a", "show"));
        Assert.DoesNotContain(" a11 ", Run("touch Player Untagged", "key s", "show"));
    }

    [Fact]
    public void NegativeBalanceEndsTheGame() {
        Run("frames 1");
        // Setting waveNumber to 7 with a negative balance must show game over and save 7 as the
        // best wave. Key t opens a link, and return loads the title screen and resets the lock and
        // the balance.
        buildGen.waveNumber = 7;
        buildGen.smallLoan = -1;
        string over = Run("frames 1", "show", "key t");
        Assert.Contains("gameover\" at (720, 452) RGBA(1, 0, 0, 1) size 100", over);
        Assert.Contains("open https://www.donaldjtrump.com/positions/immigration-reform", over);
        Assert.Equal(7, PlayerPrefs.GetInt("waveNum"));
        Assert.Contains("load title-screen", Run("key return"));
        Assert.False(buildGen.gameOverLock);
        Assert.Equal(0, buildGen.smallLoan);
        Assert.Contains("\"Wave:0\"", Run("load border", "frames 1", "show"));
    }

    [Fact]
    public void EscapeOpensTheMenu() {
        // Escape shows the can and frees the cursor. "off" hides it and locks the cursor again,
        // "mm" loads the title screen so the next level starts at wave 0, and "ext" quits.
        string menu = Run("key escape", "show");
        Assert.Contains("active: wallTHOLD can canvas", menu);
        Assert.Contains("cursor: None visible True", menu);
        menu = Run("button off", "frames 1", "show");
        Assert.Contains("active: wallTHOLD canvas", menu);
        Assert.Contains("cursor: Locked visible False", menu);
        buildGen.waveNumber = 12;
        buildGen.gameOverLock = true;
        Assert.Contains("load title-screen", Run("button mm"));
        string next = Run("load border", "frames 1", "show");
        Assert.Contains("\"Wave:0\"", next);
        Assert.DoesNotContain("gameover", next);
        Assert.Contains("quit", Run("button ext"));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HudShowsTheStateAndPopupsFor100Passes() {
        // The popup is expected in the click's frame and the next 99 frames, which makes 100 in
        // all, and to be gone on the 101st.
        saveStats.waveNum = 4;
        string hud = Run("frames 100", "key 1", "aim 0 0 5", "click", "frames 98", "show");
        Assert.Contains("\"#0\" at (0, 280)", hud);
        Assert.Contains("\"Highest Wave Amt: 4\" at (0, 400)", hud);
        Assert.Contains("\"Highest $1000000\" at (0, 500)", hud);
        Assert.Contains("\"Wave:0\" at (0, 70)", hud);
        Assert.Contains("\"-$1000\"", hud);
        Assert.Contains("\"-$1000\"", Run("frames 1", "show"));
        Assert.DoesNotContain("-$", Run("frames 1", "show"));
    }

    [Fact]
    public void RecordsFollowTheBestBalanceAndAreReadBackOnTheNextRun() {
        // After a fence is bought, saveStats.money must stay at the higher 1500000.
        Run("frames 1");
        buildGen.smallLoan = 1500000;
        Run("key 1", "aim 0 0 5", "click", "frames 1");
        Assert.Equal(1500000, saveStats.money);
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The second process runs in the same folder and reads what the first one saved: a best
        // balance of 1020000 and a best wave of 2.
        Start(folder, "border", "frames 1000", "touch Player mexican1", "frames 1", "load h", "frames 1000", "key 2", "aim 0 0 5", "click 1001", "frames 1");
        string next = Start(folder, "border", "frames 1", "show");
        Assert.Contains("\"Highest $1020000\"", next);
        Assert.Contains("\"Highest Wave Amt: 2\"", next);
    }

    // Runs the start in its own process, in the given working folder.
    static string Start(string folder, string level, params string[] lines) {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(host).Assembly.Location, level }) {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process run = Process.Start(start);
        // Closing input makes the host's ReadLine return null, so Main ends. Output is read to the
        // end before WaitForExit, so a full pipe can't stall the host.
        run.StandardInput.Write(string.Join("\n", lines) + "\n");
        run.StandardInput.Close();
        string printed = run.StandardOutput.ReadToEnd();
        run.WaitForExit();
        return printed;
    }

    [Fact]
    public void SoundRequestPlaysA12Once() {
        // Over three frames, the request must make a12 play exactly once.
        buildGen.playDreg = true;
        Assert.Single(Regex.Matches(Run("frames 3"), "play a12"));
    }
}
