// Stand-in for Melee Weapon Trail (Asset Store): no trail is drawn; whether it emits is held.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit = true;
    public int restarts;

    public void reStart() { restarts++; }
}
