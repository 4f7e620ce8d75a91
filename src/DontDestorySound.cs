/*
 * Keeps a single copy of this object across scene loads, created only in MainMenu or WorldMap.
 * Duplicates and copies in other scenes are destroyed, and the kept copy destroys itself once
 * sandbox becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestorySound : MonoBehaviour {
	public static DontDestorySound INSTANCE;
	Scene SceneNo, NewScene;
	// Use this for initialization
	void Start () {
		SceneNo = SceneManager.GetActiveScene();
		if(SceneNo.name=="MainMenu" || SceneNo.name=="WorldMap") {
			if (INSTANCE)
				Destroy(gameObject);

			else
			{
				INSTANCE = this;
				DontDestroyOnLoad(gameObject);
			}
		}
		else Destroy(gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		NewScene = SceneManager.GetActiveScene();
		if(NewScene.name=="sandbox")
		{
			Debug.Log(NewScene.name);
			Destroy(gameObject);
		}
	}
}
