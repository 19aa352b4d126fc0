/*
 * Loads JSON config tables into dictionaries, one ConfigData per row type, and keeps them in an
 * array whose slot is the number ConfigID hands out for that row type. ConfigManager.Init must run
 * first: it records each file name with its column list and a factory in TableHeader. InitConfig
 * then loads the file, builds one row per JSON element by passing column values in header order to
 * the row's Init, and stores the table in its slot. Lookups cast the slot back to ConfigData and
 * search by key or by name.
 */
using LitJson;
using RalriDor;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HydraStatic
{
	internal class ConfigID
	{
		/// <summary>
		/// The counter is shared by every ConfigID&lt;T&gt;, because it lives in the non-generic
		/// base.
		/// </summary>
		protected static int s_iConfigID = 0;
	}

	internal class ConfigID<T> : ConfigID
	{
		/// <summary>
		/// Each closed type ConfigID&lt;T&gt; takes the next number once, when that type is first
		/// used, so slot numbers follow the order in which row types are first touched, e.g. 0 for
		/// the first and 1 for the next.
		/// </summary>
		private static int s_ID = s_iConfigID++;

		public static int ID
		{
			get { return s_ID; }
		}
	}

	public class GenericClass<TKey> : ConfigItem
	{
		public TKey key;
	}

	/// <summary>
	/// Holds a uint key without deriving from GenericClass&lt;uint&gt;; only the one-parameter
	/// ConfigData uses it.
	/// </summary>
	public class GenericClassInt : ConfigItem
	{
		public uint key;
	}

	public class ConfigItem
	{
		public uint id;
		public string objectName;
		public string name;
		public static string[] header = new string[] { "objectName" };

		/// <summary>
		/// This base version needs at least two values: the first column goes to objectName and the
		/// second to name, so for ("id", "text") objectName holds the id as text. It does not set
		/// key.
		/// </summary>
		public virtual void Init(params object[] para)
		{
			objectName = para[0].ToString();
			name = para[1].ToString();
		}
	}

	/// <summary>
	/// Being non-generic lets the manager keep tables of any row type in one object array and call
	/// Clear, Init and GetID on them.
	/// </summary>
	public class ConfigBase
	{
		public virtual void Clear()
		{
		}

		public virtual void Init(JsonData jData, List<string> configHeader)
		{
		}

		public virtual int GetID()
		{
			return 0;
		}
	}

	public class ConfigData<TValue> : ConfigBase where TValue : GenericClassInt, new()
	{
		protected Dictionary<uint, TValue> dic = new Dictionary<uint, TValue>();

		public Dictionary<uint, TValue> GetAll()
		{
			return dic;
		}

		public override void Clear()
		{
			dic.Clear();
		}

		/// <summary>
		/// Each JSON array element becomes one row; para[j] is the JsonData value under the j-th
		/// header column, in header order. Dictionary.Add throws on a repeated key, so every row's
		/// Init must give it a distinct key.
		/// </summary>
		public override void Init(JsonData jData, List<string> configHeader)
		{
			for (int i = 0; i < jData.Count; ++i)
			{
				TValue row = new TValue();
				object[] para = new object[configHeader.Count];
				for (int j = 0; j < configHeader.Count; ++j)
				{
					para[j] = jData[i][configHeader[j]];
				}
				row.Init(para);
				dic.Add(row.key, row);
			}
		}

        /// <summary>
        /// Linear scan in dictionary order, so it is O(n); it returns the first row matching both
        /// names, or null.
        /// </summary>
        public TValue Find(string objName,string name)
        {
            var itor = dic.Values.GetEnumerator();
            while(itor.MoveNext())
            {
                var row = itor.Current;
                if (row.objectName == objName && row.name == name)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Matches on either field, so when two rows share a name, the one met first in enumeration
        /// wins.
        /// </summary>
        public TValue Find(string name)
        {
            var itor = dic.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                var row = itor.Current;
                if (row.objectName == name || row.name == name)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Returns null for an absent key instead of throwing.
        /// </summary>
        public TValue FindWithKey(uint key)
        {
            TValue value = null;
            dic.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// The slot depends on the row type only, so every table of one row type shares one slot.
        /// </summary>
        public override int GetID()
        {
            return ConfigID<TValue>.ID;
        }
    }

	/// <summary>
	/// Works the same as the uint version, but keys rows by the TKey field that
	/// GenericClass&lt;TKey&gt; declares.
	/// </summary>
	public class ConfigData<TKey, TValue> : ConfigBase where TValue : GenericClass<TKey>, new()
	{
		protected Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();

		public Dictionary<TKey, TValue> GetAll()
		{
			return dic;
		}

		public override void Clear()
		{
			dic.Clear();
		}

        public override void Init(JsonData jData, List<string> configHeader)
        {
            for (int i = 0; i < jData.Count; ++i)
            {
                TValue row = new TValue();
                object[] para = new object[configHeader.Count];
                for (int j = 0; j < configHeader.Count; ++j)
                {
                    para[j] = jData[i][configHeader[j]];
                }
                row.Init(para);
                dic.Add(row.key, row);
            }
        }

        public TValue Find(string objName, string name)
        {
            var itor = dic.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                var row = itor.Current;
                if (row.objectName == objName && row.name == name)
                    return row;
            }
            return null;
        }

        public TValue Find(string name)
        {
            var itor = dic.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                var row = itor.Current;
                if (row.objectName == name || row.name == name)
                    return row;
            }
            return null;
        }

        public TValue FindWithKey(TKey key)
        {
            TValue value = null;
            dic.TryGetValue(key, out value);
            return value;
        }

        public override int GetID()
        {
            return ConfigID<TValue>.ID;
        }
    }

	/// <summary>
	/// One registered table: its JSON file name, the columns passed to each row's Init, and a
	/// factory that creates an empty table.
	/// </summary>
	public class TableHeaderItem
	{
		public string m_sFileName;
		public List<string> m_strList;
		public Func<ConfigBase> m_createDelegate;

		public TableHeaderItem(string fileName, Func<ConfigBase> createDelegate, List<string> strList)
		{
			m_sFileName = fileName;
			m_strList = strList;
			m_createDelegate = createDelegate;
		}
	}


    public class ConfigManagerBase<C> : SingletonStatic<C> where C : class, new()
    {
        /// <summary>
        /// Indexed by ConfigID&lt;TValue&gt;.ID; a slot stays null until its file is loaded.
        /// </summary>
        protected object[] m_allConfig;
        public static Dictionary<string, TableHeaderItem> TableHeader = new Dictionary<string, TableHeaderItem>();
        public ConfigManagerBase()
        {
        }

        public ConfigData<TKey, TValue> Get<TKey, TValue>() where TValue : GenericClass<TKey>, new()
        {
            // An unloaded slot casts to null; a row type whose ID is at or past the array length
            // throws IndexOutOfRangeException.
            return (ConfigData<TKey, TValue>)m_allConfig[ConfigID<TValue>.ID];
        }

        public TValue Find<TKey, TValue>(TKey key) where TValue : GenericClass<TKey>, new()
        {
            ConfigData<TKey, TValue> configData = (ConfigData<TKey, TValue>)m_allConfig[ConfigID<TValue>.ID];
            return configData.FindWithKey(key);
        }

        public TValue Find<TValue>(string name) where TValue : GenericClass<uint>, new()
        {
            ConfigData<uint, TValue> configData = (ConfigData<uint, TValue>)m_allConfig[ConfigID<TValue>.ID];
            return configData.Find(name);
        }

        /// <summary>
        /// The array is created once and sized to the number of tables registered at that moment,
        /// so every registration must come before the first load, and every row ID must stay below
        /// that count.
        /// </summary>
        public void InitConfig(string pathName,AssetBundle ab=null)
        {
            if (m_allConfig == null)
            {
                m_allConfig = new object[TableHeader.Count];
            }
            // For pathName "ResText" this reads "resources/@staticjson/ResText.json"; the ab
            // argument is not used here.
            string path = "resources/@staticjson/" + pathName + ".json";
            JsonData jData = JsonMapper.ToObject(HydraResourceMgr.Instance.LoadString(path));
            // An unregistered pathName throws KeyNotFoundException.
            ConfigBase table = TableHeader[pathName].m_createDelegate();
            table.Init(jData, TableHeader[pathName].m_strList);
            // Loading the same file again builds a fresh table and replaces the old one in its
            // slot.
            m_allConfig[table.GetID()] = table;
            jData.Clear();
        }

        public void ClearConfig<TValue>() where TValue : ConfigBase, new()
        {
            // The slot comes from the table's row type, as InitConfig stores it.
            ((ConfigBase)m_allConfig[new TValue().GetID()]).Clear();
        }
    }

	public class ConfigManager : ConfigManagerBase<ConfigManager>
	{
        /// <summary>
        /// Registers every table before the first load; columns in the order each row's Init reads them.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Register<uint, ResCNSErrCodeItem>("ResCNSErrCode", "id", "text");
            Register<uint, ResCNSTextItem>("ResCNSText", "id", "str");
            Register<uint, ResCNTErrCodeItem>("ResCNTErrCode", "id", "text");
            Register<uint, ResCNTTextItem>("ResCNTText", "id", "str");
            Register<uint, ResENErrCodeItem>("ResENErrCode", "id", "text");
            Register<uint, ResENTextItem>("ResENText", "id", "str");
            Register<uint, ResErrCodeItem>("ResErrCode", "id", "text");
            // The one string-keyed table: rows are found by their kname text.
            Register<string, ResGlobalCfgItem>("ResGlobalCfg", "kname", "value");
            Register<uint, ResNameItem>("ResName", "id", "firstName", "secondName");
            Register<uint, ResTabooWordItem>("ResTabooWord", "id", "name");
            Register<uint, ResTextItem>("ResText", "id", "str");
            Register<uint, StageDataItem>("StageData", "id", "step", "brick", "weapon", "base_mat", "side_mat",
                "grind_mat", "sharp_mat", "thickness", "width", "nose_range", "nose_height", "min_length");
        }

        /// <summary>
        /// A second registration under the same file name replaces the first; the lambda builds a
        /// new empty table on each load.
        /// </summary>
        static void Register<TKey, TValue>(string fileName, params string[] columns) where TValue : GenericClass<TKey>, new()
        {
            TableHeader[fileName] = new TableHeaderItem(fileName, () => new ConfigData<TKey, TValue>(), new List<string>(columns));
        }

        /// <summary>
        /// A coroutine that loads one table per frame. It reports progress by calling action(1)
        /// after each table, not a running fraction. Because t is never reset, each logged cost is
        /// the total time since loading began.
        /// </summary>
        public IEnumerator LoadAllConfig(Action<float> action)
        {
            var itor = TableHeader.GetEnumerator();
            float t = Time.realtimeSinceStartup;
            while (itor.MoveNext())
            {
                InitConfig(itor.Current.Key);
                HDebug.Log(itor.Current.Key + " cost " + (Time.realtimeSinceStartup - t));
                action(1);
                yield return null;
            }
        }
    }
}
