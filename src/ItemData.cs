using UnityEngine;

/// <summary>
/// The component on an item's object, which an inventory slot holds.
/// </summary>
public class ItemData : MonoBehaviour {
}
