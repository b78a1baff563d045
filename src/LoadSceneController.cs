/*
 * Entry scene that logs startup and immediately loads Title, without calling the base Start.
 */
using UnityEngine;

[System.Serializable]
public class LoadSceneController : AbstractSceneController {
	public override void Start() {
		Debug.Log("Application Loaded");
		Application.LoadLevel("Title");
	}
}
