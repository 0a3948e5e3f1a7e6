/*
 * Creates 170 level buttons numbered 1 to 170 under the content, and goes back to part selection
 * on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelList : MonoBehaviour {

	public SelectLevelBtn m_btnPref;
	public RectTransform m_content;
	void Start () {
		
		for(int i =0;i<170;i++)
		{
			SelectLevelBtn btn = Instantiate(m_btnPref) as SelectLevelBtn ;
			btn.m_iLevelId = i+1; 
			btn.transform.SetParent(m_content, false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Game.Instance.LoadLevel("SelectPart");
		}
		
	}
}
