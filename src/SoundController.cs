/*
 * Central sound player reached through Static, which stays unset until Start runs. Each method
 * plays only while PlayerPrefs soundKey is 0, which is also what a missing key reads as.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip clickSound;
	public AudioClip  BottleShoot;
	public AudioClip SpclBottleShoot;
	public AudioClip GunShoot;
	public static SoundController Static;
	public AudioSource[] audioSources;
	public GameObject BgSoundsObj;

	void Start () 
	{
		Static = this;
	}
	

	void Update () 
	{
		
	}

	public void Playbottleshoot(){
		if(PlayerPrefs.GetInt("soundKey")==0){
			switchAudioSources(BottleShoot);
		}
	}

	public void PlayClickSound(){
		if (PlayerPrefs.GetInt ("soundKey") == 0) {
				    GetComponent<AudioSource>().PlayOneShot(clickSound);
				}
	}

	public void playSpclbottleShoot(){
		if (PlayerPrefs.GetInt ("soundKey") == 0) {
		GetComponent<AudioSource>().PlayOneShot(SpclBottleShoot);
				}
	}

	public void playgunshot(){
		if (PlayerPrefs.GetInt ("soundKey") == 0) {
		GetComponent<AudioSource>().PlayOneShot(GunShoot);
				}
	}

	private void switchAudioSources(AudioClip clip){
		// A bottle hit goes to the second source while the first is still playing, so two hits can
		// overlap; the array needs at least two sources.
		if(audioSources[0].isPlaying){
			audioSources[1].PlayOneShot(clip);
		}else{
			audioSources[0].PlayOneShot(clip);
		}
	}
}
