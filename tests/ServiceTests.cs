/*
 * Checks the services around play: a sound setting that survives a scene change, the store review
 * link, round recording with replay and share, texts that follow LANG, and ad display. Output
 * lines show each service call. The LANG change is undone in a finally block so that the later
 * tests run in English.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void SoundTurnedOffStaysOffInTheNextScene()
    {
        Play.Data(1, 1);
        Play.Start("Home");

        // Opening Settings plays the select sound, shows the dialog and blurs the camera.
        Assert.Contains("sound: select", Play.Do("click Settings"));
        Assert.True(Play.Get<Canvas>("SettingsDialog").enabled);
        Assert.True(Play.Get<Blur>("Main Camera").enabled);
        // Turning sound off mutes every AudioSource and greys the check mark, so Close and Review
        // print no sound lines.
        Play.Do("click Sound");
        Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => Assert.True(s.mute));
        Assert.Equal(Color.gray, Play.Get<Image>("Check").color);
        Assert.DoesNotContain("sound:", Play.Do("click Close", "click Review"));
        Assert.False(Play.Get<Canvas>("SettingsDialog").enabled);
        Assert.False(Play.Get<Blur>("Main Camera").enabled);

        // The mute carries into StageSelect. Turning sound back on there makes Close play deselect
        // and saves the setting as on.
        Play.Start("StageSelect");
        Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => Assert.True(s.mute));
        Play.Do("click Sound");
        Assert.Contains("sound: deselect", Play.Do("click Close"));
        Assert.True(SoundPrefsUtil.IsOn());
    }

    [Fact]
    public void ReviewOpensTheStorePage()
    {
        Play.Data(1, 1);
        Play.Start("Home");

        var printed = Play.Do("click Review");

        Assert.Contains("sound: select", printed);
        Assert.Contains("open url: market://details?id=YOUR_GOOGLE_PLAY_APP_ID", printed);
    }

    [Fact]
    public void EachRoundIsRecordedAndCanBeReplayedAndShared()
    {
        Play.Data(1, 1);
        Assert.Contains("everyplay: recording started", Play.Start("Main"));

        Assert.Contains("everyplay: recording stopped", Play.Do("down circle(Clone)", "wait 1.5", "exit circle(Clone)", "wait 3.2"));
        Assert.NotNull(Play.Get<Image>("Thumbnail").sprite);
        // The thumbnail's height is 400 scaled by 1920/1080, about 711.1, checked to one decimal
        // place.
        Assert.Equal(400f * 1920 / 1080, Play.Get<RectTransform>("Thumbnail").sizeDelta.y, 1);
        var printed = Play.Do("click Replay", "click Share");
        Assert.Equal(2, Regex.Matches(printed, "sound: select").Count);
        Assert.Contains("everyplay: replay shown", printed);
        Assert.Contains("everyplay: sharing shown", printed);

        Play.Start("Main");
        // Leaving a round for Home before it ends also stops the recording.
        Assert.Contains("everyplay: recording stopped", Play.Start("Home"));
    }

    [Fact]
    public void TextsAndTitlesFollowTheSystemLanguage()
    {
        Play.Data(1, 1);
        // LANG is read when a scene starts, so it is set before Start. The finally block restores
        // the value that Play sets, even if an assertion fails.
        Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
        try {
            Play.Start("Home");
            Assert.Equal("レベルをえらぶ", Play.Get<Text>("Title").text);
            Play.Start("Main");
            Assert.Contains("ステージ1-1をクリア！", Play.Do("down circle(Clone)", "wait 4.5"));
        } finally {
            Environment.SetEnvironmentVariable("LANG", "C.UTF-8");
        }

        // Back in English, the title uses font size 60 and the font named English.
        Play.Start("Home");
        var title = Play.Get<Text>("Title");
        Assert.Equal("Choose a level", title.text);
        Assert.Equal(60, title.fontSize);
        Assert.Equal("English", title.font.name);
    }

    [Fact]
    public void TheInterstitialIsLoadedAtStartAndShownWithTheBannerAtARoundsEnd()
    {
        Play.Data(1, 1);
        Assert.Contains("nend: interstitial loaded", Play.Start("Main"));

        // A release 0.1 s after the press fails the round, and within 3.2 s both the interstitial
        // and the banner are shown.
        var printed = Play.Do("down circle(Clone)", "wait 0.1", "up circle(Clone)", "wait 3.2");

        Assert.Contains("nend: interstitial shown", printed);
        Assert.Contains("nend: banner shown", printed);
    }
}
