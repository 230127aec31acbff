/*
 * Keeps one music player alive across scene loads. The first instance marks itself
 * DontDestroyOnLoad, and any later copy destroys itself in Awake. Update restarts playback
 * whenever the source stops, and changeMusic steps to the next clip, wrapping at the end. Other
 * scripts find it by the object name MusicManager to change its volume.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    private static MusicManager instance = null;
    public AudioClip[] songs;
    public int currentSong;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        if (!this.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            
            // Keeps an index set in the inspector within range: for example, 4 with three songs
            // gives 1. An empty songs array makes this line throw. Update never advances the
            // index, so a finished song starts again.
            currentSong %= songs.Length;
            this.gameObject.GetComponent<AudioSource>().clip = songs[currentSong];
            this.gameObject.GetComponent<AudioSource>().Play();

        }
	}

    void OnDestroy()
    {
        if(instance == this)
        {
            instance = null;
        }
    }

    public void pauseMusic()
    {
        this.gameObject.GetComponent<AudioSource>().enabled = false;
    }

    public void resumeMusic()
    {
        this.gameObject.GetComponent<AudioSource>().enabled = true;
    }

    public void changeMusic()
    {
        this.gameObject.GetComponent<AudioSource>().Stop();

        if (currentSong < this.songs.Length - 1)
        {
            currentSong++;
        }
        else
        {
            currentSong = 0;
        }


        this.gameObject.GetComponent<AudioSource>().clip = songs[currentSong];
        this.gameObject.GetComponent<AudioSource>().Play();

    }
}
