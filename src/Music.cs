/*
 * A static instance, set in Awake, plays the clip at a Type's index through the AudioSource on the
 * same object.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public enum Type { MainMusic }

    public static Music instance;

    public AudioClip[] clips;

    private void Awake() => instance = this;

    public void Play(Type type)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clips[(int)type];
        source.Play();
    }
}
