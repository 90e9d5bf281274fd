// The start: builds each scene's objects and turns typed lines into the player's touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Level scenes fill these, and Build clears all of them on every scene load. items is keyed by
    /// CorrectTag name, and babies is indexed by the B of a drag command.
    /// </summary>
    public static Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();
    public static List<GameObject> babies = new List<GameObject>();
    public static List<TabSelector> tabs = new List<TabSelector>();
    public static LevelController level;

    /// <summary>
    /// Hooks Build into SceneManager before any scene loads, because the first use of Play, from
    /// Main or a test's Command, runs this constructor first.
    /// </summary>
    static Play()
    {
        SceneManager.build = Build;
    }

    public static void Main()
    {
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        // An empty line yields no words, so word[0] throws. That case, along with bad numbers,
        // unknown tags and out-of-range indexes, throws SystemExceptions that are caught below to
        // print the usage line. Each handled command returns before that line, and an unknown word
        // falls through to it.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word[0])
            {
                // Run counts whole 0.1 s frames, so 0.25 gives 2.5, which Math.Round takes to the
                // even 2. The invariant culture makes the dot the decimal mark on any locale.
                case "wait": SceneManager.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); return;
                case "drag": Drag(items[word[1]], babies[int.Parse(word[2])]); return;
                // Escape is held for exactly one frame, then cleared so no later frame sees it.
                case "esc": Input.keyDown = KeyCode.Escape; SceneManager.Run(0.1f); Input.keyDown = null; return;
                // In scenes 0 and 1 level is null, so this does nothing.
                case "back": level?.BackToMain(); return;
                case "level": Application.LoadLevel(int.Parse(word[1])); return;
                case "tab": tabs[int.Parse(word[1])].Showtab(); return;
            }
        }
        catch (SystemException)
        {
        }
        Console.WriteLine("commands: wait S | drag TAG B | esc | back | level N | tab N");
    }

    /// <summary>
    /// Every drop handler on the baby gets the drop, so all four of its zones see the item. OnDrop
    /// comes before OnEndDrag because ending clears DragHandler.itemBeingDragged, and a final frame
    /// lets the scene react.
    /// </summary>
    static void Drag(GameObject item, GameObject baby)
    {
        PointerEventData pointer = new PointerEventData { position = baby.transform.position };
        DragHandler handler = item.GetComponent<DragHandler>();
        handler.OnBeginDrag(pointer);
        handler.OnDrag(pointer);
        foreach (IDropHandler zone in baby.GetComponents<IDropHandler>())
        {
            zone.OnDrop(pointer);
        }
        handler.OnEndDrag(pointer);
        SceneManager.Run(0.1f);
    }

    /// <summary>
    /// Scenes 0 and 1 get three tabs over one shared panel array. Scene 2 and above get a level
    /// with scene - 1 babies, so scene 4 has three. The ads object is made in every scene.
    /// </summary>
    static void Build(int scene)
    {
        items.Clear();
        babies.Clear();
        tabs.Clear();
        level = null;
        new GameObject("ads").AddComponent<ChartboostIntersitial>();
        if (scene < 2)
        {
            GameObject[] panels = { new GameObject("panel 0"), new GameObject("panel 1"), new GameObject("panel 2") };
            for (int i = 0; i < 3; i++)
            {
                TabSelector tab = new GameObject("tab " + i).AddComponent<TabSelector>();
                tab.id = i;
                tab.all = panels;
                tabs.Add(tab);
            }
            return;
        }
        level = new GameObject("level").AddComponent<LevelController>();
        level.heart = Hidden("heart popup");
        level.levelcomplete = Hidden("level complete popup");
        level.levels = Sprites("badge");
        level.level = new GameObject("badge");
        level.level.AddComponent<Image>();
        level.text = new GameObject("hearts").AddComponent<Text>();
        for (int i = 0; i < 4; i++)
        {
            // The enum name serves as both key and tag, so i = 1 gives "feeder". DragHandler reads
            // the CanvasGroup when a drag begins.
            string tag = "" + (CorrectTag)i;
            items[tag] = new GameObject(tag) { tag = tag };
            items[tag].AddComponent<CanvasGroup>();
            items[tag].AddComponent<DragHandler>();
        }
        for (int b = 0; b < scene - 1; b++)
        {
            GameObject baby = new GameObject("baby " + b);
            GameControllercomp care = baby.AddComponent<GameControllercomp>();
            care.id = b;
            care.pamper = Sprites("diaper");
            care.all = new GameObject[4];
            care.allbig = new GameObject[4];
            care.arrows = new GameObject[4];
            for (int n = 0; n < 4; n++)
            {
                care.all[n] = Hidden("baby " + b + " need " + n);
                care.allbig[n] = new GameObject("baby " + b + " care " + n);
                care.allbig[n].AddComponent<Image>().enabled = false;
                care.arrows[n] = Hidden("baby " + b + " arrow " + n);
                // Zone n is added n-th with correctTag n, so GetComponents returns a baby's zones
                // in CorrectTag order.
                ItemHoldComp zone = baby.AddComponent<ItemHoldComp>();
                zone.id = b;
                zone.correctTag = (CorrectTag)n;
            }
            care.popbg = new GameObject("balloon " + b);
            // The balloon is down until the first need.
            care.popbg.AddComponent<Animator>().SetBool("boloon", true);
            babies.Add(baby);
        }
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static Sprite[] Sprites(string name)
    {
        return new[] { new Sprite { name = name + " 0" }, new Sprite { name = name + " 1" }, new Sprite { name = name + " 2" } };
    }
}
