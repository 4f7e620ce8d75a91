using UnityEngine;

public class CreateBtn : MonoBehaviour {

    public GameObject CreateBTN;
    public GameObject Content;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so CreateBTN is shown exactly while Content has no children.
		if(Content.transform.childCount==0)
        {
            CreateBTN.SetActive(true);
        }
        else
        {
            CreateBTN.SetActive(false);
        }
	}
}
