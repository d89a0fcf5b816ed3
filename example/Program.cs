// The start: the Unity host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Reads commands from standard input one line at a time and prints each report, stopping at end of
// input.
var scene = new Scene();
for (string line; (line = Console.ReadLine()) != null;)
    Console.Write(scene.Run(line));

public class Scene
{
    /// <summary>
    /// MusicHandler.PlayAudio takes the root's AudioSource as its default channel.
    /// </summary>
    public GameObject root = new GameObject("scene", typeof(AudioSource), typeof(MusicHandler));
    public GameObject navButton = new GameObject();
    public Transform ship = new GameObject().transform;
    public NavigationMenu navigation;
    public OctoBattle battle;
    public List<string> events = new List<string>();

    /// <summary>
    /// Parenting every new object under root, or under the given component, lets StartScene reach
    /// its scripts.
    /// </summary>
    T Add<T>(Component parent = null) where T : Component
    {
        var obj = new GameObject();
        obj.transform.SetParent(parent?.transform ?? root.transform);
        return obj.AddComponent<T>();
    }

    static T[] Four<T>(Func<int, T> make) => Enumerable.Range(0, 4).Select(make).ToArray();
    static AudioClip Clip(string name) => new AudioClip { name = name };

    public Scene()
    {
        // Every Play and PlayOneShot adds "sound <clip name>" to the events for the report.
        AudioSource.onPlay = clip => events.Add("sound " + clip.name);
        root.AddComponent<MusicHolder>().buttonConfirm = Clip("confirm");
        root.AddComponent<LocalMapScene>().ship = ship;
        // The ship starts at x = -10, which gives the docking tween a distance to cover. A test
        // checks that x is still -10 after a building is picked.
        ship.position = new Vector3(-10, 0);
        var island = root.AddComponent<IslandRenderer>();
        foreach (var type in new[] { "harbour", "market", "lighthouse" })
        {
            var tile = Add<IslandTile>();
            var icon = Add<BuildingInteractionIcon>(tile);
            tile.buildingType = type;
            icon.islandTile = tile;
            icon.interaction = new GameObject();
            icon.interaction.SetActive(false);
            // The lighthouse icon stays disabled, and a test expects picking it (index 2) to open
            // nothing.
            icon.enabled = type != "lighthouse";
            island.islandList.Add(tile.gameObject);
        }
        navigation = Add<NavigationMenu>();
        navigation.menu = Add<GamepadMultiRowMenu>(navigation);
        navigation.menu.selectionIndicator = new GameObject();
        navigation.targetParent = Add<Image>(navigation.menu).rectTransform;
        // The same button prefab, with a text label child, serves both the navigation buttons and
        // the carrot choices.
        var button = navigation.navigationPrefab = new GameObject("button", typeof(Selectable), typeof(MultirowMenuButton), typeof(Image));
        Add<TextMeshProUGUI>(button.transform);
        // While this object is inactive, GetComponentsInChildren finds no labels, so the report
        // leaves the menu line out.
        navigation.gameObject.SetActive(false);

        var carrotMenu = Add<CarrotMinigameMenu>();
        carrotMenu.choiceMenu = Add<GamepadMultiRowMenu>(carrotMenu);
        carrotMenu.choicePrefab = button;
        battle = Add<OctoBattle>();
        battle.historyLog = Add<Image>(battle).gameObject;
        battle.notes = Four(i => Clip("note" + i));
        battle.colorCodes = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
        battle.noteVariations = Four(i => new Sprite { name = "note" + i });
        battle.noteOutlines = Four(i => new Sprite { name = "outline" + i });
        battle.noteUIPrefab = new GameObject("note", typeof(Image));
        Add<Image>(battle.noteUIPrefab.transform);
        battle.notePrefab = new GameObject("flying note", typeof(SpriteRenderer), typeof(FlyingNote));
        battle.resultPrefab = new GameObject("result", typeof(TextMeshProUGUI), typeof(MusicResultDisplay));
        battle.success = Clip("success");
        battle.tentacleHit = Clip("tentacle hit");
        battle.wrongBeep = Clip("wrong beep");
        battle.octopus = root.AddComponent<Octopus>();
        battle.octopus.tentacles = Four(i => new GameObject().transform);
        // Awake runs on every script under root before any Start, so the static fields are set
        // before Run reads them.
        MonoBehaviour.StartScene(root);
    }

    /// <summary>
    /// Runs one command, steps every tween to its end at 60 frames per second, and then reports the
    /// resulting state and events.
    /// </summary>
    public string Run(string line)
    {
        events.Clear();
        var choices = CarrotMinigameMenu.carrotMenu.choiceMenu.gameObject;
        // "press n" picks a navigation button, and any other numeric command, such as "tap n",
        // picks a carrot choice.
        var buttons = line.StartsWith("press") ? navigation.targetParent : choices.transform;
        // A line that is not a command and ends in no valid index does nothing but still gets a
        // report; because the index is parsed as uint, negative indices are rejected.
        if (line == "nav")
        {
            navButton.SetActive(false);
            navigation.Show(root.GetComponent<IslandRenderer>(), navButton);
        }
        else if (line == "close")
            navigation.Close();
        else if (line == "battle")
            battle.Show(() => events.Add("won"), () => events.Add("lost"));
        else if (uint.TryParse(line.Split(' ').Last(), out var n) && n < buttons.childCount)
            buttons.GetChild((int)n).gameObject.GetComponent<MultirowMenuButton>().Press();
        // Counts simulated time; for example, 20 frames of 1/60 s print as 0.33.
        float seconds = 0;
        for (; DOTween.TotalPlayingTweens() > 0; seconds += 1 / 60f)
        {
            DOTween.ManualUpdate(1 / 60f);
            // A tentacle below y = 0 is mid-strike, and Except lists each strike only once per
            // command across all frames.
            events.AddRange(Enumerable.Range(0, 4).Where(i => battle.octopus.tentacles[i].position.y < 0).Select(i => "strike by tentacle " + i).Except(events).ToList());
        }
        var text = $"after {seconds:0.00} s: navigation button shown: {navButton.activeSelf}\n";
        var labels = navigation.gameObject.GetComponentsInChildren<TextMeshProUGUI>().Select(label => label.text).ToList();
        // The indicator is reported as the label at index selectedY, with labels in child order.
        if (labels.Count > 0)
            text += $"menu at {((RectTransform)navigation.menu.transform).anchoredPosition}: {string.Join(", ", labels)}; indicator on {labels[navigation.menu.selectedY]}\n";
        // Gives one line per active choice Image.
        text += string.Concat(choices.GetComponentsInChildren<Image>().Select(image => $"choice {image.color}\n"));
        foreach (var icon in root.GetComponentsInChildren<BuildingInteractionIcon>().Where(icon => icon.interaction.activeSelf))
            text += icon.islandTile.buildingType + " interaction open\n";
        // Items still at anchored position (0, 0) are skipped. An item without Images is a count
        // display. Otherwise images[0] is the item's own outline and images[1] is its child note.
        foreach (var item in battle.gameObject.GetComponentsInChildren<RectTransform>().Where(item => item.anchoredPosition != default))
        {
            var images = item.gameObject.GetComponentsInChildren<Image>();
            text += (images.Length == 0 ? "counts " + item.gameObject.GetComponent<TextMeshProUGUI>().text : $"{images[0].sprite.name}+{images[1].sprite.name} {images[1].color}") + $" at {item.anchoredPosition}\n";
        }
        return text + string.Concat(events.Select(e => e + "\n"));
    }
}
