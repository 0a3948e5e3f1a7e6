using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine(LoadLevel());
	}
	
	IEnumerator LoadLevel()
	{
		// Waits one frame so the Loading scene draws before the blocking load.
		yield return null;
		Application.LoadLevel(Game.Instance.RequestedLevel);

	}


	// Update is called once per frame
	void Update () {
	
	}
}
