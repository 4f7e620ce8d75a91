using UnityEngine;

/// <summary>
/// A character that deals damage along rays.
/// </summary>
public class HumanCharacter : CharacterSystem {

    public Vector3 DamageOffset;
    public float DamageLength = 2;
    public int Penetrate;

    /// <summary>
    /// Casts each direction from Origin up to Length, nearest hit first. The first character of
    /// another team on the ray takes Damage, and the ray goes on through Penetrate more. Id names
    /// the attack and is not read.
    /// </summary>
    public void DoDamage(Vector3 Origin, Vector3[] Directions, int Damage, float Length, int Penetrate, string Id, int Team)
    {
        foreach (Vector3 Direction in Directions)
        {
            RaycastHit[] Hits = Physics.RaycastAll(Origin, Direction, Length);
            System.Array.Sort(Hits, (a, b) => a.distance.CompareTo(b.distance));
            int Left = Penetrate + 1;
            foreach (RaycastHit Hit in Hits)
            {
                CharacterSystem Target = Hit.collider.GetComponent<CharacterSystem>();
                if (Left > 0 && Target && Target.Team != Team)
                {
                    Target.ApplyDamage(Damage);
                    Left--;
                }
            }
        }
    }
}
