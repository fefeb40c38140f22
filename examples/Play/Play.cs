// The start: builds the gameplay scene as the scene file would, runs frames, presses Escape and
// clicks the buttons.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields keep the built objects so Main and the tests can reach the texts, sliders, panel
/// and hub after Load.
/// </summary>
public static class Play {
    public static GameObject player, panel;
    public static Text score, level, count;
    public static Slider hp, exp;
    public static GamePlayConnect hub;

    /// <summary>
    /// AddComponent runs the component's Awake at once, so each behaviour wakes as soon as it is
    /// made, before any fields that Load sets after it.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // Sets [SerializeField] fields: name, value, name, value...
    static void Set(object o, params object[] fields) {
        // Takes name and value pairs, and looks up only private instance fields on the object's
        // runtime type; a misspelled name gives null and SetValue then throws.
        for (int i = 0; i < fields.Length; i += 2)
            o.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, fields[i + 1]);
    }

    public static void Load() {
        // Clearing the scene first drops the objects of an earlier Load, which the tests rely on
        // because each test calls Load again.
        Application.LoadLevel("gameplay");
        player = Make<SCR_characterControl>("player").gameObject;
        SCR_characterHealth health = player.AddComponent<SCR_characterHealth>();
        health.health = health.healthFull = 100;
        hub = Make<GamePlayConnect>("GamePlayConnect");
        hub.MiniMap = Make<SelroNix.UI.MiniMapControl>("minimap");
        hub.MiniMap.scale = 10;
        hub.MiniMap.groupTrans = hub.MiniMap.transform;
        hub.MiniMap.ImageEnemy = new GameObject("enemy mark");
        GameObject mark = new GameObject("player mark");
        mark.transform.SetParent(hub.MiniMap.transform);
        // This mark is index 0 of the mark list, which Main prints as the player mark.
        hub.MiniMap.lstObjectMark.Add(mark.transform);
        panel = new GameObject("pause panel");
        panel.SetActive(false);
        hub.UIControl = Make<UIControl>("UIControl");
        Set(hub.UIControl, "m_textScore", score = Make<Text>("score"), "panlePause", panel);
        hub.UIPlayer = Make<UIPlayer>("UIPlayer");
        Set(hub.UIPlayer, "m_HP", hp = Make<Slider>("HP"), "m_EXP", exp = Make<Slider>("EXP"), "m_TextLevel", level = Make<Text>("level"), "EXPNeedLevelUP", 100f);
        SCR_enemySpawner spawner = Make<SCR_enemySpawner>("spawner");
        Set(spawner, "boss", new GameObject("boss"));
        CountTimeSpawnBoss countdown = Make<CountTimeSpawnBoss>("CountTimeSpawnBoss");
        countdown.Spawnboss = spawner;
        Set(countdown, "m_text", count = Make<Text>("countdown"), "TimeSpawmBoss", 3f);
        hub.admob = Make<Evredex.CorePlugin.AdmobControl>("admob");
        Make<Pause>("Pause");
        Make<SCR_main>("SCR_main");
    }

    static void Show(string what) => Console.WriteLine(what + ": timeScale " + Time.timeScale + ", pause panel " + (panel.activeSelf ? "shown" : "hidden"));

    static void Main() {
        Load();
        // The first frame is zero seconds, so Start runs with no time passing; four one-second
        // frames then pass the three-second countdown while the player moves 10 on x each step.
        for (int t = 0; t <= 4; t++) {
            player.transform.localPosition = new Vector3(10 * t, 0, 50);
            Engine.Frame(t == 0 ? 0 : 1);
            Console.WriteLine(t + " s: countdown " + count.text + ", player mark " + hub.MiniMap.lstObjectMark[0].localPosition);
        }
        // Frame replaces the pressed keys on each call, so each Escape counts as a single press.
        Engine.Frame(0.1f, KeyCode.Escape); Show("Escape");
        Engine.Frame(0.1f, KeyCode.Escape); Show("Escape");
        hub.UIControl.ButtonPause(); Show("pause button");
        hub.UIControl.ButtonResume(); Show("resume button");
        hub.UIControl.ButtonExit();
        // The exit request takes effect in the next frame's SCR_main Update, so without this frame
        // the level name would still read gameplay.
        Engine.Frame(0.1f);
        Console.WriteLine("exit button: level " + Application.loadedLevelName + " loaded");
    }
}
