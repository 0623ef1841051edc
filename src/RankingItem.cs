/*
 * Fills a row's labels and avatar from a RankingVO, or blanks them with Reset; Show and Hide only
 * toggle the row's object.
 */
using UnityEngine;

/// <summary>
/// A row of RankingView, filled from a RankingVO.
/// </summary>
public class RankingItem : MonoBehaviour
{
	public UILabel RankLabel;
	public UILabel NameLabel;
	public UILabel ScoreLabel;
	public FacebookAvatarLoader Avatar;

	public void Build(RankingVO vo)
	{
		RankLabel.text = vo.Rank.ToString();
		NameLabel.text = vo.Name;
		ScoreLabel.text = vo.Score.ToString();
		Avatar.Load(vo.Fbuid, 100);
	}

	public void Reset()
	{
		RankLabel.text = "";
		NameLabel.text = "";
		ScoreLabel.text = "";
		Avatar.GetComponent<UITexture>().mainTexture = null;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
