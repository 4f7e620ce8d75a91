// The start: does the engine's part for the boss level. It builds the level as its scene would,
// runs frames, and does the player's part, shooting the boss, printing what happens.
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

// QuietLog drops every line containing the marker and passes all other lines written through
// WriteLine(string) on to the real console.
Console.SetOut(new QuietLog(Console.Out));
var prefabs = new GameObject("Prefabs"); // assets: inactive, so nothing in them runs
prefabs.SetActive(false);

// The player stands at z = 8 and the boss prefab at z = 0, eight units apart on the z axis, and
// both start with the HP of 100 that CharacterSystem sets.
HumanCharacter player = Body("Player", null, 8);
player.gameObject.tag = "Player";
player.Team = 1;
var gameManager = new GameObject("GameManager") { tag = "GameManager" };
gameManager.AddComponent<MainMenuManager>();
new GameObject("Gun") { tag = "Gun" };
new GameObject("Waypoint") { tag = "Waypoints" }.transform.position = new Vector3(-6, 0, 0);
new GameObject("Admob").AddComponent<Admob>();
MainMenuAds ads = new GameObject("AdsHandler").AddComponent<MainMenuAds>();
ads.CoinsDisplay = new GameObject("CoinsDisplay");
ads.Gamemanager = gameManager;

var canvas = new GameObject("Canvas");
Child("Hud", canvas);
GameObject winPanel = Child("WinPanel", canvas);
winPanel.SetActive(false);
Enable win = winPanel.AddComponent<Enable>();
win.Levels = new GameObject[12];
for (int i = 0; i < 12; i++)
{
    win.Levels[i] = new GameObject("Level" + (i + 1));
    win.Levels[i].SetActive(i == 0);
}
win.CoinsText = Child("CoinsText", winPanel).AddComponent<Text>();
win.TotalCoins = Child("TotalCoins", winPanel).AddComponent<Text>();
Child("WinNext", winPanel);

var spawnPoint = new GameObject("SpawnPoint");
EnemySpawner spawner = spawnPoint.AddComponent<EnemySpawner>();
spawner.SceneLight = spawnPoint.AddComponent<Light>();
GameObject dialogPrefab = Child("Dialogs", prefabs);
DialogHandler dialogs = dialogPrefab.AddComponent<DialogHandler>();
dialogs.Dialogs = new[] { Child("Dialog1", dialogPrefab), Child("Dialog2", dialogPrefab), Child("Dialog3", dialogPrefab) };
Array.ForEach(dialogs.Dialogs, d => d.SetActive(false));

// Under the inactive Prefabs object the boss's scripts never wake; Instantiate makes a root copy
// whose own activeSelf is true, so only the copy runs.
HumanCharacter bossPrefab = Body("Boss", prefabs, 0);
bossPrefab.Team = 2;
bossPrefab.gameObject.AddComponent<NavMeshAgent>();
bossPrefab.gameObject.AddComponent<Animator>();
bossPrefab.gameObject.AddComponent<BossDie>();
AIController ai = bossPrefab.gameObject.AddComponent<AIController>();
ai.WalkSpeed = 2;
ai.TriggerDistance = 15;
ai.Damage = 10;
ai.Head = Child("Head", bossPrefab.gameObject);
ai.Head.transform.localPosition = new Vector3(0, 1.5f, 0);

CutSceneManager cutScene = new GameObject("CutSceneManager").AddComponent<CutSceneManager>();
// Both fields, SpawnPoint and spawnPoint, get the same object.
cutScene.SpawnPoint = cutScene.spawnPoint = spawnPoint;
cutScene.DialogPrefab = dialogPrefab;
cutScene.ZombieBoss = bossPrefab.gameObject;

// RunTo runs whole frames until one has started at or past the target, so Time.time afterwards is
// the first frame time not below it; with 0.02 s frames, RunTo(1) ends on the frame at 1.0 s.
RunTo(1);
Say($"cutscene: Player active {player.gameObject.activeSelf}, GameManager active {gameManager.activeSelf}");
// t takes 5, 9 and 13, one check for each of the three dialogs.
for (float t = 5; t <= 13; t += 4)
{
    RunTo(t);
    // Instantiate remapped the clone's Dialogs array to the clone's own children, so this reads
    // the copies' active flags, not the prefab's.
    Say("dialog shown: " + Array.Find(GameObject.Find("Dialogs(Clone)").GetComponent<DialogHandler>().Dialogs, d => d.activeSelf).name);
}
RunTo(15.5f);
Say($"dialogs gone {GameObject.Find("Dialogs(Clone)") == null}, the spawner darkens: light {spawner.SceneLight.intensity:F2}");
RunTo(16.1f);
// Instantiate names each copy after its original with (Clone) appended, and Find returns only
// active objects.
GameObject boss = GameObject.Find("Boss(Clone)");
Say($"Player back {player.gameObject.activeSelf}, boss spawned at {boss.transform.position}");
while (player.HP == 100) Engine.Frames();
Say($"the boss reached {boss.transform.position} and hit the player: HP {player.HP}");
while (boss)
{
    // The ray starts at height 1 inside the player's own box, which the raycast does not hit, and
    // runs flat toward the boss; with length 30 and Penetrate 0 it damages only the first
    // character of another team, 25 HP through ApplyDamage.
    player.DoDamage(player.transform.position + new Vector3(0, 1, 0), new[] { boss.transform.position - player.transform.position }, 25, 30, 0, "Shot", player.Team);
    // Once HP reaches 0 or below, ApplyDamage destroys the boss, which then tests false, so the
    // report prints 0 and the loop ends.
    Say($"the player shoots: boss HP {(boss ? boss.GetComponent<CharacterSystem>().HP : 0)}");
    // Half a second is 25 frames of 0.02 s between shots.
    RunTo(Time.time + 0.5f);
}
// The stubbed PlayerPrefs gives an empty string for an unset key.
Say($"win panel open {winPanel.activeSelf}, coins won {win.CoinsText.text}, Level01 {PlayerPrefs.GetString("Level01")}, interstitials shown {Chartboost.InterstitialsShown}");
Say($"GOLD total: {PlayerPrefs.GetInt("GOLD")} (TotalCoins shows {win.TotalCoins.text})");

static void Say(string line) => Console.WriteLine($"[{Time.time:F1}s] {line}");

static void RunTo(float seconds)
{
    while (Time.time < seconds) Engine.Frames();
}

static GameObject Child(string name, GameObject parent)
{
    var child = new GameObject(name);
    // Setting parent keeps the child's world position, which is the origin for a new object.
    child.transform.parent = parent.transform;
    return child;
}

// A character: a 1 x 2 x 1 box standing on its position.
static HumanCharacter Body(string name, GameObject parent, float z)
{
    // A null parent converts to false through Object's bool operator, so the body becomes a root
    // object.
    GameObject body = parent ? Child(name, parent) : new GameObject(name);
    // This is a world position set after parenting, so z places the body wherever its parent is.
    body.transform.position = new Vector3(0, 0, z);
    BoxCollider box = body.AddComponent<BoxCollider>();
    box.center = new Vector3(0, 1, 0);
    box.size = new Vector3(1, 2, 1);
    return body.AddComponent<HumanCharacter>();
}

/// <summary>Leaves out the enemy AI's per-frame distance logs.</summary>
class QuietLog(TextWriter console) : TextWriter
{
    /// <summary>
    /// TextWriter requires Encoding; this passes the wrapped console's own encoding through.
    /// </summary>
    public override System.Text.Encoding Encoding => console.Encoding;
    public override void WriteLine(string value)
    {
        if (!value.Contains(">>>>>>")) console.WriteLine(value);
    }
}
