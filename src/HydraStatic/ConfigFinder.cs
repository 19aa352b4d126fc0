/*
 * Offers static shortcuts that forward lookups to the table held by ConfigManager.Instance for a
 * given row type.
 */
using System.Collections.Generic;

namespace HydraStatic
{
    /// <summary>
    /// Covers the common case of uint-keyed rows.
    /// </summary>
    public class ConfigFinder<TValue> where TValue : GenericClass<uint>, new()
    {
        public static TValue Find(uint key)
        {
            return ConfigManager.Instance.Find<uint, TValue>(key);
        }
        /// <summary>
        /// Asks the manager for a scan that returns the first row whose objectName or name equals
        /// key, or null.
        /// </summary>
        public static TValue Find(string key)
        {
            return ConfigManager.Instance.Find<TValue>(key);
        }
        public static Dictionary<uint, TValue> GetAll()
        {
            return ConfigManager.Instance.Get<uint, TValue>().GetAll();
        }
    }

    /// <summary>
    /// Handles tables keyed by another type, such as the string-keyed global settings.
    /// </summary>
    public class ConfigFinder<TKey,TValue> where TValue : GenericClass<TKey>, new()
    {
        public static TValue Find(TKey key)
        {
            return ConfigManager.Instance.Find<TKey, TValue>(key);
        }
        public static Dictionary<TKey, TValue> GetAll()
        {
            return ConfigManager.Instance.Get<TKey, TValue>().GetAll();
        }
    }
}
