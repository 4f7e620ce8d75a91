/*
 * Tests the boss level's cutscene, which is built in the constructor and runs on its own once
 * frames are stepped. The player and GameManager are hidden and a dialog clone is shown. Its three
 * dialogs appear in turn, then the spawner light dims. Finally the player returns and the boss
 * appears at the spawn point. The tests check this order at fixed times.
 */
using UnityEngine;
using Xunit;

public class CutSceneTests : SceneTest
{
    readonly GameObject player, gameManager;
    readonly EnemySpawner spawner;

    /// <summary>The boss level's cutscene: a dialog prefab with three dialogs, a spawner with its light, a boss prefab.</summary>
    public CutSceneTests()
    {
        player = Make("Player", null, "Player");
        gameManager = Make("GameManager", null, "GameManager");
        // The inactive Prefabs parent keeps the dialog and boss templates out of play, and only
        // their "(Clone)" copies are looked for.
        GameObject spawnPoint = Make("SpawnPoint"), prefabs = Make("Prefabs", active: false), dialogs = Make("Dialogs", prefabs);
        spawnPoint.transform.position = new Vector3(3, 0, 4);
        spawner = spawnPoint.AddComponent<EnemySpawner>();
        spawner.SceneLight = spawnPoint.AddComponent<Light>();
        dialogs.AddComponent<DialogHandler>().Dialogs = new[] { Make("Hello", dialogs, active: false), Make("Why", dialogs, active: false), Make("Fight", dialogs, active: false) };
        CutSceneManager cutScene = Make("CutSceneManager").AddComponent<CutSceneManager>();
        // Both spawn-point fields are given the same object.
        cutScene.SpawnPoint = cutScene.spawnPoint = spawnPoint;
        cutScene.DialogPrefab = dialogs;
        cutScene.ZombieBoss = Make("Boss", prefabs);
    }

    [Fact]
    public void CutSceneHidesThePlayerThenDarkensTheSpawnerAndBringsTheBoss()
    {
        Engine.Frames();
        Assert.False(player.activeSelf || gameManager.activeSelf);
        Assert.True(GameObject.Find("Dialogs(Clone)"));
        // The spawner is not yet darker at 13.5 seconds but is at 14.5. Its light intensity is
        // then between 0.5 and 0.99, and by 16.5 seconds the boss stands at the spawn point's x of
        // 3.
        Seconds(13.5f);
        Assert.False(spawner.MakeDarker);
        Seconds(1);
        Assert.True(spawner.MakeDarker);
        Assert.InRange(spawner.SceneLight.intensity, 0.5f, 0.99f);
        Assert.False(player.activeSelf);
        Seconds(2);
        Assert.True(player.activeSelf && gameManager.activeSelf);
        Assert.Equal(3, GameObject.Find("Boss(Clone)").transform.position.x);
    }

    [Fact]
    public void DialogsShowOneAtATimeEveryFourSecondsThenHandOverAndGo()
    {
        Seconds(0.5f);
        DialogHandler handler = GameObject.Find("Dialogs(Clone)").GetComponent<DialogHandler>();
        // Starting from 0.5 seconds, the checks fall at 4.5, 8.5 and 12.5 seconds, and each sees
        // exactly one dialog active, in order.
        for (int shown = 0; shown < 3; shown++)
        {
            Seconds(4);
            for (int i = 0; i < 3; i++) Assert.Equal(i == shown, handler.Dialogs[i].activeSelf);
        }
        // At 14.5 seconds the spawner has darkened while the handler still exists, and by 15.5 it
        // has been destroyed.
        Seconds(2);
        Assert.True(spawner.MakeDarker);
        Assert.True(handler);
        Seconds(1);
        Assert.False(handler);
    }
}
