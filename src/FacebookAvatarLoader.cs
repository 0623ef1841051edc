using UnityEngine;
using Facebook;

/// <summary>
/// Puts a Facebook user's picture on the texture beside it.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class FacebookAvatarLoader : MonoBehaviour
{
	public void Load(string userId, int size)
	{
		GetComponent<UITexture>().mainTexture = FB.GetPicture(userId, size);
	}
}
