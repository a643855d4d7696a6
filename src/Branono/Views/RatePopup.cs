/*
 * Rate-the-app prompt contract whose delegate receives the display, decline, rate and remind-later
 * outcomes. Texts and the app id are set before showing the prompt.
 */
using UnityEngine;
using Branono.Views;

namespace Branono.Views
{
	public interface IRatePopupDelegate
	{
		void DidDisplayAlert();
		void DidDeclineToRate();
		void DidOptToRate();
		void DidOptToRemindLater();
	}
	
	public interface IRatePopup
	{
		IRatePopupDelegate Delegate {get; set;}
		void SetAppId(string appId);
		void SetCustomAlertTitle(string title);
		void SetCustomAlertMessage(string message);
		void SetCustomAlertTexts(string title, string message, string cancelTitle, string rateTitle, string rateLaterTitle);
		
		/// <summary>
		/// The flag decides whether a remind-later button appears.
		/// </summary>
		void ForceShowPrompt(bool displayRateLaterButton);
		
		void SetDebug(bool debug);
		void RateApp();
		
		void CloseRateView();
		
		void UseInAppRateView(bool value);
		
		/// <summary>
		/// The same four outcomes as IRatePopupDelegate, declared on the popup itself.
		/// </summary>
		void DidDisplayAlert();
		void DidDeclineToRate();
		void DidOptToRate();
		void DidOptToRemindLater();
	}
}
