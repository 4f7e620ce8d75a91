using UnityEngine;

/// <summary>
/// A character's inventory. StarterItems are the slots it starts with, each holding an item.
/// </summary>
public class CharacterInventory : MonoBehaviour {

    public ItemSlot[] StarterItems;
}

[System.Serializable]
public class ItemSlot {
    public ItemData item;
}
