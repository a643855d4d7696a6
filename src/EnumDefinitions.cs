/*
 * Global event enums that group identifiers by area: Facebook, ranking, user profile and scores,
 * MoPub ads, rating, navigation, native UI utilities and parameters. Names such as SHOW_PANEL
 * repeat across enums without clashing, because each enum has its own scope.
 */
using UnityEngine;
using Boomlagoon.JSON;

	/// <summary>
	/// Values are implicit, so each ordinal follows declaration order; inserting a member shifts
	/// every later one.
	/// </summary>
	public enum FBEvent{
		INIT,
		LOGIN,
		LOGOUT,
		API,
		OG,
		APP_REQUEST,
		GET_ME,
		GET_GRANTED_PERMS,
		GET_FRIENDS,
		FRIENDS_LIST_READY,
		IS_LOGGED_IN,
		LOGGIN_ERROR,
		GET_FRIENDS_LIST_STATE,
		FRIENDS_LIST_STATE
	};

	public enum RankingEvent{
		
		SEND_BEST_SCORE,
		GET_GLOBAL_TOP_20,
		REFRESH_GLOBAL_TOP_20,
		GET_FRIENDS_TOP_20,
		REFRESH_FRIENDS_TOP_20,
		PARSE_RANKING_RESULT
	};

	public enum UserEvent{
		GET_USER_PROFILE,
		REFRESH_USER_PROFILE,
		GET_SCORE,
		REFRESH_SCORE,
		GET_BEST_SCORE,
		REFRESH_BEST_SCORE,
		GET_FBUID,
		REFRESH_FBUID,
		SHARE_MY_BEST_SCORE,
		SHARE_MY_SCORE,
		SHARE_BEAT_A_FRIEND,
		GET_LAST_BEAT_FRIEND,
		REFRESH_LAST_BEAT_FRIEND,
		NOTIFY_MY_BEAT_FRIEND,
		GET_FRIEND_TO_BEAT,
		FRIEND_TO_BEAT
	};
	
	public enum MoPubEvent{
		CREATE_BANNER,
		SHOW_BANNER,
		HIDE_BANNER,
		LOAD_INTERSTITIAL,
		SHOW_INTERSTITIAL,
		INTERSTITIAL_DISMISS,
		SHOW_PANEL,
		HIDE_PANEL
	};
	
	public enum RateEvent{
		INITIALIZE,
		SHOW_PROMPT,
		SHOW_RATE_VIEW
	}
	
	public enum NavigationEvent{
		CHANGE_VIEW,
		SET_BOTTOM_POPUP,
		DESTROY_BOTTOM_POPUP
	}
	
	/// <summary>
	/// Alert and confirm results come in as events here, next to the requests that show those
	/// views.
	/// </summary>
	public enum UtilsEvent{
		SHOW_PANEL,
		HIDE_PANEL,
		SHOW_ALERT_VIEW,
		SHOW_CONFIRM_VIEW,
		ALERT_VIEW_DID_DISMISS,
		CONFIRM_VIEW_DID_CONFIRM,
		CONFIRM_VIEW_DID_CANCEL,
		SHOW_SPINNER,
		HIDE_SPINNER
	}

	/// <summary>
	/// MUTE is the only parameter event.
	/// </summary>
	public enum ParametersEvent{
		MUTE
	}
