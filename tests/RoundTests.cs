/*
 * Plays whole rounds of the Main scene through typed commands such as down, up, exit, wait and
 * click. A command names an object, with "#n" picking the nth one of that name. Results are
 * checked through printed lines such as "sound: …" and "scene: …" and through live objects.
 * Play.Data first picks the stage: 1-1 has one circle and 1-2 has two. Play.Do returns only what
 * was printed since the last call, so a test that needs output from several calls joins it with
 * +=.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class RoundTests
{
    [Fact]
    public void HoldingTheCircleToItsEndClearsTheStage()
    {
        Play.Data(1, 1);
        Play.Start("Main");
        Assert.NotEmpty(Play.All("CircleResonance(Clone)"));

        var printed = Play.Do("down circle(Clone)", "wait 0.1");
        Assert.Empty(Play.All("CircleResonance(Clone)"));
        Assert.True(Play.Get<SpriteRenderer>("Pointer").enabled);

        // Holding for a total of 5.5 s ends the path: the circle is at (0, 3, 0), the trail has
        // over 200 points and the clear is already saved, yet the dialog is still hidden.
        printed += Play.Do("wait 5.4");
        Assert.Equal("(0, 3, 0)", Play.All("circle(Clone)")[0].transform.position.ToString());
        Assert.True(Play.Get<LineRenderer>("BezierLineRenderer").positionCount > 200);
        Assert.False(Play.Get<Canvas>("ResultDialog").enabled);
        Assert.Equal(new[] { 1 }, ClearDataLoader.Load().GetClearWaves(1).Waves);

        printed += Play.Do("wait 1");
        Assert.True(Play.Get<Canvas>("ResultDialog").enabled);
        Assert.True(Play.Get<Blur>("Main Camera").enabled);
        Assert.NotNull(Play.Get<Image>("Thumbnail").sprite);
        foreach (var line in new[] { "sound: hold", "sound: completed", "sound: success1", "sound: success2", "sound: success3",
            "everyplay: metadata title = I have cleared stage 1-1!", "everyplay: recording stopped" }) {
            Assert.Contains(line, printed);
        }
    }

    [Fact]
    public void ReleasingACircleEarlyFailsTheRound()
    {
        Play.Data(1, 2);
        Play.Start("Main");
        // Pressing and releasing #0 on its own within 0.1 s prints no pop sound.
        Assert.DoesNotContain("sound: pop", Play.Do("down circle(Clone)#0", "up circle(Clone)#0", "wait 0.1"));

        // "exit" moves the pointer off circle #1 while both circles are held, and this is treated
        // as a release that fails the round.
        var printed = Play.Do("down circle(Clone)#0", "down circle(Clone)#1", "wait 1", "exit circle(Clone)#1", "wait 0.1");
        Assert.Contains("sound: pop", printed);
        Assert.All(Play.All("EmissionCircle(Clone)"), e => Assert.NotEqual(Vector2.zero.ToString(), e.GetComponent<Rigidbody2D>().velocity.ToString()));
        var released = Play.All("circle(Clone)")[1];
        var held = Play.All("circle(Clone)")[0];
        // The released circle's trail color differs from its sprite in RGB, while the held
        // circle's trail matches its sprite.
        Assert.NotEqual(Rgb(released.GetComponent<SpriteRenderer>().color), Rgb(Trail(released).startColor));
        Assert.Equal(Rgb(held.GetComponent<SpriteRenderer>().color), Rgb(Trail(held).startColor));

        Play.Do("wait 3");
        Assert.True(Play.Get<Canvas>("ResultDialog").enabled);
        Assert.Equal("FAILED", Play.Get<Text>("Message").text);
        Assert.Equal("#E94E60FF", Play.Get<Text>("Message").color.ToString());
        Assert.Equal("face_sad", Play.Get<Image>("Face").sprite.name);
        Assert.False(Play.Get<Text>("TxtNext").enabled);
        Assert.True(Play.Get<Text>("TxtRetry").enabled);

        // After a failure, the Next label is hidden, but clicking Next still reloads Main on the
        // same stage, 1-2.
        Assert.Contains("scene: Main", Play.Do("click Next", "wait 0.1"));
        Assert.Equal("1 - 2", Play.Get<Text>("StageTitle").text);
    }

    [Fact]
    public void TheDialogLeadsToTheNextWaveTheSameStageOrHome()
    {
        Play.Data(1, 1);
        Play.Start("Main");
        // A clear followed by Next saves wave 2, so both Fail calls below play stage 1-2.
        Play.Do("down circle(Clone)", "wait 6.5", "click Next", "wait 0.1");
        Assert.Equal("1 - 2", Play.Get<Text>("StageTitle").text);
        Assert.Equal(2, StagePrefsUtil.GetStageInfo().Wave);

        Fail();
        Assert.Contains("scene: Main", Play.Do("click Retry", "wait 0.1"));
        Assert.Equal("1 - 2", Play.Get<Text>("StageTitle").text);

        Fail();
        Assert.Contains("scene: Home", Play.Do("click Home", "wait 0.1"));
    }

    [Fact]
    public void RestartFadesTheButtonAndReloadsOnce()
    {
        Play.Data(1, 1);
        Play.Start("Main");
        // The second Restart click during the fade plays no second select sound. Recording stops
        // and the interstitial shows at once, but no scene loads within this 0.5 s.
        var printed = Play.Do("down circle(Clone)", "wait 0.5", "click Restart", "click Restart", "wait 0.5");
        Assert.Contains("everyplay: recording stopped", printed);
        Assert.Contains("nend: interstitial shown", printed);
        Assert.Single(Regex.Matches(printed, "sound: select"));
        Assert.True(Play.Get<Image>("Restart").color.a < 0.1f);
        Assert.DoesNotContain("scene:", printed);

        // After 1.1 s more, Main loads exactly once even though Restart was clicked twice.
        Assert.Single(Regex.Matches(Play.Do("wait 1.1"), "scene: Main"));
    }

    [Fact]
    public void FailureWinsOverASuccessThatCompletesTheCount()
    {
        Play.Data(1, 2);
        Play.Start("Main");
        // After both circles are held for 2.2 s, "completed" has played.
        Assert.Contains("sound: completed", Play.Do("down circle(Clone)#0", "down circle(Clone)#1", "wait 2.2"));

        // Releasing #1 after completion still fails the round: it pops, plays no success sound and
        // shows FAILED.
        var printed = Play.Do("up circle(Clone)#1", "wait 3.2");

        Assert.Contains("sound: pop", printed);
        Assert.DoesNotContain("sound: success1", printed);
        Assert.Equal("FAILED", Play.Get<Text>("Message").text);
    }

    [Fact]
    public void ACompletedCircleReleasedBeforeTheOthersFailsTheRound()
    {
        Play.Data(1, 2);
        Play.Start("Main");
        Play.Do("down circle(Clone)#0", "down circle(Clone)#1", "wait 2.2");

        Assert.Contains("sound: pop", Play.Do("up circle(Clone)#0", "wait 0.1"));
    }

    [Fact]
    public void NextAfterTheLastWaveOpensStageSelect()
    {
        Play.Data(1, 5);
        Play.Start("Main");

        // GoNext is called directly without playing the round. From wave 5, the last one in level
        // 1, it opens StageSelect and leaves the saved wave at 5.
        Play.Get<SceneUtil>("ResultDialog").GoNext();

        Assert.Contains("scene: StageSelect", Play.Do("wait 0.1"));
        Assert.Equal(5, StagePrefsUtil.GetStageInfo().Wave);
    }

    // Stage 1-2: both circles held, one let go; the dialog shows 3 s later.
    static void Fail()
    {
        // #0 is released 0.1 s after both are pressed, and the 3.2 s wait covers the 3 s delay
        // before the dialog.
        Play.Do("down circle(Clone)#0", "down circle(Clone)#1", "wait 0.1", "up circle(Clone)#0", "wait 3.2");
        Assert.True(Play.Get<Canvas>("ResultDialog").enabled);
    }

    static LineRenderer Trail(GameObject circle)
    {
        return circle.transform.Find("BezierLineRenderer").GetComponent<LineRenderer>();
    }

    static string Rgb(Color color)
    {
        // Keeps the first seven characters, for example "#E94E60" from "#E94E60FF", so colors that
        // differ only in alpha compare as equal.
        return color.ToString().Substring(0, 7);
    }
}
