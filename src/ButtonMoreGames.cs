/*
 * Opens the store developer page returned by urlPath through Application.OpenURL when ButtonClick
 * is called.
 */
using UnityEngine;

public class ButtonMoreGames : MonoBehaviour {
	const string androidURLpath = "https://play.google.com/store/apps/developer?id=ExampleStudio";
	const string iosURLpath = "https://itunes.apple.com/us/developer/example-studio/id0000000000";

	string urlPath{ get { return androidURLpath; } }

	public void ButtonClick(){
		Application.OpenURL (urlPath);
	}
}
