/*
 * Level button that is locked past the current part's saved progress; pressing it stores the level
 * and loads the play scene through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelBtn : MonoBehaviour {

	public int m_iLevelId;
	public Text m_text;
	void Start () {
		
		m_text.text = "" + m_iLevelId;
		int progressPart = Game.Instance.GetPartProgress(Game.Instance.CurrentAct);
		// Level 1 stays open while progress is still 0.
		if(m_iLevelId> progressPart && m_iLevelId != 1)
		{
			GetComponent<Button>().interactable = false;

		}
	}

	public void OnSelectIt()
	{
		Game.Instance.CurrentLevel = m_iLevelId;
		Game.Instance.LoadLevel("MainPlayScene");
	}

	// Update is called once per frame
	void Update () {
		
	}
}
