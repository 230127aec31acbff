/*
 * A single persistent click-sound player, using the same keep-the-first, destroy-later-copies
 * pattern as MusicManager. playSound reassigns the clip and plays it from the start, cutting off
 * any click that is still playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    private static SoundManager instance = null;
    public AudioClip soundToPlay;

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
	
	}

    void OnDestroy()
    {
        if(instance == this)
        {
            instance = null;
        }
    }


    public void playSound()
    {
        this.gameObject.GetComponent<AudioSource>().clip = this.soundToPlay;
        this.gameObject.GetComponent<AudioSource>().Play();
    }
}
