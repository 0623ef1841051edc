/*
 * Defines the cloud backend contract: target environments, URL pieces, error codes, and a service
 * that queues requests and also receives HTTP results as an IHttpServiceDelegate.
 */
using System.Collections.Generic;
using System.Collections;
using _MiniJSON = MiniJSON;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public enum CloudArch
	{
		DEV,
		PREPROD,
		PROD
	}
	
	/// <summary>
	/// String pieces for cloud URLs, request types, environment subdomains and a storage file name.
	/// </summary>
	public static class CloudConsts
	{
		public const string RequestProtocol = "https://";
		public const string RequestHost = "backend.example";
		public const string RequestStorageFileName = "cloudcalls";
		public const string RequestTypeAuth = "auth";
		public const string RequestTypePush = "push";
		public const string RequestTypePull = "pull";
		public const string RequestCloudPath = "cloud";
		
		public const string ArchDevSubdomain = "dev";
		public const string ArchPreprodSubdomain = "game-pp";
		public const string ArchProdSubdomain = "game";
	}
	
	/// <summary>
	/// Values match the HTTP status codes of the same meaning, for example 401 Unauthorized as
	/// NEED_REAUTH and 429 Too Many Requests.
	/// </summary>
	public enum CloudErrorCodes
	{
		MISSING_URL_PARAMETER  = 400,
		NEED_REAUTH = 401,
		INVALID_CREDENTIALS = 403,
		UNAVAILABLE_SERVICE_METHOD = 405,
		TOO_MANY_REQUESTS = 429,
	}

   	public interface ICloudService : IHttpServiceDelegate
	{
		// Properties
		string Token { get; set; }
		string Device { get; set; }
		string SocialID { get; set; }
		string PublicKey { get; set; }
		string PrivateKey { get; set; }
		object ComponentGameObject { get; set; }
		ICloudUserData UserData { get; set; }
		CloudArch Arch { get; set; }
		string AppPath { get; set; }

		// URLs
		string RequestBaseUrl { get; }
		
		void ProcessQueue ();
		
		// Queuing
		void AddRequestBack (ICloudRequest request, bool process);
		void AddRequestFront (ICloudRequest request, bool process);
		ICloudRequest GetFrontRequest ();
		
		// Processing
		void ProcessResponse(ICloudResponse response);
		/// <summary>
		/// Builds an ICloudResponse, which holds a JSON body and a request, from the raw response
		/// string.
		/// </summary>
		ICloudResponse MatchAndCreateResponse(string responseString);
		
		// Services
		IEnumerator ProcessLoop ();
	}
}
