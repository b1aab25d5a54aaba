using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Vector3 direction; // -> where the bullet heads
    public Vector3 bulletOrigin; // -> the boss position, set on the parriable bullet only
}
