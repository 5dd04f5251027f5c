/*
 * Collects extra context values under string keys and turns them into survey answer blocks, which
 * the submit service appends to every submission. Set stores or overwrites a value and returns the
 * same instance, so calls can be chained. AsSurveyResponseBlocks converts each value to a JSON
 * token, skips null values, and wraps each token in a block whose blockId is its key.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Feedback.Appzi.Data
{
    public class AppziData : IAppziData
    {
        /// <summary>
        /// Keys compare ordinally and case-sensitively, so "Os" and "os" become two separate
        /// blocks.
        /// </summary>
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        /// <summary>
        /// Sets the value for the specified key in the AppziData dictionary.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key to set the value for.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>The updated AppziData instance.</returns>
        public AppziData Set<T>(string key, T value)
        {
            // TryReplace and the indexer both overwrite an existing key, so a later Set with the
            // same key replaces the earlier value either way.
            if (!this.TryReplace(key, value))
            {
                this._data[key] = value;
            }
            return this;
        }

        /// <summary>
        /// Attempts to replace the value associated with the specified key in the AppziData object.
        /// </summary>
        /// <typeparam name="T">The type of the value to be replaced.</typeparam>
        /// <param name="key">The key of the value to be replaced.</param>
        /// <param name="value">The new value to replace the existing value.</param>
        /// <returns>True if the value was successfully replaced; otherwise, false.</returns>
        public bool TryReplace<T>(string key, T value)
        {
            if (!this._data.ContainsKey(key))
            {
                return false;
            }
            this._data[key] = value;
            return true;
        }

        /// <summary>
        /// Converts the anonymous key-value data into a collection of Appzi feedback survey response blocks.
        /// </summary>
        /// <returns>A JArray containing the converted Appzi feedback survey response blocks.</returns>
        public JArray AsSurveyResponseBlocks
        {
            get
            {
                // Built fresh on every read, so values set after an earlier read appear in the
                // next one.
                var result = new JArray();
                foreach (var item in this._data)
                {
                    var value = this.ConvertToAppziFeedbackValue(item.Value);
                    // A null value stays in the dictionary but produces no block.
                    if (value != null)
                    {
                        // Each block holds the fixed type tag, the key as blockId, and the
                        // converted value; for example, Set("build", 42) gives a block with
                        // blockId build and value 42.
                        var customBlock = new JObject
                        {
                            ["_t"] = "js",
                            ["blockId"] = item.Key,
                            ["value"] = value
                        };
                        result.Add(customBlock);
                    }
                }
                return result;
            }
        }

        private JToken? ConvertToAppziFeedbackValue(object value)
        {
            if (value == null) return null;

            switch (value)
            {
                case DateTime dateTime:
                    // The value is converted to UTC first, so 14:30:00 local time in a UTC+2 zone
                    // becomes 12:30:00Z. Unspecified-kind values are treated as local, and
                    // fractional seconds are dropped.
                    return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                // These four types stay JSON numbers. Other numeric types such as long or short
                // fall through to the default branch and become strings.
                case int or double or float or decimal:
                    return JToken.FromObject(value); // Automatically handled by JToken.FromObject
                case bool boolValue:
                    return boolValue;
                case string str:
                    return str;
                default:
                    // Anything else, including enums, is sent as its ToString text.
                    return value.ToString();
            }
        }
    }
}
