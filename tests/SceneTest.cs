using UnityEngine;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    protected static void Seconds(float seconds) => Engine.Frames((int)System.MathF.Round(seconds / Engine.FrameTime));

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>A character: a 1 x 2 x 1 box standing on its position.</summary>
    protected static T Body<T>(string name, float z, string tag = "Untagged") where T : CharacterSystem, new()
    {
        GameObject body = Make(name, null, tag);
        body.transform.position = new Vector3(0, 0, z);
        BoxCollider box = body.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        return body.AddComponent<T>();
    }
}
