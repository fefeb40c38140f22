/*
 * Checks gameplay jobs one test at a time: each test rebuilds the level through Play.Load and a
 * zero-second frame, then drives the hub's UI, player and minimap directly and asserts on the
 * texts, sliders, panel, Time.timeScale and minimap lists that Play exposes. Play.Load clears the
 * scene list, but static values such as Time.timeScale and SCR_enemySpawner.fightingBoss carry
 * over between tests, so the tests that change them set them back or start from a known value.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One test a job, each from a fresh gameplay level with its first frame run.
public class JobTests {
    SelroNix.UI.MiniMapControl map;
    UIControl ui;

    void Level() {
        Play.Load();
        // A zero-second frame runs every behaviour's Start without advancing any timer.
        Engine.Frame(0);
        map = Play.hub.MiniMap;
        ui = Play.hub.UIControl;
    }

    // An object at (x,0,0), marked on the minimap if an enemy.
    Transform At(float x, bool enemy = false) {
        // The object is on the minimap only when enemy is true, which creates a mark and then
        // registers the transform.
        Transform t = new GameObject("enemy").transform;
        t.localPosition = new Vector3(x, 0, 0);
        if (enemy) { map.CreateEnemyUI(); map.AddEnemy(t); }
        return t;
    }

    [Fact]
    public void ScoreAddsUp() {
        Level();
        ui.UpdateTextScore(10);
        // Scores accumulate: 10 then 5 shows 15.
        ui.UpdateTextScore(5);
        Assert.Equal("Score: 15", Play.score.text);
    }

    [Fact]
    public void PauseAndResumeButtons() {
        Level();
        ui.ButtonPause();
        Assert.Equal((true, 0f), (Play.panel.activeSelf, Time.timeScale));
        ui.ButtonResume();
        Assert.Equal((false, 1f), (Play.panel.activeSelf, Time.timeScale));
    }

    [Fact]
    public void RestartLoadsPlayerSelect() {
        Level();
        ui.ButonRestart();
        Assert.Equal("player select", Application.loadedLevelName);
    }

    [Fact]
    public void ExitAsksForAnAdThenLoadsMenu() {
        Level();
        StringWriter log = new StringWriter();
        // The stub's Debug.Log writes to Console, so redirecting Console captures the ad request.
        Console.SetOut(log);
        ui.ButtonExit();
        Assert.Contains("interstitial", log.ToString());
        Assert.Equal("gameplay", Application.loadedLevelName);
        Engine.Frame(0);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeTogglesPause() {
        // Starting from 0 checks that loading the level resets the time scale to 1.
        Time.timeScale = 0;
        Level();
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0, KeyCode.Escape);
        // A frame without Escape checks that the pause holds.
        Engine.Frame(0);
        Assert.Equal(0, Time.timeScale);
        Engine.Frame(0, KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BulletLivesThreeSecondsOfScaledTime() {
        Level();
        new GameObject("bullet").AddComponent<DestroyBullet>();
        Time.timeScale = 0;
        // With timeScale 0, deltaTime is 0, so these 5 seconds use none of the bullet's 3; then
        // 2.5 seconds leaves it alive and 0.5 more reaches 3.
        Engine.Frame(5);
        Time.timeScale = 1;
        Engine.Frame(2.5f);
        Assert.NotNull(GameObject.FindObjectOfType<DestroyBullet>());
        Engine.Frame(0.5f);
        Assert.Null(GameObject.FindObjectOfType<DestroyBullet>());
    }

    [Fact]
    public void CountdownSpawnsTheBossAndHolds() {
        SCR_enemySpawner.fightingBoss = false;
        Level();
        string shown = Play.count.text;
        // The initial text plus eight half-second samples: each number shows for one second, and
        // Fight Boss appears at 4 seconds.
        for (int i = 0; i < 8; i++) {
            Engine.Frame(0.5f);
            shown += " " + Play.count.text;
        }
        // Another 5 seconds must not spawn a second boss: the list holds only the player and one
        // clone.
        Engine.Frame(5);
        SCR_enemySpawner.fightingBoss = false;
        Assert.Equal("3 3 2 2 1 1 0 0 Fight Boss", shown);
        Assert.Equal(("boss(Clone)", 2), (map.lstObjectReal[1].gameObject.name, map.lstObjectReal.Count));
    }

    [Fact]
    public void HpBarShowsTheFractionLost() {
        Level();
        Play.hub.UIPlayer.UpdateHP(30, 100);
        // 1 − 30/100 = 0.7.
        Assert.Equal(0.7f, Play.hp.value);
    }

    [Fact]
    public void ExperienceLevelsUp() {
        Level();
        UIPlayer p = Play.hub.UIPlayer;
        SCR_characterHealth health = Play.player.GetComponent<SCR_characterHealth>();
        health.health = 30;
        p.UpdateHP(30, 100);
        p.UpdateEXP(60);
        Assert.Equal((0.6f, 1, 30f), (Play.exp.value, p.Level, health.health));
        // 60 + 40 reaches the 100 needed, so level 2 restores health to 100 and the HP bar shows 0
        // lost.
        p.UpdateEXP(40);
        Assert.Equal((2, "2", 100f, 0f), (p.Level, Play.level.text, health.health, Play.hp.value));
        p.UpdateEXP(200);
        p.UpdateEXP(300);
        Assert.Equal((3, 0.5f), (p.Level, Play.exp.value));
    }

    [Fact]
    public void PlayerMarkFollowsThePlayer() {
        Level();
        Play.player.transform.localPosition = new Vector3(20, 0, 50);
        Engine.Frame(0);
        // With map scale 10, world x 20 becomes mark y 2 and world z 50 becomes mark x −5.
        Assert.Equal(new Vector3(-5, 2, 0), map.lstObjectMark[0].localPosition);
    }

    [Fact]
    public void EnemyMarkFollowsAndIsRemovedByPosition() {
        Level();
        Transform enemy = At(10, true);
        Engine.Frame(0);
        Assert.Equal(new Vector3(0, 1, 0), map.lstObjectMark[1].localPosition);
        // An object at another position removes nothing.
        map.DetroyEnemyMiniMap(At(5));
        Assert.Equal(2, map.lstObjectReal.Count);
        map.DetroyEnemyMiniMap(enemy);
        Assert.Equal((1, 1), (map.lstObjectReal.Count, map.lstObjectMark.Count));
        Assert.Throws<ArgumentOutOfRangeException>(() => map.transform.GetChild(1));
    }

    [Fact]
    public void CreateObjectMakesAMarkAtEndOfFrame() {
        Level();
        map.CreateObject(At(10), 0);
        // The mark appears only after the frame's end-of-frame step runs.
        Engine.Frame(0);
        Transform mark = map.lstObjectMark[1];
        Assert.Same(map.groupTrans, mark.parent);
        Assert.Equal((new Vector3(1, 1, 1), new Vector3(0, 1, 0), 2), (mark.localScale, mark.localPosition, map.lstObjectReal.Count));
    }

    [Fact]
    public void HiddenEnemiesLoseTheirMarks() {
        Level();
        At(10, true).gameObject.SetActive(false);
        map.CheckHideObjectEnemy();
        Engine.Frame(0);
        Assert.Equal((1, 1), (map.lstObjectReal.Count, map.lstObjectMark.Count));
        // Only the player's entry stays, still at index 0.
        Assert.Same(Play.player.transform, map.lstObjectReal[0]);
    }

    [Fact]
    public void BossIsMarkedOnTheLastWokenHub() {
        Level();
        GamePlayConnect hub = new GameObject("hub").AddComponent<GamePlayConnect>();
        hub.MiniMap = new GameObject("map").AddComponent<SelroNix.UI.MiniMapControl>();
        hub.MiniMap.ImageEnemy = map.ImageEnemy;
        // AddComponent woke the second hub last, and the boss is marked only on that hub's map.
        GameObject.FindObjectOfType<SCR_enemySpawner>().Spawnboss();
        SCR_enemySpawner.fightingBoss = false;
        Assert.Equal((1, 1), (hub.MiniMap.lstObjectReal.Count, map.lstObjectReal.Count));
    }
}
