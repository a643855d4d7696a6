// Stand-in for the NGUI user interface library: a label prints its new text instead of drawing it,
// the popup list holds its items and value, and Localization reads NGUI's localization file.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	private string labelText = "";

	public string text
	{
		get { return labelText; }
		set { labelText = value; Console.WriteLine("label " + name + ": " + value); }
	}
}

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToList()) d.callback();
	}
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>The popup list whose value is changing, while its onChange runs.</summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private string selected;

	public string value
	{
		get { return selected; }
		set
		{
			selected = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

/// <summary>
/// The languages are the columns of the CSV file loaded as Resources "Localization", whose header
/// row is KEY followed by one language a column.
/// </summary>
public static class Localization
{
	private static string currentLanguage;

	/// <summary>Null when there is no localization file.</summary>
	public static string[] knownLanguages
	{
		get
		{
			TextAsset file = Resources.Load("Localization") as TextAsset;
			if (file == null) return null;
			string header = file.text.Split('\n')[0].TrimEnd('\r');
			return header.Split(',').Skip(1).ToArray();
		}
	}

	/// <summary>The current language: the first known one until another known one is chosen.</summary>
	public static string language
	{
		get { return currentLanguage ?? knownLanguages?.FirstOrDefault(); }
		set { if (knownLanguages != null && knownLanguages.Contains(value)) currentLanguage = value; }
	}
}
