/*
 * Drives the game through Play.Command and SceneManager.Run, then checks the objects Build made:
 * needs, drags, hearts, menu keys, tabs and ads. Each test loads a scene first, which rebuilds
 * Play's lists. PlayerPrefs and the engine's other statics outlive the load, though, so tests must
 * not run side by side.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void CareEndsTheNeedForTheRightItemAndTheNextFollows()
    {
        Play.Command("level 2");
        GameControllercomp baby = Play.babies[0].GetComponent<GameControllercomp>();
        // No need shows in the first 19 frames; the 20th frame shows one.
        SceneManager.Run(1.9f);
        Assert.DoesNotContain(baby.all, panel => panel.activeSelf);
        SceneManager.Run(0.1f);
        // A need's index is the CorrectTag of the item that meets it.
        int need = Array.FindIndex(baby.all, panel => panel.activeSelf);
        Assert.True(baby.arrows[need].activeSelf);
        Assert.False(baby.popbg.GetComponent<Animator>().GetBool("boloon"));
        // 3 - need is never need (0 pairs with 3, 1 with 2), so this drag uses a wrong item and
        // the arrow stays.
        Play.Command("drag " + (CorrectTag)(3 - need) + " 0");
        Assert.True(baby.arrows[need].activeSelf);
        Play.Command("drag " + (CorrectTag)need + " 0");
        Image care = baby.allbig[need].GetComponent<Image>();
        Assert.False(baby.all[need].activeSelf || baby.arrows[need].activeSelf);
        Assert.True(care.enabled);
        // Seconds the care image stays on, per need: pamper 0 (the check is skipped), feeder 3,
        // kidko 8, powder 2. For kidko it is still on after 7.9 s and off at 8.0.
        float shown = new[] { 0, 3, 8, 2 }[need];
        if (shown > 0)
        {
            SceneManager.Run(shown - 0.1f);
            Assert.True(care.enabled);
            SceneManager.Run(0.1f);
            Assert.False(care.enabled);
        }
        // After the care, 49 more frames pass with no need, and by 21 frames later a new one
        // shows.
        SceneManager.Run(4.9f);
        Assert.DoesNotContain(baby.all, panel => panel.activeSelf);
        SceneManager.Run(2.1f);
        Assert.Contains(baby.all, panel => panel.activeSelf);
    }

    [Fact]
    public void ZoneRefusesAnItemOfAnotherTag()
    {
        Play.Command("level 2");
        ItemHoldComp[] zones = Play.babies[0].GetComponents<ItemHoldComp>();
        DragHandler feeder = Play.items["feeder"].GetComponent<DragHandler>();
        // The drag is begun but never ended, so the feeder stays the dragged item. The kidko zone
        // leaves baby 0's checker flag false, and the feeder zone sets it.
        feeder.OnBeginDrag(new PointerEventData());
        zones[(int)CorrectTag.kidko].OnDrop(new PointerEventData());
        Assert.False(GameControllercomp.checker[0]);
        zones[(int)CorrectTag.feeder].OnDrop(new PointerEventData());
        Assert.True(GameControllercomp.checker[0]);
    }

    [Fact]
    public void DraggedItemFollowsThePointerAndGoesBack()
    {
        Play.Command("level 2");
        GameObject item = Play.items["powder"];
        Vector3 start = item.transform.position;
        DragHandler handler = item.GetComponent<DragHandler>();
        PointerEventData pointer = new PointerEventData { position = new Vector3 { x = 7, y = 7 } };
        handler.OnBeginDrag(pointer);
        handler.OnDrag(pointer);
        Assert.Same(item, DragHandler.itemBeingDragged);
        Assert.False(item.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Equal(pointer.position, item.transform.position);
        handler.OnEndDrag(pointer);
        Assert.Null(DragHandler.itemBeingDragged);
        Assert.Equal(start, item.transform.position);
    }

    [Fact]
    public void HeartsRiseAreSavedAndReachTheFirstMilestone()
    {
        // Seeds level 2's saved hearts at 19 before the scene reads them.
        PlayerPrefs.SetInt("heart2", 19);
        Play.Command("level 2");
        Play.Command("wait 0.1");
        LevelController level = Play.level;
        Image badge = level.level.GetComponent<Image>();
        Assert.Same(level.levels[0], badge.sprite);
        for (int drop = 0; drop < 4; drop++)
        {
            // Each 15 s wait lets a need show, and the matching item is then dragged onto baby 0
            // twice. Hearts read 19 after the first three cares and 20 after the fourth.
            Play.Command("wait 15");
            string right = "drag " + (CorrectTag)Array.FindIndex(Play.babies[0].GetComponent<GameControllercomp>().all, panel => panel.activeSelf) + " 0";
            Play.Command(right);
            Play.Command(right);
            Assert.Equal(drop < 3 ? "19" : "20", level.text.text);
        }
        // The fourth care shows both popups and moves the badge to the second sprite; both popups
        // are gone one second later.
        Assert.True(level.heart.activeSelf && level.levelcomplete.activeSelf);
        Assert.Same(level.levels[1], badge.sprite);
        Play.Command("wait 1");
        Assert.False(level.heart.activeSelf || level.levelcomplete.activeSelf);
        Play.Command("level 2");
        // The reloaded level reads the saved 20 back.
        Assert.Equal("20", Play.level.text.text);
    }

    [Fact]
    public void EscapeOpensLevelSelectAndBackOpensTheMenu()
    {
        Play.Command("level 4");
        // Escape in a level loads scene 1, and back loads scene 0.
        Play.Command("esc");
        Assert.Equal(1, Application.loadedLevel);
        Play.Command("level 4");
        Play.Command("back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TabShowsOnlyItsPanel()
    {
        Play.Command("level 1");
        Play.Command("tab 2");
        GameObject[] panels = Play.tabs[2].all;
        Assert.False(panels[0].activeSelf || panels[1].activeSelf);
        Assert.True(panels[2].activeSelf);
    }

    [Fact]
    public void AnInterstitialShowsEveryTenSeconds()
    {
        // Captures the console so ad lines can be counted. A split into k pieces means k - 1 ads.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Play.Command("level 0");
        // 99 frames show no ad, the 100th shows the first, and 100 more frames show the second.
        SceneManager.Run(9.9f);
        Assert.DoesNotContain("interstitial", output.ToString());
        SceneManager.Run(0.1f);
        Assert.Equal(2, output.ToString().Split("interstitial").Length);
        SceneManager.Run(10);
        Assert.Equal(3, output.ToString().Split("interstitial").Length);
    }
}
