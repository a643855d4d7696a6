/*
 * Tests the services around the game: Main's start-up, the install-source tracking event, saving
 * notification tags on pause, reading gettext .mo catalogs and decoding a query string. Catalog
 * builds .mo bytes in memory for LocalizationService.Load to read back from the output folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Branono;
using Navigation;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MainTests
	{
		[Fact]
		public void MainStartsTheLibraryLoadsTheLocaleCatalogAndBuildsItsContext()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			// Under the invariant UI culture Main.Language comes out as en, whose catalog header
			// entry (key "") holds "Language: en"; the previous culture is restored even if
			// loading throws.
			CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
			GameScene scene;
			try { scene = Scenes.Loaded(); }
			finally { CultureInfo.CurrentUICulture = culture; }

			Assert.Equal(NavigationConfig.Instance.CameraColor, scene.main.NavigationCamera.backgroundColor);
			Assert.Equal("en", Main.Language);
			Assert.Contains("Language: en", ServiceLocator.Instance.Localization.Translations[""]);
			Assert.Same(scene.main, Assert.IsType<MainContext>(scene.main.context).contextView);
		}

		[Fact]
		public void TrackingQueuesTheInstallSourceAsEvent11000()
		{
			GameScene scene = Scenes.Loaded();
			scene.Run("tracking {\"query\":\"utm_source=ads&utm_campaign=spring\"}");
			// SendEvent prints the queued events as JSON, and the second call prints an empty
			// list, which shows that the first call emptied the queue.
			string printed = Scenes.Printed(() => ServiceLocator.Instance.Insights.SendEvent());

			JsonNode tracked = JsonNode.Parse(printed)["events"].AsArray().Single();
			Assert.Equal(11000, (int)tracked["id"]);
			Assert.Equal("ads", (string)tracked["data"]["utm_source"]);
			Assert.Equal("spring", (string)tracked["data"]["utm_campaign"]);
			Assert.True((long)tracked["timestamp"] > 0);
			Assert.Empty(JsonNode.Parse(Scenes.Printed(() => ServiceLocator.Instance.Insights.SendEvent()))["events"].AsArray());
		}

		[Fact]
		public void PausingSavesTheNotificationTagsAndResumingSavesNothing()
		{
			GameScene scene = Scenes.Loaded();
			string saved = Path.Combine(Application.persistentDataPath, NotificationService.FileName);
			// The save file is deleted first, so its presence afterwards proves that pause wrote
			// it and resume did not.
			if (File.Exists(saved)) File.Delete(saved);
			ServiceLocator.Instance.Notification.SetString("level", "3");
			ServiceLocator.Instance.Notification.SubscribeChannel("news");

			scene.Run("resume");
			Assert.False(File.Exists(saved));
			scene.Run("pause");
			JsonNode device = JsonNode.Parse(File.ReadAllText(saved));
			Assert.Equal("3", (string)device["tags"]["level"]);
			Assert.Equal("news", (string)device["channels"][0]);
		}

		/// <summary>A gettext catalog of these entries, in either byte order.</summary>
		static byte[] Catalog(bool bigEndian, params (string original, string translation)[] entries)
		{
			var data = new List<byte>();
			void Word(int value)
			{
				byte[] bytes = BitConverter.GetBytes(value);
				if (bigEndian) Array.Reverse(bytes);
				data.AddRange(bytes);
			}
			var strings = entries.Select(e => e.original).Concat(entries.Select(e => e.translation)).Select(Encoding.UTF8.GetBytes).ToList();
			// The header is seven 32-bit words, 28 bytes: the gettext magic number, revision 0,
			// entry count, offsets of the originals and translations tables, and a hash table size
			// and offset of 0.
			Word(unchecked((int)0x950412de));
			Word(0);
			Word(entries.Length);
			Word(28);
			// Each table entry is 8 bytes (length, offset), so with 3 entries the translations
			// table starts at 28 + 24 = 52 and the strings at 28 + 48 = 76.
			Word(28 + 8 * entries.Length);
			Word(0);
			Word(0);
			int offset = 28 + 16 * entries.Length;
			foreach (byte[] text in strings)
			{
				Word(text.Length);
				Word(offset);
				// The extra byte is the NUL written after each string.
				offset += text.Length + 1;
			}
			foreach (byte[] text in strings)
			{
				data.AddRange(text);
				data.Add(0);
			}
			return data.ToArray();
		}

		[Fact]
		public void LoadReadsAMoCatalogInEitherByteOrderAndAMissingOneLeavesNoTranslations()
		{
			Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, "TestCatalogs"));
			var service = new LocalizationService();
			foreach (bool bigEndian in new[] { false, true })
			{
				File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, "TestCatalogs", "fr.mo"),
					Catalog(bigEndian, ("", "Language: fr\n"), ("Play", "Jouer"), ("Best score", "Meilleur score é")));
				service.Load("TestCatalogs/fr.mo");
				Assert.Equal(3, service.Translations.Count);
				Assert.Equal("Jouer", service.Translations["Play"]);
				Assert.Equal("Meilleur score é", service.Translations["Best score"]);
			}
			// A missing file leaves Translations empty, dropping the three entries of the previous
			// load.
			service.Load("TestCatalogs/xx.mo");
			Assert.Empty(service.Translations);
		}

		[Fact]
		public void BuildDecodesEachKeyValuePairOfTheQuery()
		{
			// %20 and + decode to spaces and %2B to a plus; flag, which has no '=', is dropped,
			// while empty is kept with an empty value, so 3 keys remain.
			JsonNode datas = JsonNode.Parse(InsightsSourceDatasBuilder.Build("utm_source=ads%20network&utm_term=a%2Bb+c&flag&empty=").ToString());
			Assert.Equal("ads network", (string)datas["utm_source"]);
			Assert.Equal("a+b c", (string)datas["utm_term"]);
			Assert.Equal("", (string)datas["empty"]);
			Assert.Equal(3, datas.AsObject().Count);
		}
	}
}
