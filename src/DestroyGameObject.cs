/*
 * Destroys its game object xtimed seconds after start, one second by default.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour
{
    public float xtimed = 1;

    void Start ()
    {
        Destroy(gameObject, xtimed);
    }
}
