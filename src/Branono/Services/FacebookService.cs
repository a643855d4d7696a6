/*
 * Declares a logout callback type and the adapter contract wrapping Facebook SDK calls: init,
 * login, logout, Graph API, feed, app requests and deep link. Each call takes its own data object,
 * and the session state is exposed as properties.
 */
using UnityEngine;
using Boomlagoon.JSON;
using Branono;
using Facebook;
using Branono.Services;

namespace Branono.Services
{
	public delegate void LogoutDelegate();

	public interface IFacebookAdapter
	{
		void Init(FacebookInitData data);
		void Login(FacebookLoginData data);
		void Logout(FacebookLogoutData data);
		void Api(FacebookApiData data);
		void Feed(FacebookFeedData data);
		void AppRequest(FacebookAppRequestData data);
		void GetDeepLink(FacebookDelegate callback);
		string UserId {get; set;}
		string AccessToken {get; set;}
		bool IsLoggedIn {get; set;}
		bool IsInitialized {get; set;}
		string Name { get; set; }
		object ComponentGameObject { get; set; }
	}
}
