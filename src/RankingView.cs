/*
 * Shows a top-20 ranking with global and friends tabs. Each tab click resets the scroll view and
 * scrollbar, swaps which tab gets the selected color, and dispatches a request. BuildRankingItem
 * and ResetRankingItem then fill or clear prebuilt children of Container named "RankingItem" plus
 * an index.
 */
using UnityEngine;

public class RankingView : Navigation.BasicView
{
	public static string ID = "RankingView";
	
	public UIScrollView ScrollView;
	public GameObject Container;
	public GameObject BtnGlobal;
	public GameObject BtnFriends;
	public UIScrollBar ScrollBar;
		
	public override void Initialize()
	{
		UIEventListener.Get(BtnGlobal).onClick += onClickGlobal;
		UIEventListener.Get(BtnFriends).onClick += onClickFriends;
		
		// "00c4ce" marks the selected tab and "9de0c1" the other, so the global tab starts out
		// selected.
		BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
		BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");
		
		BtnGlobal.transform.Find("Label").GetComponent<UILabel>().color = NavigationConfig.Instance.PopupColor;
		BtnFriends.transform.Find("Label").GetComponent<UILabel>().color = NavigationConfig.Instance.PopupColor;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnGlobal).onClick -= onClickGlobal;
		UIEventListener.Get(BtnFriends).onClick -= onClickFriends;
		Destroy(ScrollView);
		Destroy(Container);
		Destroy(BtnGlobal);
		Destroy(BtnFriends);
		Destroy(ScrollBar);		
	}
	#region CALLBACKS
	
    private void onClickGlobal(GameObject go)
    {
		// Scroll position and scrollbar go back to the start before the new list is requested.
		ScrollView.ResetPosition();
		ScrollBar.value = 0;
		BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
		BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");
		
		dispatcher.Dispatch(RankingEvent.GET_GLOBAL_TOP_20);
    }

    private void onClickFriends(GameObject go)
    {
		ScrollView.ResetPosition();
		ScrollBar.value = 0;
		BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
		BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");
		dispatcher.Dispatch(RankingEvent.GET_FRIENDS_TOP_20);
    }
	
	#endregion	
	#region API
	
	public void BuildRankingItem (RankingVO vo, int itemID)
	{
		// The child must exist: itemID 3 looks for "RankingItem3", and a missing child makes
		// FindChild return null so GetComponent throws.
		RankingItem item = Container.transform.FindChild("RankingItem"+itemID).GetComponent<RankingItem>();
		item.Show();
		item.Build(vo);
	}
	public void ResetRankingItem (int itemID)
	{
		RankingItem item = Container.transform.FindChild("RankingItem"+itemID).GetComponent<RankingItem>();
		// The item is cleared before it is hidden; BuildRankingItem does the reverse, showing it
		// before building.
		item.Reset();
		item.Hide();
	}
	#endregion
}
