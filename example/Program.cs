// The start: does the engine's part and no more. It builds what the game's scenes hold (scene files
// are not written), boots as the game's first scene would, runs frames, clicks the buttons named on
// standard input and prints the screen.
using System;
using System.Linq;
using Common.Audio;
using Common.Crosspromo;
using Common.GameUI;
using Common.Leaderboards.Ranking;
using Common.Managers;
using Common.UI;
using GameUI;
using Gameplay;
using Gameplay.UI;
using Mechanic;
using States;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // This must come before Boot, since SceneManager.LoadSceneAsync logs an error and returns
        // null for any scene name that has no builder.
        RegisterScenes();
        Boot();
        Console.WriteLine(Screen());
        // Reads until end of input; each trimmed line is one click, followed by a fresh screen.
        for (string line; (line = Console.ReadLine()) != null; )
        {
            Click(line.Trim());
            Console.WriteLine(Screen());
        }
    }

    public static void RegisterScenes()
    {
        SceneManager.builders["MainScene"] = BuildMainScene;
        // Both garage scene names share one builder; a Single load first destroys every object not
        // kept on load, then builds.
        SceneManager.builders["Garage0"] = SceneManager.builders["Garage1"] = BuildGarage;
    }

    public static void BuildMainScene()
    {
        var config = new GameObject("GameConfig").AddComponent<GameConfig>();
        // Two GarageConfig children, Garage0 and Garage1, so garageDetails holds indexes 0 and 1
        // only.
        config.garageDetails = Enumerable.Range(0, 2).Select(i => new GameObject("Garage" + i, config.gameObject).AddComponent<GarageConfig>()).ToArray();
        // UpgradesConfig sits under GameConfig and gets five Tool instances, indexes 0 to 4.
        new GameObject("UpgradesConfig", config.gameObject).AddComponent<UpgradesConfig>().Tools = Enumerable.Range(0, 5).Select(i => new Tool()).ToArray();

        // Manager.Get returns the first component of a type on an active object, so each manager
        // type appears once here and Managers must stay active.
        var managers = new GameObject("Managers");
        managers.AddComponent<ModelManager>();
        managers.AddComponent<StateMachineManager>();
        managers.AddComponent<CrosspromoManager>();
        // CanvasManager.canvas reads GetComponent<Canvas>() from its own object, so the Canvas
        // must share this object.
        managers.AddComponent<Canvas>();
        managers.AddComponent<CanvasManager>();
        managers.AddComponent<StatsManager>();
        managers.AddComponent<SocialPlatformManager>();

        var music = new GameObject("Music");
        var clips = new[] { new AudioClip { name = "Skeleton Waltz loop" }, new AudioClip { name = "testDrive" } };
        music.AddComponent<AudioSource>().clip = clips[0];
        // MusicManager.Play starts the AudioSource on its own object, so it must share Music with
        // that source, whose clip is the first of the two.
        music.AddComponent<MusicManager>();
        music.AddComponent<BackgroundMusic>()._Clip = clips;

        var title = new GameObject("TitleState").AddComponent<TitleState>();
        title.titleScreen = new Sprite { name = "title screen" };
        title.logo = new Sprite { name = "logo" };
        title.logoIOS = new Sprite { name = "logo iOS" };

        var titleUI = new GameObject("TitleUI");
        var connector = titleUI.AddComponent<TitleStateConnector>();
        connector.titleImage = new GameObject("TitleImage", titleUI).AddComponent<Image>();
        connector.logoImage = new GameObject("LogoImage", titleUI).AddComponent<Image>();
        connector.startButton = NewButton("Start", titleUI);
        connector.seeOtherGamesGO = (connector.seeOtherGamesButton = NewButton("SeeOtherGames", titleUI)).gameObject;
        connector.leaderboardsGO = (connector.leaderboardsButton = NewButton("Leaderboards", titleUI)).gameObject;
        // The title UI starts hidden: Screen and Click search only active objects, and the engine
        // skips Awake on inactive objects, so the title buttons get their listeners only once
        // something activates TitleUI.
        titleUI.SetActive(false);

        var topBar = new GameObject("TopBar").AddComponent<TopBarController>();
        managers.AddComponent<CommonUIManager>().topBar = topBar;
        topBar.backButton = NewButton("Back", topBar.gameObject);
        topBar.addCoinsGO = new GameObject("Coins", topBar.gameObject);
        topBar.addCoinsButton = NewButton("AddCoins", topBar.addCoinsGO);
        var counter = new GameObject("CoinsCounter", topBar.addCoinsGO);
        // AnimatedTextCounter writes its number through GetComponent<Text>() on its own object, so
        // the Text must sit beside it.
        counter.AddComponent<Text>();
        topBar.coinsCounter = counter.AddComponent<AnimatedTextCounter>();
        topBar.timerGO = new GameObject("Timer", topBar.gameObject);
        topBar.timer = topBar.timerGO.AddComponent<Text>();
        foreach (var part in new[] { topBar.backButton.gameObject, topBar.addCoinsGO, topBar.timerGO })
            part.SetActive(false);

        new GameObject("WatchXAdsPopUpState").AddComponent<WatchXAdsPopUpState>();
    }

    public static void BuildGarage()
    {
        var garage = new GameObject("Garage");
        garage.AddComponent<GarageConfig>();
        garage.AddComponent<GarageState>();
        garage.AddComponent<ChooseJobState>();
    }

    /// <summary>
    /// AddComponent names the component after its object, so this name is the one Click matches and
    /// Screen prints.
    /// </summary>
    static Button NewButton(string name, GameObject parent) => new GameObject(name, parent).AddComponent<Button>();

    /// <summary>The game's first scene: its object loads MainScene, whose onLoaded sets TitleState once.</summary>
    public static void Boot()
    {
        var boot = new GameObject("Boot");
        // The flag lives in this closure, so each Boot call, such as the one each test makes,
        // starts with it false.
        var titleSet = false;
        boot.AddComponent<LoadMainSceneAdditively>().onLoaded = () =>
        {
            if (!titleSet)
                Manager.Get<StateMachineManager>().SetState<TitleState>();
            titleSet = true;
        };
        boot.AddComponent<Gameplay.DontDestroyOnLoad>();
        RunFrames();
    }

    public static void RunFrames()
    {
        // AnimatedTextCounter's step is at least a tenth of the gap, so a count begun before these
        // frames ends within them: a gap of 19 takes 19 Updates by ones, and a gap of 500 takes 10
        // by fifties.
        for (int i = 0; i < 20; i++)
            Engine.RunFrame();
    }

    /// <summary>Clicks the active button of that name when it is interactable, then runs frames.</summary>
    public static void Click(string name)
    {
        // Only active objects are searched and the first button with that name wins, so a hidden
        // or unknown button counts as not clickable.
        var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
        if (button != null && button.interactable)
            button.onClick.Invoke();
        else
            Console.WriteLine(name + " can't be clicked");
        // Frames run whether or not the click happened.
        RunFrames();
    }

    /// <summary>Each active button, Text and Image, and the clip that plays.</summary>
    public static string Screen() => string.Join("\n", Object.FindObjectsOfType<Button>().Select(b => "[" + b.name + "]" + (b.interactable ? "" : " (disabled)"))
        .Concat(Object.FindObjectsOfType<Text>().Select(t => t.name + ": " + t.text))
        .Concat(Object.FindObjectsOfType<Image>().Select(i => i.name + ": " + i.sprite?.name))
        .Concat(Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => "Music: " + a.clip.name))) + "\n";
}
