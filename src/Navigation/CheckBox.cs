using UnityEngine;

namespace Navigation
{
	/// <summary>
	/// A tap toggles State, then sends functionName to eventReceiver, as wired in the scene.
	/// </summary>
	public class CheckBox : MonoBehaviour
	{
		public bool State;
		public MonoBehaviour eventReceiver;
		public string functionName;

		void OnClick()
		{
			State = !State;
			eventReceiver.SendMessage(functionName);
		}
	}
}
