// Stand-in for I2 Localization (I2.Loc.LocalizationManager): translations come from a plain term file shipped with the
// game, Localization/terms.json beside the program ({ language: { term: text } }). As in I2, a missing term gives null.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static Dictionary<string, Dictionary<string, string>> s_Terms;
		private static List<string> s_Languages;
		private static string s_CurrentLanguage;

		private static readonly string TermsFile = Path.Combine(AppContext.BaseDirectory, "Localization", "terms.json");

		private static void Load()
		{
			if (s_Terms != null) return;
			s_Terms = new Dictionary<string, Dictionary<string, string>>();
			s_Languages = new List<string>();
			if (File.Exists(TermsFile))
			{
				Dictionary<string, Dictionary<string, string>> file = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(TermsFile));
				if (file != null)
				{
					foreach (KeyValuePair<string, Dictionary<string, string>> lang in file)
					{
						s_Terms[lang.Key] = lang.Value ?? new Dictionary<string, string>();
						s_Languages.Add(lang.Key);
					}
				}
			}
			else
			{
				Debug.LogError("Localization terms file not found: " + TermsFile);
			}
		}

		// The device language when the file has it, else the file's first language.
		public static string CurrentLanguage
		{
			get
			{
				Load();
				if (s_CurrentLanguage == null)
				{
					string device = Application.systemLanguage.ToString();
					s_CurrentLanguage = s_Languages.Contains(device) ? device : (s_Languages.Count > 0 ? s_Languages[0] : string.Empty);
				}
				return s_CurrentLanguage;
			}
			set
			{
				Load();
				if (s_Languages.Contains(value)) s_CurrentLanguage = value;
			}
		}

		/// <summary>
		/// SkipDisabled is ignored and every language in the file is listed, while I2 leaves out
		/// disabled languages.
		/// </summary>
		public static List<string> GetAllLanguages(bool SkipDisabled = true)
		{
			Load();
			return new List<string>(s_Languages);
		}

		/// <summary>
		/// The RTL and parameter arguments are ignored and text comes back as stored, while I2 can
		/// fix right-to-left text and fill in parameters.
		/// </summary>
		public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
		{
			Load();
			string language = string.IsNullOrEmpty(overrideLanguage) ? CurrentLanguage : overrideLanguage;
			Dictionary<string, string> terms;
			string text;
			if (Term != null && s_Terms.TryGetValue(language, out terms) && terms.TryGetValue(Term, out text) && !string.IsNullOrEmpty(text)) return text;
			return null;
		}
	}
}
