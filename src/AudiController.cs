using UnityEngine;

/// <summary>
/// Plays the sound effects once and loops one song at a time; M mutes and unmutes the music.
/// </summary>
public class AudiController : MonoBehaviour {

    public static AudiController instance;
    public AudioSource music;
    public AudioSource effects;
    public AudioClip blip;
    public AudioClip no;
    public AudioClip buyMinion;
    public AudioClip attack;
    public AudioClip hurtMinion;
    public AudioClip normalSong;
    public AudioClip battleSong;

	// Use this for initialization
	void Start () {
        instance = this;
        startNormalSong();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.M))
        {
            music.mute = !music.mute;
        }
	}

    public static void playBlip()
    {
        instance.effects.PlayOneShot(instance.blip);
    }

    public static void playNo()
    {
        instance.effects.PlayOneShot(instance.no);
    }

    public static void playBuyMinion()
    {
        instance.effects.PlayOneShot(instance.buyMinion);
    }

    public static void playAttack()
    {
        instance.effects.PlayOneShot(instance.attack);
    }

    public static void playHurtMinion()
    {
        instance.effects.PlayOneShot(instance.hurtMinion);
    }

    public static void startBattleSong()
    {
        instance.playSong(instance.battleSong);
    }

    public static void startNormalSong()
    {
        instance.playSong(instance.normalSong);
    }

    void playSong(AudioClip song)
    {
        music.clip = song;
        music.Play();
    }
}
