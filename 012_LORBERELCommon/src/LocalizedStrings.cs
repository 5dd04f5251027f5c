/*
 * Looks up translated strings in the resource set of the requested UI culture and falls back to
 * the en-US set when a key is missing. It also reports whether the culture's language is in a
 * fixed list.
 */
using System.Globalization;
using System.Linq;
using System.Resources;
using LORBEREL.Common.Resources;

namespace LORBEREL.Common
{
	/// <summary>
	/// Localized message sources depending on CurrentUICulture.
	/// </summary>
	public class LocalizedStrings
	{
		public readonly CultureInfo Culture;
		private readonly ResourceSet _resourceSet;
		private readonly ResourceSet _defaultResourceSet;
		public readonly bool IsLanguageSupported;

		/// <summary>
		/// Supported culture names
		/// </summary>
		private readonly string[] _supportedCultureNames = new[]
					{
						"en", "fr", "ro", "da", "de", "es", "ko", "nl", "pt"
					};

        /// <summary>
        /// Constructor
        /// </summary>
		public LocalizedStrings(string uiCulture)
		{
			Culture = new CultureInfo(uiCulture);
			var defaultCulture = new CultureInfo("en-US");

			var resourceManager = new ResourceManager(typeof(TimelineConstants));

			_resourceSet = resourceManager.GetResourceSet(Culture, true, true);
			_defaultResourceSet = resourceManager.GetResourceSet(defaultCulture, true, true);

			// Only the two-letter language is checked, so "de-AT" counts as supported through
			// "de".
			IsLanguageSupported = _supportedCultureNames.Contains(Culture.TwoLetterISOLanguageName);
		}

        /// <summary>
        /// Returns a translated version of a term
        /// </summary>
		public string Get(string key)
		{
			// Keys are matched ignoring case. If neither set has the key, the result is null.
			return _resourceSet.GetString(key, true) ?? _defaultResourceSet.GetString(key, true);
		}
	}
}
