using UnityEngine;

namespace Navigation
{
	/// <summary>
	/// Base of every menu screen. Main hands each view its dispatcher before Initialize.
	/// </summary>
	public abstract class BasicView : MonoBehaviour
	{
		public Dispatcher dispatcher;

		public abstract void Initialize();
		public abstract void Remove();

		protected void ChangeView(string id)
		{
			dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, id);
		}
	}
}
