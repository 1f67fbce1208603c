// The host's part, which the Unity editor and player do for the game: builds the scene into an
// empty scene, then plays it from typed commands, one a line, printing the state after each.
using System.Collections.Generic;
using System.Globalization;
using Spine.Unity;
using UnityEngine;

public static class Program
{
    const float Frame = 1f / 60f;
    const string Commands = "commands: wait S (seconds), tap, and on the home screen play, sound, ranking, rate, store";
    static HomeHandler home;
    static Dictionary<string, System.Action> buttons;

    public static void Main()
    {
        Load();
        System.Console.WriteLine(Commands);
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(Do(line));
        }
    }

    /// <summary>The scene as the editor holds it, prefabs kept inactive, up to its first frame.</summary>
    public static void Load()
    {
        Engine.NewScene();
        GameObject root = Make("UI Root", null);
        root.transform.localScale = Vector3.one * (1f / 360f);
        RootHandler rootHandler = root.AddComponent<RootHandler>();
        rootHandler.lbl_score = Make("lbl_score", root.transform).AddComponent<UILabel>();
        rootHandler.lbl_highscore = Make("lbl_highscore", root.transform).AddComponent<UILabel>();

        GameObject camera = Make("Camera", root.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<ZoomCamera>();

        rootHandler.currentUI = Make("UI_Home", root.transform);
        home = rootHandler.currentUI.AddComponent<HomeHandler>();
        home.obj_play = Make("btn_play", home.transform);
        home.icon_ninjashida = Make("icon_store", home.transform);
        home.music_on = Make("music_on", home.transform);
        home.music_off = Make("music_off", home.transform);
        buttons = new Dictionary<string, System.Action> {
            { "play", home.Btn_PlayGame_Click }, { "sound", home.Btn_Sounds_Click }, { "ranking", home.Btn_Ranking_Click },
            { "rate", home.Btn_RateApp_Click }, { "store", home.LinkNinjaShidaStore } };

        BackgroundScrolling background = Make("Background", root.transform).AddComponent<BackgroundScrolling>();
        background.speedParallax = 0.5f;
        background.backgroundSize = 1024f;
        for (int i = 0; i < 3; i++)
        {
            Make("bg" + i, background.transform).transform.localPosition = new Vector3(i * background.backgroundSize, -163f);
        }

        GameManager gameManager = Make("GameManager", null).AddComponent<GameManager>();
        gameManager.lbl_score = rootHandler.lbl_score;
        gameManager.lbl_highscore = rootHandler.lbl_highscore;

        GameObject sounds = Make("SoundManager", null);
        SoundManager soundManager = sounds.AddComponent<SoundManager>();
        soundManager.sound = sounds.AddComponent<AudioSource>();
        soundManager.music = sounds.AddComponent<AudioSource>();
        string[] clipNames = { "music", "run", "jump", "doublejump", "die", "coin" };
        soundManager.clips = new AudioClip[clipNames.Length];
        for (int i = 0; i < clipNames.Length; i++)
        {
            soundManager.clips[i] = new AudioClip { name = clipNames[i] };
        }

        GameObject gameplay = Prefab("UI_Gameplay", null, 0f, 0f, false);
        rootHandler.UI_GAMEPLAY = gameplay;
        PlayHandler playHandler = gameplay.AddComponent<PlayHandler>();
        playHandler.prb_player = Prefab("Player", "Player", 100f, 200f, false);
        playHandler.prb_player.AddComponent<SkeletonAnimation>();
        playHandler.prb_player.AddComponent<MeshRenderer>();
        playHandler.prb_player.AddComponent<PlayerAnimation>();
        playHandler.prb_player.AddComponent<PlayerController>().forceJump = 260f;
        playHandler.prb_player.AddComponent<Rigidbody2D>();
        playHandler.prb_spear = Prefab("Spear", "Trap", 150f, 30f, true);
        playHandler.prb_spear.AddComponent<SpearController>().speed = 1f;
        playHandler.prb_trap = Prefab("Trap", "Trap", 60f, 100f, true);
        playHandler.prb_trap.AddComponent<TrapController>();
        playHandler.list_coin = new List<GameObject> { Prefab("Coin", "Coin", 100f, 100f, true) };
        playHandler.list_coin[0].AddComponent<CoinController>();
        playHandler.prb_gameover = Prefab("GameOver", null, 0f, 0f, false);
        PlatformManager platforms = gameplay.AddComponent<PlatformManager>();
        platforms.titlePrefabs = new[] { Prefab("Ground1", "Ground", 1970f, 100f, false), Prefab("Ground2", "Ground", 1970f, 100f, false) };
        foreach (GameObject tile in platforms.titlePrefabs)
        {
            tile.AddComponent<UISprite>().enabled = false;
        }
        Engine.Step(Frame);
    }

    static GameObject Make(string name, Transform parent)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    /// <summary>An inactive object with a box collider where width is above 0.</summary>
    static GameObject Prefab(string name, string tag, float width, float height, bool isTrigger)
    {
        GameObject prefab = Make(name, null);
        prefab.SetActive(false);
        prefab.tag = tag ?? prefab.tag;
        if (width > 0f)
        {
            BoxCollider2D box = prefab.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = isTrigger;
        }
        return prefab;
    }

    /// <summary>Runs one command and returns the state after it, or the list of commands.</summary>
    public static string Do(string command)
    {
        string[] words = command.Trim().Split(' ');
        float seconds;
        if (words[0] == "tap")
        {
            Engine.Tap();
            Engine.Step(Frame);
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            for (int i = (int)(seconds * 60f); i > 0; i--)
            {
                Engine.Step(Frame);
            }
        }
        else if (buttons.ContainsKey(words[0]) && home.gameObject.activeInHierarchy)
        {
            buttons[words[0]]();
        }
        else
        {
            return Commands;
        }
        return State();
    }

    static string State()
    {
        RootHandler root = RootHandler.Instance;
        AudioSource sound = SoundManager.Instance.sound;
        Transform camera = ZoomCamera.instance.transform;
        string state = "status " + GameState.Instance.status + " | " + Shown(root.lbl_score) + " | " + Shown(root.lbl_highscore);
        GameObject player = root.playHandler == null ? null : root.playHandler.player;
        if (player != null)
        {
            state += " | player " + Round(player.transform.localPosition.x) + "," + Round(player.transform.localPosition.y)
                + " " + player.GetComponent<SkeletonAnimation>().state.GetCurrent(0)?.name;
        }
        return state + " | sound " + (sound.clip == null ? "none" : sound.clip.name) + (sound.loop ? " loop" : "") + (sound.mute ? " muted" : "")
            + " | camera x " + Round(camera.localPosition.x) + " | tiles " + GameObject.FindGameObjectsWithTag("Ground").Length
            + " spears " + Object.FindObjectsOfType<SpearController>().Length + " traps " + Object.FindObjectsOfType<TrapController>().Length
            + " coins " + Object.FindObjectsOfType<CoinController>().Length + (camera.childCount > 0 ? " | GAME OVER panel shown" : "");
    }

    static string Shown(UILabel label) => label.gameObject.activeSelf ? "\"" + label.text + "\"" : label.gameObject.name + " hidden";

    static int Round(float value) => (int)System.Math.Round(value);
}
