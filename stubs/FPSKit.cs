// Stand-in for the first-person kit: the player's dead flag and the explosive object HalicoptorHealt switches on.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static bool PlayerIsDead;
}

public class ExplosiveObject : MonoBehaviour
{
}
