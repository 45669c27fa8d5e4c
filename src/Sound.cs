/*
 * A static instance, set in Awake, plays one-shot clips on the same object's AudioSource, choosing
 * from others or buttons by enum index; only Others takes a volume.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public enum Others { Buy }
    public enum Button { Default }

    public static Sound instance;

    public AudioClip[] others;
    public AudioClip[] buttons;

    private void Awake() => instance = this;

    public void Play(Others type, float volume) => GetComponent<AudioSource>().PlayOneShot(others[(int)type], volume);
    public void PlayButton(Button type) => GetComponent<AudioSource>().PlayOneShot(buttons[(int)type]);
}
