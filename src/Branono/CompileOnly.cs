// Types that only the signatures of service interfaces name; nothing calls those interfaces.
namespace Branono
{
	public class InAppPurchaseProduct { }
	public class InAppPurchaseTransaction { }
	public class InAppPurchaseTransactionsContainer { }
}

namespace Branono.Services
{
	public class FacebookInitData { }
	public class FacebookLoginData { }
	public class FacebookLogoutData { }
	public class FacebookApiData { }
	public class FacebookFeedData { }
	public class FacebookAppRequestData { }
}
