using UnityEngine;

public class PlayAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void PLayAudioOnce()
    {
        // Needs an AudioSource on the same object. Play restarts the clip if it is already
        // playing.
        gameObject.GetComponent<AudioSource>().Play();
    }
}
