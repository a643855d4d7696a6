namespace Branono
{
	/// <summary>
	/// Where the game finds the library's services, once BranonoLibraryUnity.Init has created them.
	/// </summary>
	public class ServiceLocator
	{
		private static ServiceLocator instance;

		public static ServiceLocator Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ServiceLocator();
				}
				return instance;
			}
		}

		public LocalizationService Localization { get; set; }
		public IInsightsTracker Insights { get; set; }
		public INotificationService Notification { get; set; }
	}

	/// <summary>
	/// Starts the library: creates its services and hands them to the ServiceLocator.
	/// </summary>
	public static class BranonoLibraryUnity
	{
		public static void Init()
		{
			ServiceLocator.Instance.Localization = new LocalizationService();
			ServiceLocator.Instance.Insights = new InsightsTracker();
			ServiceLocator.Instance.Notification = new NotificationService();
		}
	}

	/// <summary>
	/// The game's key for the library's servers.
	/// </summary>
	public static class AppCenterService
	{
		public static string privateKey;
	}
}
