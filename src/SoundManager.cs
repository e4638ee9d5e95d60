/*
 * Sound player that keeps its object across scene loads and plays button, blast and eat clips as
 * one-shots through a single AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource btnSoundSource;

	public AudioClip btnSoundClip;
	public AudioClip btnSoundClip2;
	public AudioClip blastSoundClip1;
	public AudioClip blastSoundClip2;
    public AudioClip eatClip;


    // Use this for initialization
    void Start () {
	
		DontDestroyOnLoad (this.gameObject);
	}


	public void btnClickSound(){
		// PlayOneShot lets clips overlap instead of cutting off one already playing, and 1 is full
		// volume scale.
		btnSoundSource.PlayOneShot(btnSoundClip,1);
	}
	public void btnGOSound(){
		btnSoundSource.PlayOneShot(btnSoundClip2,1);
	}
	public void blastSound1(){
		btnSoundSource.PlayOneShot(blastSoundClip1,1);
	}
	public void blastSound2(){
		btnSoundSource.PlayOneShot(blastSoundClip2,1);
	}

    public void Eat()
    {
        btnSoundSource.PlayOneShot(eatClip, 1);
    }

}
