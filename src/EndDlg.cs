/*
 * End-of-level dialog. Setting Success picks the win or loss text, and OnNext records the result
 * in Game before reloading the current scene. When the dialog is enabled, it shows an ad if one is
 * ready and no boost is purchased.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class EndDlg : MonoBehaviour
{

	public bool Success
	{
		set
		{
			m_bSuccess = value;
			Init (false);
			m_bShow = true;
		}
	}

	public bool m_bSuccess;
	public Button m_next;

	public Text m_adText;
	public Text m_successText;
	public Text m_fauledText;
	public BubbleManager mngr;
	public AdMobBannerInterstitial m_fullScreenBanner;
	public AdMobBanner m_downBanner;

	private bool m_bShow = false;
	private float m_fStartTime = 0.0f;
	private bool m_bOnNext = false;
	private int m_iWait = 5;

	void Start ()
	{
		Init (true);


	}

	void OnEnable()
	{
		if (GameDataExample.IsBoostPurchased == false && Advertisement.IsReady ()) {
		    Advertisement.Show ();
		}
	}
	
	void Init (bool bInit)
	{
		// After the first Success assignment m_bShow is true, so later assignments change
		// m_bSuccess but not the visible text.
		if (m_bShow == true) {
			return;
		}
		m_successText.gameObject.SetActive (m_bSuccess);
		m_fauledText.gameObject.SetActive (!m_bSuccess);
	}
	void Update ()
	{
	}

	public void OnNext ()
	{
		m_bOnNext = true;
		if (m_bSuccess) {
			Game.Instance.OnLevelWin (mngr);
		} else {
			Game.Instance.OnLevelLose (mngr);
		}


		// Reloads the current scene after the win or loss has been recorded, unless the part is done.
		if (Game.Instance.CurrentLevel <= 170) {
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	public void OnBuyFull ()
	{
		GameBillingManagerExample.purchase ("removead");
	}
}
