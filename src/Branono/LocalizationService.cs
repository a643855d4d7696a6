using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// The game's translations, read from a gettext .mo catalog.
	/// </summary>
	public class LocalizationService
	{
		private const uint MoMagic = 0x950412de;

		private readonly Dictionary<string, string> translations = new Dictionary<string, string>();

		/// <summary>
		/// Each original text of the loaded catalog with its translation.
		/// </summary>
		public IReadOnlyDictionary<string, string> Translations
		{
			get { return translations; }
		}

		/// <summary>
		/// The device's language as a two-letter code, "en" where the device names none.
		/// </summary>
		public static string GetLocale()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			return code == CultureInfo.InvariantCulture.TwoLetterISOLanguageName ? "en" : code;
		}

		/// <summary>
		/// Reads the catalog at this path under the game's data folder; a missing catalog leaves no
		/// translations.
		/// </summary>
		public void Load(string path)
		{
			translations.Clear();
			string file = Path.Combine(Application.streamingAssetsPath, path);
			if (!File.Exists(file))
				return;

			byte[] data = File.ReadAllBytes(file);
			bool swapped = System.BitConverter.ToUInt32(data, 0) != MoMagic;
			int count = Word(data, 8, swapped);
			int originals = Word(data, 12, swapped);
			int translated = Word(data, 16, swapped);
			for (int i = 0; i < count; i++)
			{
				translations[Text(data, originals + 8 * i, swapped)] = Text(data, translated + 8 * i, swapped);
			}
		}

		private static int Word(byte[] data, int offset, bool swapped)
		{
			uint word = System.BitConverter.ToUInt32(data, offset);
			return (int)(swapped ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(word) : word);
		}

		/// <summary>
		/// A string of the catalog, from its entry of length and offset in a table.
		/// </summary>
		private static string Text(byte[] data, int entry, bool swapped)
		{
			return Encoding.UTF8.GetString(data, Word(data, entry + 4, swapped), Word(data, entry, swapped));
		}
	}
}
