using UnityEngine;

public class InventoryFunc : MonoBehaviour {

    public GameObject[] Panels;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
        // Writes 1 or 0 to "IventoryShow" every frame. Readers must use the same key spelling.
        if(Panels[0].activeInHierarchy || Panels[1].activeInHierarchy || Panels[2].activeInHierarchy)
        {
            PlayerPrefs.SetInt("IventoryShow", 1);
        }
        else PlayerPrefs.SetInt("IventoryShow", 0);
	}
}
