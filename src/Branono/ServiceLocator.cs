namespace Branono
{
	/// <summary>
	/// Lazily created singleton holding the services the views call.
	/// </summary>
	public class ServiceLocator
	{
		private static ServiceLocator instance;

		public Localization Localization = new Localization();
		public IInsightsTracker Insights = new Insights();

		public static ServiceLocator Instance {
			get {
				if (instance == null) {
					instance = new ServiceLocator();
				}
				return instance;
			}
		}
	}
}
