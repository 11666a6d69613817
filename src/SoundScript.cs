/*
 * Plays clips from sounds on this object's AudioSource: PlaySound picks a random clip at
 * AudioVolume, while the numbered methods one-shot fixed indices 0 to 3.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

    public AudioClip[] sounds;
    private AudioSource aud;
    public float AudioVolume;
    private int count;

    // Use this for initialization
    void Start()
    {
        // aud is cached only here, so any play call made before Start meets a null source.
        aud = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlaySound()
    {
        if (sounds.Length > 0)
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length−1
            // can be chosen.
            aud.clip = sounds[Random.Range(0, sounds.Length)];
            aud.volume = AudioVolume;
            aud.Play();
            print(sounds.Length);
        }
    }

    public void playSound() {
        aud.PlayOneShot(sounds[0]);
    }
    public void playSound1() {
        aud.PlayOneShot(sounds[1]);
    }
    public void playSound2() {
        aud.PlayOneShot(sounds[2]);
    }
    public void playSound3() {
        aud.PlayOneShot(sounds[3]);
    }
}
