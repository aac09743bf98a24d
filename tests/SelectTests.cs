/*
 * Drives the Home and StageSelect scenes. Home shows one page per level with its star count, snaps
 * a dragged page to the nearest page and opens the chosen level. StageSelect lays out one cell per
 * wave with stars, locks and path previews, fades its scroll handle and opens Main for the wave
 * clicked. Which waves are open depends on the cleared waves written by Play.Data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectTests
{
    [Fact]
    public void HomeShowsEachLevelsStarsAndOpensItsStages()
    {
        // Waves 1 and 2 of level 1 are cleared, and then the selection is replaced with 2-1, so
        // Home opens on level 2's page.
        Play.Data(1, 1, 1, 2);
        StagePrefsUtil.SaveSelectedStage(new StageInfo(2, 1));
        Play.Start("Home");
        var pages = (RectTransform)Play.All("Pages")[0].transform;

        Assert.Equal(new[] { "Level 1", "Level 2" }, Play.All("TxtLevel").Select(t => t.GetComponent<Text>().text));
        Assert.Equal(new[] { "2", "0" }, Play.All("TxtStarCount").Select(t => t.GetComponent<Text>().text));
        Assert.Equal(240, Play.Get<HorizontalLayoutGroup>("Pages").padding.left);
        // Level 2's page sits at -600, one page width left of level 1's page at 0.
        Assert.Equal(-600, pages.anchoredPosition.x);

        // Dragging 100 px right from page 2 snaps back to page 1. The range of ±3 px allows for an
        // animation that may not have fully settled.
        Play.Do("begindrag Levels 500 900", "drag Levels 600 900", "enddrag Levels 600 900", "wait 1");
        Assert.InRange(pages.anchoredPosition.x, -3, 0);

        var printed = Play.Do("click Level1", "wait 0.1");
        Assert.Contains("sound: select", printed);
        Assert.Contains("scene: StageSelect", printed);
        Assert.Equal(1, StagePrefsUtil.GetStageInfo().Level);
    }

    // Page 1 is at 0 and page 2 at -600; a quarter inch is 40 pixels.
    [Theory]
    [InlineData(1, -20, 0)]
    [InlineData(1, -100, -600)]
    [InlineData(1, -600, -600)]
    [InlineData(2, 20, -600)]
    public void ADragSnapsOnlyWhenAQuarterInchLong(int level, int moved, int page)
    {
        // For example, from level 1 a 20 px drag is under 40 px and stays at 0, and a 100 px drag
        // snaps to -600. A 600 px drag also ends at -600, because there is no third page.
        Play.Data(level, 1);
        Play.Start("Home");

        // The drag starts at x 500 and ends at 500 + moved, with y fixed at 900.
        Play.Do("begindrag Levels 500 900", "drag Levels " + (500 + moved) + " 900", "enddrag Levels " + (500 + moved) + " 900", "wait 1");

        Assert.InRange(Play.Get<RectTransform>("Pages").anchoredPosition.x, page - 3, page + 3);
    }

    [Fact]
    public void StageSelectOpensClearedAndThreeMoreWavesWithPreviews()
    {
        // With only wave 1 cleared, waves 1 to 4 are open: one cleared plus three more. Wave 5 is
        // locked and has no star.
        Play.Data(1, 1, 1);
        Play.Start("StageSelect");
        Play.Do("wait 0.1");
        var cells = Play.All("Cell(Clone)");

        Assert.Equal("Level 1", Play.Get<Text>("Title").text);
        Assert.Equal("1", Play.Get<Text>("StarCount").text);
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, cells.Select(c => c.transform.Find("TxtWave").GetComponent<Text>().text));
        Assert.Equal(new[] { "star_clear", "star_not_clear", "star_not_clear", "star_not_clear" },
            Play.All("ImgStar").Select(s => s.GetComponent<Image>().sprite.name));
        Assert.False(cells[4].GetComponent<Button>().interactable);
        // A locked cell holds only its lock image as a child, so it has no wave preview.
        Assert.Equal(new[] { "Cell(Clone)", "ImgLock" }, cells[4].GetComponentsInChildren<Transform>().Select(t => t.gameObject.name));
        Assert.All(cells.Take(4), c => Assert.Equal(0.45f, c.transform.Find("ParentGForPreview").lossyScale.x, 3));
        Assert.All(Play.All("circle_simple(Clone)"), c => Assert.True(c.GetComponent<LineRenderer>().positionCount >= 50));
        Assert.Equal(-1, Play.Get<Canvas>("Canvas").sortingOrder);
        Assert.Equal("(486, 864)", Play.Get<GridLayoutGroup>("Content").cellSize.ToString());

        // Clicking the locked cell prints nothing and does not change the scene.
        Assert.Equal("", Play.Do("click Cell(Clone)#4", "wait 0.1"));
        // The scroll handle is half visible during a drag and fades to fully transparent once the
        // drag ends.
        Play.Do("begindrag Scroll 500 500", "drag Scroll 500 700");
        Assert.Equal(0.5f, Play.Get<Image>("Handle").alpha);
        Assert.Contains("fade", Play.Do("enddrag Scroll 500 700", "wait 0.1"));
        Assert.Equal(0f, Play.Get<Image>("Handle").alpha);

        // Cell #1 is wave 2, and clicking it saves wave 2 before Main loads.
        Assert.Contains("scene: Main", Play.Do("click Cell(Clone)#1", "wait 0.1"));
        Assert.Equal(2, StagePrefsUtil.GetStageInfo().Wave);

        Play.Start("StageSelect");
        Assert.Contains("scene: Home", Play.Do("click Back", "wait 0.1"));
    }

    [Fact]
    public void ClearedWavesDoNotUseUpTheThreeOpenOnes()
    {
        // With waves 2 and 4 cleared, the three open uncleared waves are 1, 3 and 5, so all five
        // cells are clickable and each shows a star.
        Play.Data(1, 1, 2, 4);
        Play.Start("StageSelect");

        Assert.All(Play.All("Cell(Clone)"), c => Assert.True(c.GetComponent<Button>().interactable));
        Assert.Equal(new[] { "star_not_clear", "star_clear", "star_not_clear", "star_clear", "star_not_clear" },
            Play.All("ImgStar").Select(s => s.GetComponent<Image>().sprite.name));
    }
}
