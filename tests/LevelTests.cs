/*
 * Plays the example's level scene, which puts coins at x 10 and 20 and a finish at x 40, and
 * checks what driving does: pushing, scenery, scoring, skins, win and loss screens, and camera
 * follow and shake. Each test starts from GameTest's fresh setup with Level1 loaded and one frame
 * of it run. Results are read from Engine.Drawn, the printed lines and the objects left in
 * Engine.Objects.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
    /// <summary>
    /// play queues the scene and runs one frame, in which the scene is swapped and each new
    /// behaviour gets Start.
    /// </summary>
    public LevelTests() { play(1); }

    static Rigidbody body { get { return car.rigidbody; } }

    [Fact]
    public void cameraFollowsTheCarAtItsStartingOffset() {
        // Taken before driving, so the check below compares against the starting gap, to three
        // decimals.
        var offset = Camera.main.transform.position.x - car.position.x;
        key(KeyCode.RightArrow, 60);
        Assert.True(car.position.x > 1);
        Assert.Equal(offset, Camera.main.transform.position.x - car.position.x, 3);
    }

    [Fact]
    public void levelStartResetsAndReportsAndPlacesThePlayImage() {
        Drive.levelPoints = 7;
        Drive.levelTime = 5;
        printed();
        play(2);
        Assert.Equal(0, Drive.levelPoints);
        Assert.True(Drive.levelTime < 0.02f);
        // The three lines must come in this order with nothing between them.
        Assert.Contains("analytics: Level / Played / Level nr. 2 / 2\nads: startMidgameInterstitials\nads: showBanner", printed());
        // With the configuration next to the program the image sits 36 pixels from the top;
        // compare 576 when the key is missing.
        Assert.Equal(1, drawn("texture Play button (1108, 36, 108, 108)"));
        Assert.NotNull(find("sky"));
        Assert.NotNull(find("mountain"));
    }

    [Fact]
    public void missingPlayButtonPositionKeepsTheDefaultAndLogs() {
        // configure makes a new library instance, so this empty game section is what the next
        // scene load reads.
        configure("{\"game\": {}}");
        play(1);
        Assert.Equal(1, drawn("texture Play button (1108, 576, 108, 108)"));
        // Config throws KeyNotFoundException with the dotted path as its message, so the logged
        // error names it.
        Assert.Contains("game.play-button-pos", errors.ToString());
    }

    [Fact]
    public void drivingPushesPinsAndMovesTheScenery() {
        // A z of 3 is set so the check below shows it was pinned back to 0.
        car.position = new Vector3(0, 0, 3);
        key(KeyCode.RightArrow, 30);
        Assert.True(body.velocity.x > 0);
        Assert.Equal(0, car.position.z);
        Assert.Equal(car.position.x * 0.9f, find("sky").transform.position.x, 4);
        Assert.Equal(car.position.x * 0.8f, find("mountain").transform.position.x, 4);
        Assert.Equal(1 + Drive.speed / 15, car.GetComponent<AudioSource>().pitch);
        // 31 frames: the one run by play plus the 30 held, at 1/60 s each, about 0.5167.
        Assert.Equal(31 / 60f, Drive.levelTime, 4);
        body.velocity = new Vector3();
        // Touches are read by x, so x 200 on the left of the 1280-pixel screen gives no push and x
        // 1000 does.
        Engine.Hold(new Vector2(200, 400), null, 10);
        Assert.Equal(0, body.velocity.x);
        Engine.Hold(new Vector2(1000, 400), null, 10);
        Assert.True(body.velocity.x > 0);
    }

    [Fact]
    public void noPushAtSpeedTwentyOrUpsideDown() {
        body.velocity = new Vector3(20, 0, 0);
        key(KeyCode.RightArrow, 5);
        // The stub's physics never changes velocity, so any push would show in this exact value.
        Assert.Equal(20, body.velocity.x);
        body.velocity = new Vector3(5, 0, 0);
        car.localEulerAngles = new Vector3(0, 0, 180);
        key(KeyCode.RightArrow, 5);
        Assert.Equal(5, body.velocity.x);
    }

    [Fact]
    public void skinHangsOnceTheMeshesAreMerged() {
        Drive.car = 3;
        play(1);
        // CombineChildren sets done in its Start, and Drive waits for it, so the skin only hangs
        // after further frames.
        wait(2);
        Assert.Same(car, find("car3").transform.parent);
        var merged = car.GetComponent<MeshFilter>().mesh;
        Assert.Same(merged, ((MeshCollider) car.collider).sharedMesh);
        // Only the body's three vertices: the car's own two-vertex mesh is left out of the merge.
        Assert.Equal(3, merged.vertices.Length);
        Assert.False(car.renderer.enabled);
        Assert.Equal(1.8f, car.localScale.x, 4);
    }

    [Fact]
    public void coinsAreWorthFifteenAndDisappear() {
        key(KeyCode.RightArrow, 120);
        // Each coin is touched once within 1 unit on the way: 2 × 15 = 30, with one coinSound left
        // per coin.
        Assert.Equal(30, Drive.levelPoints);
        Assert.Equal(2, Engine.Objects.FindAll(o => o.name == "coinSound").Count);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "coin");
    }

    [Fact]
    public void finishShowsTheWinScreen() {
        key(KeyCode.RightArrow, 200);
        Assert.Equal(Menu.STATE_WIN, Menu.state);
        wait(1);
        Assert.Equal(1, drawn("texture end_you_win_window"));
        var text = printed();
        Assert.Contains("analytics: Level / Won / Level nr. 1 / 1", text);
        Assert.DoesNotContain("giftiz", text);
    }

    [Fact]
    public void giftizMissionOnlyOnTheFirstWinOfLevelFive() {
        for (int i = 0; i < 2; i++) {
            play(5);
            // At 39.5 the car is within 1 unit of the finish at 40, so the next frame's physics
            // triggers it.
            car.position = new Vector3(39.5f, 0, 0);
            wait(2);
        }
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(printed(), "giftiz: mission complete"));
    }

    [Fact]
    public void flippedAndStillOrFallenLoses() {
        car.localEulerAngles = new Vector3(0, 0, 180);
        wait(2);
        Assert.Equal(1, drawn("texture end_level_failed_window"));
        Assert.Contains("analytics: Level / Lost / Level nr. 1 / 1", printed());
        play(1);
        car.position = new Vector3(0, -13, 0);
        wait(2);
        Assert.Equal(1, drawn("texture end_level_failed_window"));
    }

    [Fact]
    public void backOrEscapeLeadsToLevelChoice() {
        // The touch begins in this frame, so the back button reports the tap; the menu then loads
        // in the next frame.
        tap(118, 90);
        wait(1);
        Assert.Equal(1, drawn("texture Choose level window"));
        play(1);
        key(KeyCode.Escape);
        wait(1);
        Assert.Equal(1, drawn("texture Choose level window"));
    }

    [Fact]
    public void aJoltShakesTheCameraForHalfASecond() {
        var rest = Camera.main.transform.position.y;
        // A sudden velocity of 10 moves the camera's height by up to 0.15; after 31 frames, over
        // half a second, it no longer changes.
        body.velocity = new Vector3(10, 0, 0);
        wait(1);
        var shaken = Camera.main.transform.position.y;
        Assert.InRange(shaken, rest - 0.15f, rest + 0.15f);
        Assert.NotEqual(rest, shaken);
        wait(30);
        shaken = Camera.main.transform.position.y;
        wait(5);
        Assert.Equal(shaken, Camera.main.transform.position.y);
    }

    [Fact]
    public void levelTables() {
        Assert.Equal(44.93, Levels.getLevel(2)[0, 1]);
        Assert.Equal(38.92, Levels.getLevel(1)[0, 1]);
        Assert.Equal(34.53, Levels.getLevel(9)[0, 1]);
        Assert.Equal(37.14, Levels.getLevel(12)[0, 1]);
        Assert.Equal(3, Levels.TEMP_COINS.GetLength(1));
        Assert.Equal(3, Levels.TEMP_TREES.GetLength(1));
    }
}
