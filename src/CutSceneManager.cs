/*
 * Runs a cutscene. It hides the player and game manager, spawns a dialog prefab, and when
 * GamePlayComponents is called it restores gameplay in two timed steps. The first wait sets
 * MakeDarker on the EnemySpawner at spawnPoint. The second wait reactivates both objects and
 * spawns the boss. SpawnPoint places the dialog, while spawnPoint is used by the spawner and the
 * boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneManager : MonoBehaviour {

    public GameObject SpawnPoint;
    public GameObject DialogPrefab;

    [HideInInspector]public GameObject GameManager;
    [HideInInspector] public GameObject Player;
    public GameObject ZombieBoss;
    public GameObject spawnPoint;


    /// <summary>
    /// The lookup is done in Awake because Start deactivates both objects, and tag searches do not
    /// find inactive objects.
    /// </summary>
    void Awake()
    {
        GameManager = GameObject.FindGameObjectWithTag("GameManager");
        Player = GameObject.FindGameObjectWithTag("Player");
    }
    // Use this for initialization
    void Start () {
        Player.SetActive(false);
        GameManager.SetActive(false);

        Instantiate(DialogPrefab, SpawnPoint.transform.position, SpawnPoint.transform.rotation);

        
    }

    public void GamePlayComponents()
    {
        // This is called from the dialog sequence once its last line shows. With Sec 2, the
        // darkening starts at 2 seconds and gameplay returns at 4 seconds.
        StartCoroutine(Wait(2));
    }

    IEnumerator Wait(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        EnemySpawner Spawner = spawnPoint.gameObject.GetComponent<EnemySpawner>();
        Spawner.MakeDarker = true;
        yield return new WaitForSeconds(Sec);
        Player.SetActive(true);
        GameManager.SetActive(true);
        Instantiate(ZombieBoss, spawnPoint.transform.position, spawnPoint.transform.rotation);
    }
	// Update is called once per frame
	void Update () {
 
        
        if(Player==null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
    }
}
