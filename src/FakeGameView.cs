/*
 * Stands in for the game when no engine scene is built. Each click on the add button raises a
 * local score and redraws the label. The end button dispatches END_GAME carrying that score.
 */
using UnityEngine;
using Navigation;

public class FakeGameView : Navigation.BasicView
{
	public static string ID = "FakeGameView";
	
	public GameObject BtnAdd;
	public GameObject BtnEnd;
	public UILabel Label;
	
	private int score;
	
	public override void Initialize()
	{
		UIEventListener.Get(BtnAdd).onClick += onAdd;
		UIEventListener.Get(BtnEnd).onClick += onEnd;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnAdd).onClick -= onAdd;
		UIEventListener.Get(BtnEnd).onClick -= onEnd;
		Destroy(BtnAdd);
		Destroy(BtnEnd);
		Destroy(Label);
	}
	#region CALLBACKS
	
	private void onAdd(GameObject go)
	{
	 	score ++;
		Label.text = "Score: "+score;
	}
	
	private void onEnd(GameObject go)
	{
		dispatcher.Dispatch(GameEvent.END_GAME, score);
	}
	
	#endregion
}
