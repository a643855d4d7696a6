/*
 * Declares the contracts of a queued cloud request service: environment choice, URL and
 * request-type constants, error codes, a response callback, and interfaces for requests,
 * responses, the service and stored user data. A request extends IHttpRequest with an Id, a method
 * name and a callback. The service queues requests at the front or back and processes the queue.
 * It turns raw response strings back into responses tied to their requests.
 */
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Branono.Services;
using System;

namespace Branono
{
	namespace Services
	{
		public enum CloudArch
		{
			DEV,
			PREPROD,
			PROD
		};
		public static class CloudConsts
		{
			public const string RequestProtocol = "https://";
			public const string RequestHost = "cloudservice.example";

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
		/// Values equal standard HTTP status codes: 400 Bad Request, 401 Unauthorized, 403
		/// Forbidden, 405 Method Not Allowed, 429 Too Many Requests.
		/// </summary>
		public enum CloudErrorCodes
		{
			MISSING_URL_PARAMETER = 400,
			NEED_REAUTH = 401,
			INVALID_CREDENTIALS = 403,
			UNAVAILABLE_SERVICE_METHOD = 405,
			TOO_MANY_REQUESTS = 429
		}

		public delegate bool CloudRequestCallback(JSONObject response);

		/*
		 * ICloudRequest and ICloudResponse are the basic interface for the cloud querries
		 */
		public interface ICloudRequest : IHttpRequest
		{
			string Id {get;}
			string MethodName {get; set;}
			CloudRequestCallback Callback {get; set;}
		}

		public interface ICloudResponse
		{
			JSONObject Response { get; set; }
			ICloudRequest Request { get; set; }
		}

		/// <summary>
		/// Extends IHttpServiceDelegate, so the service itself receives the OnSuccessH and OnErrorH
		/// results of the requests it sends.
		/// </summary>
		public interface ICloudService : IHttpServiceDelegate 
		{
			string Token { get; set; }
			string Device { get; set; }
			string SocialID { get; set; }
			string PublicKey { get; set; }
			string PrivateKey { get; set; }
			object ComponentGameObject { get; set; }
			ICloudUserData UserData { get; set; }
			
			CloudArch Arch { get; set; }
			string AppPath { get; set; }
			string RequestBaseUrl {get;}

			void ProcessQueue();
			void AddRequestBack(ICloudRequest request, bool process);
			void AddRequestFront(ICloudRequest request, bool process);
			ICloudRequest GetFrontRequest();
			void ProcessResponse(ICloudResponse response);
			/// <summary>
			/// Builds an ICloudResponse from a raw string and pairs it with the request it answers.
			/// </summary>
			ICloudResponse MatchAndCreateResponse(string responseString);
			IEnumerator ProcessLoop();
		}

		public interface ICloudUserData
		{
			int Version { get; set; }
			int UniqueID { get; set; }
			long TimeStamp { get; }
			/// <summary>
			/// Storage holding the user data, alongside a version, a unique id and a read-only
			/// timestamp.
			/// </summary>
			IStorage UserData { get; set; }

			bool Load();
			bool Save();
		}
	}
}
