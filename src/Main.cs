/*
 * On Awake, publishes the navigation camera statically and colours it from the navigation config.
 * It then initialises the service library, loads translations for the device locale, and finally
 * builds the main context.
 */
using UnityEngine;
using Navigation;
using strange.extensions.context.impl;

public class Main : ContextView
{
	public static string Language;
	public Camera NavigationCamera;
	public static Camera NAV_CAM;

	private void Awake()
	{
        // NAV_CAM is set only in Awake, so any read before that sees null.
        NAV_CAM = NavigationCamera;
        NavigationCamera.backgroundColor = NavigationConfig.Instance.CameraColor;

		Branono.AppCenterService.privateKey = "YOUR_PRIVATE_KEY";
		Branono.BranonoLibraryUnity.Init();

		SetLanguage(Branono.LocalizationService.GetLocale());
    
		context = new MainContext(this);
    }

	private void SetLanguage(string language)
	{
		string languageDirectory = "Localizations";
		Branono.LocalizationService localizationService = Branono.ServiceLocator.Instance.Localization;
		// Builds the path from the locale; for example, "fr" loads Localizations/fr.mo.
		localizationService.Load(languageDirectory + "/" + language + ".mo");

		Language = language;
	}

	private void OnTrackingRetrieved(string jsonScheme)
	{
		Debug.Log ("===> Retrieved Tracking <===");
		Debug.Log (jsonScheme);
		// Logs the raw JSON, then forwards its "query" string to the insights tracker.
		Branono.ServiceLocator.Instance.Insights.TrackEvent(11000, Branono.InsightsSourceDatasBuilder.Build(Boomlagoon.JSON.JSONObject.Parse(jsonScheme).GetString("query")), -1);
	}

    void OnApplicationPause(bool pauseStatus)
    {
        // Notifications are saved only when the app pauses, not when it resumes.
        if (pauseStatus)
            Branono.ServiceLocator.Instance.Notification.Save();
    } 
}
