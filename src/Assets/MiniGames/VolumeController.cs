/*
 * Records the default microphone into a looping, muted AudioSource and each frame turns the latest
 * output samples into a loudness value that other scripts read.
 */
using UnityEngine;
 
[RequireComponent(typeof(AudioSource))]
public class VolumeController : MonoBehaviour {
	public float loudness;
	public float sensitivity = 100;

	void Start() {
		audio.clip = Microphone.Start(null, true, 10, 44100);
		audio.loop = true;
		audio.mute = true;
	}

	void Update() {
		if (!audio.isPlaying && Microphone.GetPosition(null) > 0) { // Play once the recording has started
			audio.Play();
		}
		loudness = GetAveragedVolume() * sensitivity;
	}

	void OnDestroy() {
		Microphone.End(null);
	}

	/// <summary>
	/// Mean absolute value of 256 samples; with sensitivity 100, a mean of 0.1 gives loudness 10.
	/// </summary>
	float GetAveragedVolume() { 
		float[] data = new float[256];
		float a = 0; 
		audio.GetOutputData(data,0);
		foreach(float s in data) {
			a += Mathf.Abs(s);
		}        
		return a/256;
	}
}
