/*
 * Holds the enemy-block clip; Awake makes the last woken instance reachable through the static
 * instance field.
 */
using UnityEngine;

public class AudioSound : MonoBehaviour
{
    public static AudioSound instance;
    public AudioClip enemyBlock;

    void Awake()
    {
        instance = this;
    }
}
