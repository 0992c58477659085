/*
 * Drives the map5 scene's menus. Update opens and closes an Escape menu while TurnManager reports
 * no result, and shows the win or lose story panel once it does. The button handlers reset the
 * shared static game state through SetToDefault before loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneMap5Manager: MonoBehaviour
{
	public static bool EscPressed = false;
	
	/// <summary>
	/// Tracks whether the Escape menu is open: 0 means closed and 1 means open. Each Escape press
	/// flips it.
	/// </summary>
	int count = 0;
	public GameObject EscMenuSceneMap1UnPass;
	public GameObject StartStory;
	public  GameObject EndStoryWin;
	public GameObject EndStoryLose;

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && count == 0 && !TurnManager.lose && !TurnManager.win)
		{
			EscMenuSceneMap1UnPass.SetActive(true);
			count = 1;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && count == 1 && !TurnManager.lose && !TurnManager.win)
		{
			EscMenuSceneMap1UnPass.SetActive(false);
			count = 0;
		}
		
		// Both checks run every frame, so a panel stays forced on for as long as its flag is set.
		if(TurnManager.win)
		{
			EndStoryWin.SetActive(true);
		}
		
		if(TurnManager.lose)
		{
			EndStoryLose.SetActive(true);
		}
		
	}

	public void StartStoryBT()
	{
		StartStory.gameObject.SetActive(false);
	}
	public void NextMap()
	{
		// Static fields keep their values across scene loads, so the turn and stone state is
		// cleared before the next map loads.
		SetToDefault();
		SceneManager.LoadScene("map6");
	}
	public void ReStartBT()
	{
		SetToDefault();
		SceneManager.LoadScene("map5");
	}
	
	public void BackToSelectMenuBT()
	{
		SetToDefault();
		// The string must match BackToSelectMenuFN exactly, or nothing runs; the scene loads after
		// 0.1 seconds.
		Invoke("BackToSelectMenuFN", 0.1f);
	}
	
	void BackToSelectMenuFN()
	{
		SceneManager.LoadScene("SelectMap");
		SetToDefault();
	}
	
	/// <summary>
	/// Hands the turn back to player one and returns every Map5 stone to route start with moves
	/// allowed.
	/// </summary>
	public void SetToDefault()
	{
		DiceScriptMap5.CanRoll = true;
		TurnManager.win = false;
		TurnManager.P1 = true;
		TurnManager.P2 = false;
		TurnManager.P3 = false;
		TurnManager.P4 = false;
		Stone1Map5.routePosition = 0;
		Stone2Map5.routePosition = 0;
		Stone3Map5.routePosition = 0;
		Stone4Map5.routePosition = 0;
		Stone1Map5.EntryCheck = true;
		Stone2Map5.EntryCheck = true;
		Stone3Map5.EntryCheck = true;
		Stone4Map5.EntryCheck = true;
		Stone1Map5.GameOver = false;
		Stone2Map5.GameOver = false;
		Stone3Map5.GameOver = false;
		Stone4Map5.GameOver = false;
		
		TurnManager.lose = false;
		TurnManager.lose = false;		
		TurnManager.lose = false;
		
	}
}
