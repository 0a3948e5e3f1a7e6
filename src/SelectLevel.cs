using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {

	/// <summary>
	/// Unity creates components itself, so setup belongs in Start.
	/// </summary>
	public SelectLevel()
	{
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Back()
	{
		Game.Instance.LoadLevel("SelectPart");
	}
}
