using System;
using System.Collections.Generic;
using UnityEngine;

namespace RalriDor
{
    //获取全局配置文件中相关的值
    public class ValueConfig : SingletonStatic<ValueConfig>
    {
        private Dictionary<CommMacro.GLOBAL_TYPE, int> m_globalValues = new Dictionary<CommMacro.GLOBAL_TYPE, int>();

        /// <summary>
        /// Maps each config key, with its "GLOBAL_TYPE_" prefix removed, to an enum member. A key
        /// with no matching member leaves ty null, so it is asserted and skipped.
        /// </summary>
        public void InitConfig()
        {
            var all = HydraStatic.ConfigFinder<string, ResGlobalCfgItem>.GetAll();
            var it = all.GetEnumerator();
            while (it.MoveNext())
            {
                var item = it.Current;
                var nm = item.Key.Replace("GLOBAL_TYPE_", "");
                Enum.TryParse(typeof(CommMacro.GLOBAL_TYPE), nm, out var ty);
                HDebug.Assert(ty != null, "global value error!!! " + nm, true);
                if (ty != null)
                {
                    var t = (CommMacro.GLOBAL_TYPE)ty;
                    m_globalValues[t] = item.Value.value;
                }
            }
        }

        /// <summary>
        /// A missing type is only asserted; the indexer that follows still throws
        /// KeyNotFoundException.
        /// </summary>
        public int Get(CommMacro.GLOBAL_TYPE type)
        {
            HDebug.Assert(m_globalValues.ContainsKey(type), "cant find value! " + type, true);
            return m_globalValues[type];
        }
    }

    public static class GlobalValue
    {
        public static int Get(CommMacro.GLOBAL_TYPE type)
        {
            return SingletonStatic<ValueConfig>.Instance.Get(type);
        }
    }
}
