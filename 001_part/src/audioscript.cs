/*
 * Plays one of nine clips at random on the object's AudioSource at start, then steps through them
 * in order, wrapping from the last back to the first. PlaySound fetches the source and stores the
 * chosen clip on it, and NextClip and changesound read that clip back to find the next index.
 * Start runs PlayRandomClip first, so the source is fetched before the timed rotation reads it.
 */
using UnityEngine;

public class audioscript : MonoBehaviour {

    AudioSource audio;


    /// <summary>
    /// Random.Range with ints excludes its maximum, so 9 picks an index from 0 to 8.
    /// </summary>
    public int numClips = 9;

    public AudioClip[] audioClip = new AudioClip[9];

    void Update() {

    }
    void PlaySound(int clip) {
        // Also sets the field that NextClip and changesound compare against.
        audio = GetComponent<AudioSource>();
        audio.clip = audioClip[clip];
        // Plays at 0.8 volume scale.
        audio.PlayOneShot(audio.clip, 0.8F);
    }
    void PlayRandomClip() {

        PlaySound(Random.Range(0, numClips));
    }
    void NextClip()
    {
        // Matches the current clip by reference and plays the next slot, so 8 wraps to 0; a clip
        // found in no slot plays nothing.
        if(audio.clip == audioClip[8])
        {
            PlaySound(0);
        }

        else if(audio.clip == audioClip[0])
        {
            PlaySound(1);
        }

        else if(audio.clip == audioClip[1])
        {
            PlaySound(2);
        }
        else if(audio.clip == audioClip[2])
        {
            PlaySound(3);
        }
        else if(audio.clip == audioClip[3])
        {
            PlaySound(4);
        }
        else if(audio.clip == audioClip[4])
        {
            PlaySound(5);
        }
        else if(audio.clip == audioClip[5])
        {
            PlaySound(6);
        }
        else if(audio.clip == audioClip[6])
        {
            PlaySound(7);
        }
        else if(audio.clip == audioClip[7])
        {
            PlaySound(8);
        }

    }
    /// <summary>
    /// Performs the same step as NextClip, but is public so other code can advance the clip by
    /// hand.
    /// </summary>
    public void changesound()
    {
        if (audio.clip == audioClip[8])
        {
            PlaySound(0);
        }
        else if (audio.clip == audioClip[0])
        {
            PlaySound(1);
        }
        else if (audio.clip == audioClip[1])
        {
            PlaySound(2);
        }
        else if (audio.clip == audioClip[2])
        {
            PlaySound(3);
        }
        else if (audio.clip == audioClip[3])
        {
            PlaySound(4);
        }
        else if (audio.clip == audioClip[4])
        {
            PlaySound(5);
        }
        else if (audio.clip == audioClip[5])
        {
            PlaySound(6);
        }
        else if (audio.clip == audioClip[6])
        {
            PlaySound(7);
        }
        else if (audio.clip == audioClip[7])
        {
            PlaySound(8);
        }


        
    }
    void Start() {
        PlayRandomClip();
        // Invoked by name, so renaming NextClip silently stops the rotation. First call
        // comes at 90 s, then every 90 s.
        InvokeRepeating("NextClip", 90, 90);
    }
}
