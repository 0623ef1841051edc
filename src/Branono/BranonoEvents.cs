using System;
using System.Collections.Generic;
using UnityEngine;

using Branono;

/// <summary>
/// Rankings keyed by string. The Need*Reloaded flags mark which list to fetch again.
/// </summary>
public interface IRanking
{
	Dictionary<string, RankingVO> GlobalRanking { get; set; }
	Dictionary<string, RankingVO> FriendsRanking { get; set; }
	bool NeedGlobalReloaded { get; set; }
	bool NeedFriendsReloaded { get; set; }
}

/// <summary>
/// Player profile: Facebook id, granted permissions, scores and friend data held as Boomlagoon
/// JSON.
/// </summary>
public interface IUser
{
	string Fbuid { get; set; }
	bool GrantUserFriend { get; set; }
	bool GrantPublicProfile{ get; set; }
	bool GrantPublishActions { get; set; }
	bool AlreadyAskedPerms { get; set; }
	int BestScore { get; set; }
	bool ExistInParse{ get; set; }
	int InterParts{ get; set; }
    int NotationCount{ get; set; }
    bool AlreadyRate{ get; set; }
	Boomlagoon.JSON.JSONObject GetBeatFriend ();
	Boomlagoon.JSON.JSONObject Me { get; set; }
	Boomlagoon.JSON.JSONArray Friends { get; set; }
    int LastScore { get; set; }
    Boomlagoon.JSON.JSONObject GetFriendToBeat();
    void SetFriendScore(string uid, string score);
	Boomlagoon.JSON.JSONObject LastBeatFriend { get; set; }
}

namespace Branono {
	/// <summary>
	/// Banner, interstitial and cross-promo calls. Load and failure results come back through
	/// MoPubDelegate.
	/// </summary>
	public interface IMoPubManager
	{
		// Properties
		string BannerID { get; set; }
		string InterstitialID { get; set; }
		string CrossPromoID { get; set; }
		IMoPubDelegate MoPubDelegate { get; set; }

		// Android & iOS
		void CreateBanner();
		void DestroyBanner();
		void ShowBanner();
		void HideBanner();
		
		// Interstitial
		void RequestInterstitialAd();
		void ShowInterstitialAd();
		
		//Cross promo
		void RequestCrossPromo();
		void ShowCrossPromo();

		void Initialize();
	}

	/// <summary>
	/// Ad callbacks. Only interstitials report a dismiss.
	/// </summary>
	public interface IMoPubDelegate
	{
		void OnInterstitialLoadedEvent();
		void OnInterstitialFailedEvent();
		void OnInterstitialDismissedEvent();
		void OnAdLoadedEvent();
		void OnAdFailedEvent();
	}
}

// Core

public enum HttpResponseType {
	/// <summary>
	/// Tells the HTTP layer whether to read a response as text or as an image.
	/// </summary>
	TEXT, IMAGE
}

/**
 * CloudServices
 */
public enum CrossSellingRequestEvent {
	/// <summary>
	/// Requests sent to cross-selling. Results arrive as CrossSellingResponseEvent values.
	/// </summary>
	INITIALIZE, RETRIEVE_DATAS, DOWNLOAD_IMAGE, SHOW, CLICK, CLOSE
}

public enum CrossSellingResponseEvent {
	DATAS_RETRIEVED, DISPLAYED, CLOSED
}

public enum MoPubEvent {
	CREATE_BANNER, SHOW_BANNER, HIDE_BANNER, LOAD_INTERSTITIAL, SHOW_INTERSTITIAL, INTERSTITIAL_DISMISS, SHOW_PANEL, HIDE_PANEL
}

public enum FBEvent {
	/// <summary>
	/// Facebook request events and their answers, such as GET_FRIENDS and FRIENDS_LIST_READY.
	/// </summary>
	INIT, LOGIN, LOGOUT, API, OG, APP_REQUEST, GET_ME, GET_GRANTED_PERMS, GET_FRIENDS, FRIENDS_LIST_READY, IS_LOGGED_IN, LOGGIN_ERROR, GET_FRIENDS_LIST_STATE, FRIENDS_LIST_STATE
}

public enum NavigationEvent {
	CHANGE_VIEW, SET_BOTTOM_POPUP, DESTROY_BOTTOM_POPUP
}

public enum GameEvent {
	END_GAME
}

public enum ParametersEvent {
	MUTE
}

public enum RankingEvent {
	/// <summary>
	/// Rankings are fetched as a top 20, global or among friends. REFRESH variants stand beside GET
	/// ones.
	/// </summary>
	SEND_BEST_SCORE, GET_GLOBAL_TOP_20, REFRESH_GLOBAL_TOP_20, GET_FRIENDS_TOP_20, REFRESH_FRIENDS_TOP_20, PARSE_RANKING_RESULT
}

public enum RateEvent {
	INITIALIZE, SHOW_PROMPT, SHOW_RATE_VIEW
}

public enum UserEvent {
	/// <summary>
	/// Most items come as GET/REFRESH pairs for the same value.
	/// </summary>
	GET_USER_PROFILE, REFRESH_USER_PROFILE, GET_SCORE, REFRESH_SCORE, GET_BEST_SCORE, REFRESH_BEST_SCORE, GET_FBUID, REFRESH_FBUID,
	SHARE_MY_BEST_SCORE, SHARE_MY_SCORE, SHARE_BEAT_A_FRIEND, GET_LAST_BEAT_FRIEND, REFRESH_LAST_BEAT_FRIEND, NOTIFY_MY_BEAT_FRIEND,
	GET_FRIEND_TO_BEAT, FRIEND_TO_BEAT
}

public enum UtilsEvent {
	SHOW_PANEL, HIDE_PANEL, SHOW_ALERT_VIEW, SHOW_CONFIRM_VIEW, ALERT_VIEW_DID_DISMISS, CONFIRM_VIEW_DID_CONFIRM, CONFIRM_VIEW_DID_CANCEL, SHOW_SPINNER, HIDE_SPINNER
}

public enum ViewEvent {
	INAPP_POPUP_PRODUCT_ROW_PRESS_BUY_BUTTON, INAPP_POPUP_PRESS_CLOSE_BUTTON
}

/// <summary>
/// The same success and error callbacks as IHttpServiceDelegate, without a Name.
/// </summary>
public interface IHttpServiceDelegateComponent {
	void OnSuccessH (object result);
	void OnErrorH (string error);
}
	
namespace Branono {
	public interface IHttpService {
		/// <summary>
		/// serviceDelegate may be omitted; it defaults to null.
		/// </summary>
		void Send (IHttpRequest request, IHttpServiceDelegate serviceDelegate = null);
		GameObject Go { get; set; }
	}

	/// <summary>
	/// Parameters and Variables are separate maps, each with its own Add method.
	/// </summary>
	public interface IHttpRequest {
		string Url { get; set; }
		HttpResponseType Type { get; set; }
		string XPublic { get; set; }
		string Authorization { get; set; }
		string Method { get; set; }
		string Accept { get; set; }
		string ContentType { get; set; }
		string Language { get; set; }
		
		Dictionary<string, string> Parameters { get; set; }
		void AddParameter(string key, string value);
		
		Dictionary<string, string> Variables { get; set; }
		void AddVariable (string key, string value);
		
		string Body { get; set; }
	}
	
	public interface IHttpServiceDelegate {
		void OnSuccessH (object result);
		void OnErrorH (string error);
		string Name { get; set; }
	}

	public interface ICoroutineDelegate {
		/// <summary>
		/// The response is read as text unless another type is passed.
		/// </summary>
		System.Collections.IEnumerator CoroutineH (object o = null, HttpResponseType type = HttpResponseType.TEXT);
		object CoroutineParameter { get; }
	}
	
	/**
 * InAppPurchaseService
 */
	public interface IInAppPurchaseService
	{
		// Not intended to be used by client (except static references for use with observer)
		List<InAppPurchaseProduct> ProductsList { get; }
		Dictionary<string, InAppPurchaseProduct> ProductsDict { get; }
		float AppleRate { get; }	// Used for currency conversion on IOS
		float EuroRate { get; }	// Used for currency conversion IN PICO UNITS ON ANDROID ONLY !

		// Actions and queries
		IInAppPurchaseGetProductsDelegate GetProductsDelegate { get; set; }
		IInAppPurchaseBuyProductDelegate BuyProductDelegate { get; set; }
		IInAppPurchaseConsumeProductDelegate ConsumeProductDelegate { get; set; }
		
		InAppPurchaseTransactionsContainer PendingTransactions { get; } // pending validation transactions
		
		// Public init tools
		bool IsSetupDone { get; } // Must be called before anything else, otherwise no action will be performed
		void Setup (string[] productIdentifiers); // Known items

		// Initialization, must happen after setup has been done, and before any user action
		bool IsInitializationDone { get; } // Get products info from the store and check what's been bought
		void Initialize();
		
		// Pending purchase validation management
		void LoadPendingTransactions();
		void SavePendingTransactions();
		void ValidatePendingTransactions();
		
		// To get informations about the market:
		void GetProductsInformations();
		
		// - Buy and restore:
		void Purchase (string productId);
		/// <summary>
		/// A product can be bought by identifier or by product object.
		/// </summary>
		void Purchase (InAppPurchaseProduct product) ;
		void Restore ();
		
		// - Consume
		// BE CAREFUL: Non-consumables can NOT be consumed, please make a check
		// on Product::ProductType before using consume
		void Consume(InAppPurchaseTransaction transaction);

		//////////////
		//PRIVATE STUFF
		//////////////

		// Get a product from its identifier
		InAppPurchaseProduct getProduct (string productIdentifier);
		
		// Confirm a received receipt was validated by Parse successfully
		void ValidatePurchase (string transactionId);
		void ClosePendingTransaction (string transactionId);
		void PurchaseDone ();
		
	}
}

namespace Branono {

	/// <summary>
	/// Each name carries the banner size as width x height.
	/// </summary>
	public enum IosBannerTypes {
		Size320x50,
		Size300x250,
		Size728x90,
		Size160x600
	}
	
	public enum IosBannerPositions {
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
	
	/// <summary>
	/// Same members in the same order as IosBannerPositions, so ordinals match.
	/// </summary>
	public enum AndroidBannerPositions {
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public enum AssetsDefinition {
		/// <summary>
		/// UNKNOWN is first, so a default value is UNKNOWN.
		/// </summary>
		UNKNOWN,
		LD,
		HD,
		XHD
	}

}
