// Stand-in for the Unity engine's Application, SystemLanguage, Debug, Gizmos, LayerMask and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public sealed class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>
		/// Fixed here, whereas Unity returns the version set in the player settings.
		/// </summary>
		public static string version { get { return "1.0"; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// The machine's UI culture, or the locale variables when the runtime reports the invariant culture.
				string name = CultureInfo.CurrentUICulture.Name;
				if (name == "")
					name = Environment.GetEnvironmentVariable("LC_ALL") ?? Environment.GetEnvironmentVariable("LC_MESSAGES") ?? Environment.GetEnvironmentVariable("LANG") ?? "";
				name = name.Replace('_', '-').ToLowerInvariant();
				string lang = name.Split('-', '.')[0];
				switch (lang)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "fr": return SystemLanguage.French;
					case "ru": return SystemLanguage.Russian;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "it": return SystemLanguage.Italian;
					case "pt": return SystemLanguage.Portuguese;
					case "zh":
						return name.Contains("tw") || name.Contains("hk") || name.Contains("hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					default: return SystemLanguage.English;
				}
			}
		}

		public static void Quit() { Engine.QuitRequested = true; }

		public static void OpenURL(string url) { Engine.LastUrl = url; }
	}

	public sealed class Debug
	{
		/// <summary>
		/// Writes to standard error only when UNITY_LOG is set, whereas Unity always logs.
		/// </summary>
		public static void Log(object message)
		{
			if (Environment.GetEnvironmentVariable("UNITY_LOG") != null)
				Console.Error.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };

		// A stable number per name for the life of the process.
		public static int NameToLayer(string layerName)
		{
			int n;
			if (!layers.TryGetValue(layerName, out n))
			{
				// A name not yet seen gets a new number from 8 upward instead of the -1 that Unity
				// returns for an undefined layer; with the two built-in entries, the first new
				// name gets 8 + 2 - 2 = 8.
				n = 8 + layers.Count - 2;
				layers[layerName] = n;
			}
			return n;
		}
	}

	public sealed class SerializeField : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	// The game only names this namespace in using directives.
	internal static class Placeholder
	{
	}
}
