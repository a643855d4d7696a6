/*
 * Checks the language popup. With the Resources folder's localization file, it lists English and
 * French, and choosing one makes it Localization.language. Pointed at an empty temporary folder,
 * it finds no languages and keeps the scene's own items.
 */
using System.IO;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void ThePopupListsTheFilesLanguagesAndChoosingOneMakesItCurrent()
		{
			GameScene scene = Scenes.Loaded();
			Assert.Equal(new[] { "English", "French" }, scene.languages.items);
			string printed = Scenes.Printed(() => scene.Run("language French"));
			Assert.Equal("French", Localization.language);
			Assert.Contains("language: French", printed);
		}

		[Fact]
		public void WithNoLocalizationFileThePopupKeepsTheScenesItems()
		{
			string folder = Resources.folder;
			Resources.folder = Directory.CreateTempSubdirectory().FullName;
			try
			{
				GameScene scene = Scenes.Loaded();
				Assert.Null(Localization.knownLanguages);
				Assert.Equal(new[] { "English" }, scene.languages.items);
			}
			finally { Resources.folder = folder; }
		}
	}
}
