/*
 * Starts the real game by hiding the navigation camera and loading build scene 1 additively. When
 * the build holds only one scene, it dispatches a view change to FakeGameView instead. EndGame
 * shows the camera again and dispatches END_GAME with the score.
 */
using UnityEngine;
using Navigation;

public class GameView : Navigation.BasicView
{
	public static string ID = "GameView";
	
	#region INTERNAL FUNCTIONS
	
	public override void Initialize()
	{
		if(Application.levelCount == 1)
		{
			//Se lanza si no esta metido la escena del engine.
			Debug.LogError("Engine scene is not added in Build settings.");
			Debug.Log("===> A False engine is used...");
			dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, FakeGameView.ID);
		}
		else
		{
			//Se lanza con el engine.
			Main.NAV_CAM.gameObject.SetActive(false);
			Application.LoadLevelAdditive(1);
		}
	}
	
	public override void Remove()
	{
	}
	
	public void EndGame(int score)
	{
		Debug.Log("==> End Game <== Score: "+score);
		Main.NAV_CAM.gameObject.SetActive(true);
		dispatcher.Dispatch(GameEvent.END_GAME, score);
	}	
	
	#endregion
}
