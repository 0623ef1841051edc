/*
 * Wraps Facebook SDK calls behind one interface, each operation taking its own data object, with
 * session state such as user id, token and login flags kept as settable properties.
 */
using Facebook;

namespace Branono.Services {
	public delegate void LogoutDelegate();

	public interface IFacebookAdapter {
		void Init (FacebookInitData data);
		
		void Login (FacebookLoginData data);
		void Logout (FacebookLogoutData data);
		
		void Api (FacebookApiData data);
		void Feed (FacebookFeedData data);
		void AppRequest (FacebookAppRequestData data);
		void GetDeepLink (FacebookDelegate callback);

		string UserId { get; set; }
		string AccessToken { get; set; }
		bool IsLoggedIn { get; set; }
		bool IsInitialized { get; set; }
		string Name { get; set; }
		
		object ComponentGameObject { get; set; }
	}
}
