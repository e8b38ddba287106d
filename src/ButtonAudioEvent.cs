/*
 * Plays the configured sound effect through AudioManager whenever the sibling Button is clicked,
 * listening only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAudioEvent : MonoBehaviour {
	private Button myButton;
	public AudioName ButtonAudioType; 
	
	void Awake () {
		myButton = GetComponent<Button>();
	}
	
	void OnEnable () {
		myButton.onClick.AddListener( OnButtonDown );
	}
	
	void OnDisable () {
		myButton.onClick.RemoveListener( OnButtonDown );
	}
	
	private void OnButtonDown() {
		AudioManager.PlaySFX(ButtonAudioType);
	}
}
