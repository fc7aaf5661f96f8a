/*
 * Holds an audio source, a ground-hit clip and a flag, but defines no behavior.
 */
using UnityEngine;

public class Treenoise : MonoBehaviour
{
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioClip hittingGround;

    private bool hitGround;
}
