using UnityEngine;

public class BossDie : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// When this object is disabled or destroyed, activates the second child of the object named
    /// "Canvas".
    /// </summary>
    private void OnDisable()
    {
        GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);

    }
}
