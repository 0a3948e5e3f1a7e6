/*
 * Lazily created singleton that holds the current part and level, keeps progress and sound in
 * PlayerPrefs, and sends scene changes through the Loading scene, which reads RequestedLevel.
 */
using UnityEngine;

public class Game
{
	private int m_iCurrentAct = 1;
	private int m_iCurrentLevel = 1;
	private string m_strRequestedLevel = string.Empty;
	private static Game m_game = null;

	public static Game Instance
	{
		get
		{
			if (m_game == null) {
				m_game = new Game ();
			}
			return m_game;
		}
	}

	public string RequestedLevel {
	    get
	    {
			return m_strRequestedLevel;
	    }
	}

	public int CurrentAct
	{
		get
		{
			return m_iCurrentAct;
		}

		set
		{
			m_iCurrentAct = value;
			 
		}
	}

	public int CurrentLevel
	{
		get
		{
			return m_iCurrentLevel;
		}

		set
		{
			m_iCurrentLevel = value;
		}
	}

	public bool Sound
	{
		get
		{
			return !(PlayerPrefs.GetInt("sound")== 0);
		}
		set
		{
			PlayerPrefs.SetInt("sound", value?1:0);
			PlayerPrefs.Save();
		}
	}

	public int	GetPartProgress(int iPartId)
	{
		return PlayerPrefs.GetInt("part_" + iPartId, 0);
	}

	public int	GetLevelId()
	{
	   // Each part spans 170 levels, so part 2, level 5 gives 2*170+5 = 345.
	   return CurrentAct*170+CurrentLevel;
	}

	public void OnLevelWin(BubbleManager mngr)
	{
		CurrentLevel++;
		// "part_N" holds the highest level reached in part N; winning level 4 moves to 5 and saves
		// 5 if the stored value was lower.
		if (GetPartProgress(CurrentAct)<CurrentLevel)
		{
			PlayerPrefs.SetInt("part_" + CurrentAct, CurrentLevel);
			PlayerPrefs.Save();
		}
		if(CurrentLevel > 170)
		{
			Instance.LoadLevel("SelectPart");
		}
	}

	public void OnLevelLose(BubbleManager mngr)
	{


		} 


	public void LoadLevel(string strName)
    {

        m_strRequestedLevel = strName;
		Application.LoadLevel("Loading");

    }

}
