/*
 * Holds the current level number; Awake makes the last woken instance reachable through the static
 * instance field, which the start's level command writes to.
 */
using UnityEngine;

public class TrackPool : MonoBehaviour
{
    public static TrackPool instance;
    public int CurrentLevel;

    void Awake()
    {
        instance = this;
    }
}
