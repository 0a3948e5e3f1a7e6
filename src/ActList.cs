/*
 * Builds a horizontal row of part items numbered from 1, and returns to the start scene on Escape.
 */
using UnityEngine;

public class ActList : MonoBehaviour {

	public ActItem m_itemPref;
	public RectTransform m_content;
	public int m_iActsCount = 10;

	void Start () {

		for(int i =0;i<m_iActsCount;i++)
		{
			ActItem act = Instantiate(m_itemPref) as ActItem ;
			act.m_iActId = i+1; 
			act.transform.SetParent(m_content, false);
			RectTransform rCur = act.transform as RectTransform;
			act.transform.localPosition = new Vector3(rCur.sizeDelta.x* i,0.0f,0.0f);

			// The content widens to cover every item placed so far: with items 200 wide, the third
			// item sits at x=400 and the content becomes 600 wide.
			m_content.sizeDelta = new Vector2((i+1)*rCur.sizeDelta.x, m_content.sizeDelta.y);
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Game.Instance.LoadLevel("Start");
		}
	
	}
}
