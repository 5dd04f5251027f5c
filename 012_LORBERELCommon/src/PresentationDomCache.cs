using System.Collections.Generic;

namespace LORBEREL.Common
{
    /// <summary>
    /// A cache object that should be used to store the DOM documents (BRABETRO documents)
    /// opened from one presentation file.
    /// Should be in the Presentation Manager class (in LORBERELExtension)
    /// to be accessible from any VSTO user control.
    /// </summary>
    /// <typeparam name="T">T should be a DOM Brabetro Document</typeparam>
    public class PresentationDomCache<T> where T : class
    {
        readonly Dictionary<string, Dictionary<int, T>> _internalCache = new Dictionary<string, Dictionary<int, T>>();

        /// <summary>
        /// Properly readonly dictionary as a tool to avoid dangerous corrupt operations
        /// </summary>
        public Dictionary<string, Dictionary<int, T>> InternalCache => _internalCache;

        /// <summary>
        /// Adds a DOM to the cache object.
        /// Uses the presentation name as the main and the slide ID as the secondary key 
        /// </summary>
        public void Add(string newPresentationName, int slideId, T brabetroDocument)
        {
            if (!InternalCache.ContainsKey(newPresentationName))
            {
                InternalCache.Add(newPresentationName, new Dictionary<int, T>());
            }

            InternalCache[newPresentationName][slideId] = brabetroDocument;
        }

        /// <summary>
        /// Returns a DOM given the presentation name and the slide id
        /// </summary>
        public T Get(string presentationName, int slideId)
        {
            if (!InternalCache.ContainsKey(presentationName))
            {
                return null;
            }

            if (!InternalCache[presentationName].ContainsKey(slideId))
            {
                return null;
            }

            return InternalCache[presentationName][slideId];
        }

        /// <summary>
        /// Removes a DOM from the cache given the slide id and the presentation name
        /// </summary>
        public bool Remove(string presentationName, int slideId)
        {
            if (!InternalCache.ContainsKey(presentationName))
            {
                return false;
            }

            if (!InternalCache[presentationName].ContainsKey(slideId))
            {
                return false;
            }

            InternalCache[presentationName].Remove(slideId);

            return true;
        }

        /// <summary>
        /// Removes the entire cache entry for a given presentation name (the main key)
        /// </summary>
        public bool RemovePresentationCache(string presentationName)
        {
            return InternalCache.Remove(presentationName);
        }

        /// <summary>
        /// To check if the cache contains such a presentation name
        /// </summary>
        public bool ContainsKey(string presentationName, int slideId)
        {
            return InternalCache.ContainsKey(presentationName) && InternalCache[presentationName].ContainsKey(slideId);
        }

        /// <summary>
        /// Returns an inner cache for a presentation given its name
        /// </summary>
        public Dictionary<int, T> GetPresentationCache(string presentationName)
        {
            if (!InternalCache.ContainsKey(presentationName))
            {
                return null;
            }

            return InternalCache[presentationName];
        }
    }
}
