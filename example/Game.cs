// Plays Unity's part for the game's scenes: builds a scene's objects as the scene would, runs its frames
// through the stand-in's player loop, and takes the player's input from standard input, a line a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    const float frameTime = 0.02f;
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    static Game()
    {
        SceneManager.buildScenes.Add("MainMenu");
    }

    static void Main(string[] args)
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Screen.width = 1920;
        Screen.height = 1200;
        string scene = args.Length > 0 ? args[0] : "MainMenu";
        Load(scene);
        Console.WriteLine("scene: " + scene);
        string line;
        while (!Application.quitAsked && (line = Console.ReadLine()) != null)
            foreach (string change in Play(line))
                Console.WriteLine(change);
    }

    /// <summary>
    /// Runs one line of input and returns what it changed on screen
    /// </summary>
    public static List<string> Play(string line)
    {
        var changes = new List<string>();
        var before = Shown();
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        int frames = 1;
        if (int.TryParse(command, out int count))
            frames = count;
        else if (command == "select" && words.Length == 1)
            EventSystem.current.currentSelectedGameObject = null; // a click on empty space
        else if (command == "select")
            Find(words[1]).GetComponent<Button>().Select();
        else if (command == "click")
            EventSystem.current.currentSelectedGameObject?.GetComponent<Button>().onClick?.Invoke();
        else if (command == "touch")
        {
            // the physics' part: the player enters the trigger
            GameObject trigger = Find(words[1]);
            if (trigger.activeSelf)
                trigger.SendMessage("OnTriggerEnter2D", Find("Player").GetComponent<Collider2D>());
        }
        else if (Enum.TryParse(command, out KeyCode key))
            Input.keysUp.Add(key);
        else if (command != "")
            Input.buttonsUp.Add(command);

        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.RunFrame(frameTime);
            if (SceneManager.sceneToLoad != null)
            {
                changes.AddRange(Changes(before));
                string scene = SceneManager.sceneToLoad;
                Load(scene);
                changes.Add("scene: " + scene);
                before = Shown();
            }
        }
        changes.AddRange(Changes(before));
        return changes;
    }

    public static GameObject Find(string name) => PlayerLoop.objects.First(o => o.name == name);

    /// <summary>
    /// Builds the scene of that name and selects its first button
    /// </summary>
    public static void Load(string scene)
    {
        PlayerLoop.Unload();
        SceneManager.sceneToLoad = null;
        scripts.Clear();
        Button first = scene == "MainMenu" ? MainMenuScene()
            : scene == "WorldSelect" ? WorldSelectScene()
            : scene == "Extras" ? ExtrasScene()
            : scene.StartsWith("World") ? WorldScene(int.Parse(scene.Substring("World".Length)))
            : scene.StartsWith("Level") ? LevelScene()
            : throw new ArgumentException("No scene named " + scene);
        foreach (var script in scripts)
            Fill(script);
        first?.Select();
    }

    static Button MainMenuScene()
    {
        var menu = Script<MainMenu>("MainMenu");
        var play = NewButton("Play", () => menu.GoToScene("WorldSelect"));
        NewButton("Extras", () => menu.GoToScene("Extras"));
        NewButton("Quit", menu.QuitApp);
        var levitate = Script<LevitateAnimation>("Levitate");
        Set(levitate, "speed", 2f);
        Set(levitate, "amplitude", 0.5f);
        var background = Script<BGLooping>("Background");
        Set(background, "_x", 5f);
        Set(background, "_y", 2f);
        Script<CameraRenderRatio>("Main Camera");
        return play.GetComponent<Button>();
    }

    static Button WorldSelectScene()
    {
        var worlds = Script<CircleColor>("WorldSelect");
        worlds.levelsToClear = 20;
        (worlds.scoreLimit_1, worlds.scoreLimit_2, worlds.scoreLimit_3) = (40, 80, 120);
        for (int w = 1; w <= 21; w++)
        {
            string world = "World" + w;
            var button = NewButton(w.ToString(), () => worlds.GoToWorld(world));
            worlds.buttonList.Add(button.GetComponent<Button>());
            worlds.buttonListActive.Add(button);
            worlds.thumbnailList.Add(new Sprite { name = "thumbnail" + w });
        }
        worlds.changeChapter = new GameObject("changeChapter");
        worlds.changeChapter.SetActive(false);
        return worlds.buttonList[0];
    }

    static Button WorldScene(int worldID)
    {
        var levels = Script<LevelSelect>("LevelSelect");
        levels.worldID = worldID;
        levels.levelsToClear = 20;
        (levels.scoreLimit_1, levels.scoreLimit_2, levels.scoreLimit_3) = (40, 80, 120);
        for (int l = 1; l <= 25; l++)
        {
            string level = "Level" + worldID + "-" + l;
            levels.buttonList.Add(NewButton(l.ToString(), () => levels.GoToLevel(level)));
        }
        for (int i = 0; i < 5; i++)
        {
            levels.bannerspriteList.Add(new Sprite { name = "banner" + i });
            levels.difficultyPinsList.Add(new Sprite { name = "pin" + (i + 1) });
        }
        return levels.buttonList[0].GetComponent<Button>();
    }

    // Every level is played in the same level scene
    static Button LevelScene()
    {
        var player = Script<PlayerMovement>("Player");
        player.gameObject.AddComponent<Collider2D>();
        player.gameObject.tag = "Player";
        var checkPoint = Script<CheckPoint>("Checkpoint");
        var spawnpoint = new GameObject("Spawnpoint");
        spawnpoint.transform.position = new Vector3(10, 2, 0);
        Set(checkPoint, "_checkpointZone", checkPoint.gameObject);
        Set(checkPoint, "_checkpointSpawnpoint", new List<GameObject> { spawnpoint });
        checkPoint._checkpointNextZones.Add(new GameObject("NextCheckpoint"));
        checkPoint._checkpointNextZones[0].SetActive(false);
        checkPoint._checkpointWall.Add(new GameObject("Wall"));
        checkPoint.PM.Add(player);

        var camera = new GameObject("Camera");
        camera.AddComponent<CinemachineVirtualCamera>().Follow = player.transform;
        var cameraLock = camera.AddComponent<CameraLock>();
        (cameraLock.fixY, cameraLock.m_YPosition) = (true, 3);
        camera.AddComponent<CinemachineConfiner2D>();
        camera.AddComponent<CameraInitializer>();

        var sprites = Script<BGSpriteChanger>("BGSprites");
        sprites.spr = sprites.gameObject.AddComponent<SpriteRenderer>();
        sprites.bgSprites = Placeholders("sky", 3);
        sprites.spr.sprite = sprites.bgSprites[0];
        Set(sprites, "latency", 0.05f);
        var images = Script<BGImageChanger>("BGImages");
        images.im = images.gameObject.AddComponent<Image>();
        images.bgSprites = Placeholders("sea", 2);
        images.im.sprite = images.bgSprites[0];
        Set(images, "latency", 0.05f);

        var fish = Script<LinearMove>("Fish");
        Set(fish, "speed", 50f);
        Set(fish, "limitRight", 2);
        Set(fish, "limitLeft", -2);
        return null;
    }

    static Button ExtrasScene()
    {
        var extras = Script<ExtrasMenu>("ExtrasMenu");
        extras.MainCanvas = new GameObject("MainCanvas");

        // The list of canvas 0: buttons 100 apart in a view 300 high
        var scroll = Script<ExtrasScroll>("ExtrasScroll");
        scroll.buttonHeight = 100;
        var view = new GameObject("ScrollView").AddComponent<RectTransform>();
        view.rect = new Rect(new Vector2(0, 0), new Vector2(400, 300));
        var content = new GameObject("Content").AddComponent<RectTransform>();
        Set(scroll, "scrollRectTransform", view);
        Set(scroll, "contentPanel", content);
        for (int i = 0; i < 10; i++)
        {
            var item = NewButton("Item" + i, null).AddComponent<RectTransform>();
            item.parent = content;
            item.anchoredPosition = new Vector2(0, -100 * i);
        }

        for (int i = 0; i < 3; i++)
        {
            int canvas = i;
            NewButton("Canvas" + i + "Button", () => extras.GoToCanvas(canvas));
            extras.CanvasList.Add(new GameObject("Canvas" + i));
            extras.CanvasList[i].SetActive(false);
            extras.firstButtonList.Add((i == 0 ? Find("Item0") : NewButton("Canvas" + i + "First", null)).GetComponent<Button>());
        }
        return Find("Canvas0Button").GetComponent<Button>();
    }

    static GameObject NewButton(string name, Action click)
    {
        var button = new GameObject(name);
        button.AddComponent<Image>();
        button.AddComponent<Button>().onClick = click;
        return button;
    }

    static T Script<T>(string name) where T : MonoBehaviour
    {
        var script = new GameObject(name).AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static List<Sprite> Placeholders(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToList();

    // Unity's part in loading a scene: the serialized fields, private ones too
    static void Set(MonoBehaviour script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);

    // Each object that a script's serialized field names and the scene left empty gets one of its own
    static void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.GetValue(script) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
                continue;
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
                field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
        }
    }

    // What the screen shows, as "object.what" and its value
    static Dictionary<string, string> Shown()
    {
        var shown = new Dictionary<string, string>();
        foreach (var o in PlayerLoop.objects)
        {
            shown[o.name + ".active"] = o.activeSelf.ToString();
            shown[o.name + ".position"] = o.transform.position.ToString();
            shown[o.name + ".localScale"] = o.transform.localScale.ToString();
            if (o.transform is RectTransform rect)
                shown[o.name + ".anchoredPosition"] = rect.anchoredPosition.ToString();
            if (o.GetComponent<Image>() is Image image)
                (shown[o.name + ".color"], shown[o.name + ".sprite"]) = (image.color.ToString(), image.sprite?.name);
            if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
                (shown[o.name + ".text"], shown[o.name + ".color"]) = (text.text, text.color.ToString());
            if (o.GetComponent<RawImage>() is RawImage raw)
                shown[o.name + ".uvRect"] = raw.uvRect.ToString();
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
                shown[o.name + ".sprite"] = sprite.sprite?.name;
            if (o.GetComponent<PlayerMovement>() is PlayerMovement player)
                shown[o.name + ".checkpointPos"] = player.checkpointPos.ToString();
            if (o.GetComponent<CinemachineConfiner2D>() is CinemachineConfiner2D confiner)
                shown[o.name + ".cacheValid"] = confiner.cacheValid.ToString();
        }
        shown["selected"] = EventSystem.current.currentSelectedGameObject?.name;
        shown["screen"] = Screen.width + "x" + Screen.height;
        return shown;
    }

    static IEnumerable<string> Changes(Dictionary<string, string> before) =>
        Shown().Where(s => !before.TryGetValue(s.Key, out string was) || was != s.Value).Select(s => s.Key + ": " + s.Value);
}
