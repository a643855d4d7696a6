/*
 * Declares a locale-to-language-file lookup contract and the HTTP response kind enum.
 */
using UnityEngine;
using Boomlagoon.JSON;


namespace Branono
{
	public interface ILanguageFileMatcher
	{
		string GetLanguageFilenameWithLocale(string value);
	}
}

public enum HttpResponseType
{
	TEXT,
	IMAGE	
}
