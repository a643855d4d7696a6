using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;

namespace Branono
{
	/// <summary>
	/// Base class for all storages. A storage can be a PlayerPrefs or a file on the device.
	/// </summary>
	public interface IStorage
	{
		/// <summary>
		/// Data is kept only for older callers; new code reads JsonData.
		/// </summary>
		string Name { get; set; }
		[System.Obsolete("Use string JsonData { get; } instead")]
		object Data { get; }
		JSONObject JsonData { get; }
		bool Load();
		bool Save(JSONObject jsonData);
		bool Save();
	}

	/// <summary>
	/// Interface of all MoPub plugins.
	/// </summary>
	public interface IMoPubManager
	{
		string BannerID { get; set; }

		string InterstitialID { get; set; }

		string CrossPromoID { get; set; }

		/// <summary>
		/// Receives load, failure and dismiss events.
		/// </summary>
		IMoPubDelegate MoPubDelegate { get; set; }

		void CreateBanner();

		void DestroyBanner();

		void ShowBanner();

		void HideBanner();

		void RequestInterstitialAd();

		void ShowInterstitialAd();

		void RequestCrossPromo();

		void ShowCrossPromo();

		void Initialize();
	}

	/// <summary>
	/// Receives the ad events of the MoPub plugins.
	/// </summary>
	public interface IMoPubDelegate
	{
		void OnInterstitialLoadedEvent();

		void OnInterstitialFailedEvent();

		void OnInterstitialDismissedEvent();

		void OnAdLoadedEvent();

		void OnAdFailedEvent();
	}

	/// <summary>
	/// Banner placement for Android.
	/// </summary>
	public enum AndroidBannerPositions
	{
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight
	};

	/// <summary>
	/// Descriptor for The positionning of banner on iOS plugin
	/// </summary>
	public enum IosBannerPositions
	{
		TopLeft = 0,
		TopCenter = 1,
		TopRight = 2,
		Centered = 3,
		BottomLeft = 4,
		BottomCenter = 5,
		BottomRight = 6
	};

	/// <summary>
	/// Descriptor for The banner type on iOS plugin
	/// </summary>
	public enum IosBannerTypes
	{
		Size320x50 = 0,
		Size300x250 = 1,
		Size728x90 = 2,
		Size160x600 = 3
	};

	/// <summary>
	/// An enum that defines the original assets sizes from which the code will calculate scaling factors.
	/// </summary>
	public enum AssetsDefinition
	{
		UNKNOWN		= 0x00,
		LD			= 0x01,
		HD			= 0x02,
		XHD			= 0x03	
	}

	/// <remarks>
	/// Abstraction over the Coroutine manager in classes that don't inherit from MonoBehaviour.
	/// </remarks>
	public interface ICoroutineDelegate
	{
		//! Coroutine delegate, entry point is a IEnumerator function
		IEnumerator CoroutineH( object o = null, HttpResponseType type = HttpResponseType.TEXT );
			//! Parameters accessor
		object CoroutineParameter { get; }
	}
}
