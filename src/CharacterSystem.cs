using UnityEngine;

/// <summary>
/// A character's health and team. Damage lowers HP; at none left the character dies and its
/// object is destroyed.
/// </summary>
public class CharacterSystem : MonoBehaviour {

    public int HP = 100;
    public int Team;

    public void ApplyDamage(int Damage)
    {
        HP -= Damage;
        if (HP <= 0)
        {
            Destroy(gameObject);
        }
    }
}
