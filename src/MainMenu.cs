using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

#if (UNITY_WP_8_1 && !UNITY_EDITOR)
using GoogleAdsWP8;
#endif


#if UNITY_WSA
#endif

public class MainMenu : MonoBehaviour {

	public Text m_soundText;

	void Start () {
		GameBillingManagerExample.init();

		if (Game.Instance.Sound)
		{
			m_soundText.text = "Sound: ON";
			AudioListener.volume = 1.0f;
		}
		else
		{
			m_soundText.text = "Sound: OFF";
            AudioListener.volume = 0.0f;

		}
	}



	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

	}

	public void OnPlay()
	{
		Game.Instance.LoadLevel("SelectPart");
	}

	public void OnSound()
	{

		if (Game.Instance.Sound == false) 
		{
			m_soundText.text = "Sound: ON";
			Game.Instance.Sound = true;
			AudioListener.volume = 1.0f;
		}
		else
		{
			m_soundText.text = "Sound: OFF";
			Game.Instance.Sound = false;
			AudioListener.volume = 0.0f;
		}

	}

	public void OnMoreGames()
	{
		Application.OpenURL("market://search?q=fennorel");
	}

}
