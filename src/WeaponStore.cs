using UnityEngine;

public class WeaponStore : MonoBehaviour {

	public CharacterInventory inventory;
	 public GameObject openpanel;
	 public ItemData[] items;

	// Use this for initialization
	void Start () {
		inventory = GetComponent<CharacterInventory> ();
	}
	
	// Update is called once per frame
	void Update () {

	}
    public void openWeaponPanel()
    {
        openpanel.SetActive(true);

    }
	public void firstWeapon()
	{
        // Puts the second entry of items into the second starter slot, so both arrays need at
        // least two entries.
        inventory.StarterItems[1].item = items[1];
        openpanel.SetActive(false);
    }
}
