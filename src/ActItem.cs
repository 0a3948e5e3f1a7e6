/*
 * Shows a part's title and its saved progress out of 170; selecting it records the part and opens
 * level selection through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActItem : MonoBehaviour {

	public int m_iActId;
	public Text m_hader;
	public Text m_progress;

	void Start () {
		m_hader.text = "Part "+m_iActId;
		m_progress.text = Game.Instance.GetPartProgress(m_iActId) + " / 170";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnSelectIt()
	{
		Game.Instance.CurrentAct = m_iActId;
		Game.Instance.LoadLevel("SelectLevel");
	}

}
