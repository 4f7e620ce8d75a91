using UnityEngine;

/// <summary>
/// The boss's spawn point. Once MakeDarker is set, Update dims SceneLight down to dark.
/// </summary>
public class EnemySpawner : MonoBehaviour {

    public bool MakeDarker;
    public Light SceneLight;
    public float DarkenSpeed = 0.5f;

    void Update () {
        if (MakeDarker)
        {
            SceneLight.intensity = Mathf.Max(0, SceneLight.intensity - DarkenSpeed * Time.deltaTime);
        }
    }
}
