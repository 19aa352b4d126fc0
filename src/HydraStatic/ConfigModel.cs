/*
 * Joins rows across tables: a row of T1 is fetched by key, then named fields on it are read by
 * reflection and their values are used as uint keys into the tables of T2, T3 and T4. Each Config
 * level's constructor calls its base first, so cfg1 and cfg2 are filled before cfg3, and cfg3
 * before cfg4.
 */
using System;
using System.Reflection;

namespace HydraStatic
{
    public class CombineConfigFinder<T1, T2> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new()
    {
        public static Config<T1, T2> Find(uint key, string keyName2)
        {
            // The T1 row must exist for key: its fields are read right after, so a null cfg1 makes
            // that read throw.
            return new Config<T1, T2>(ConfigFinder<T1>.Find(key), keyName2);
        }
        public static Config<T1, T2> Find(uint key)
        {
            // With "id", the key comes from ConfigItem.id on the T1 row, so T1 row 5 pairs with T2
            // row 5.
            return new Config<T1, T2>(ConfigFinder<T1>.Find(key), "id");
        }
    }

    public class CombineConfigFinder<T1, T2, T3> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new() where T3 : GenericClass<uint>, new()
    {
        public static Config<T1, T2, T3> Find(uint key, string keyName2, string keyName3)
        {
            return new Config<T1, T2, T3>(ConfigFinder<T1>.Find(key), keyName2, keyName3);
        }
        public static Config<T1, T2, T3> Find(uint key)
        {
            return new Config<T1, T2, T3>(ConfigFinder<T1>.Find(key), "id", "id");
        }
    }

    public class CombineConfigFinder<T1, T2, T3, T4> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new() where T3 : GenericClass<uint>, new() where T4 : GenericClass<uint>, new()
    {
        public static Config<T1, T2, T3, T4> Find(uint key, string keyName2, string keyName3, string keyName4)
        {
            return new Config<T1, T2, T3, T4>(ConfigFinder<T1>.Find(key), keyName2, keyName3, keyName4);
        }
        public static Config<T1, T2, T3, T4> Find(uint key)
        {
            return new Config<T1, T2, T3, T4>(ConfigFinder<T1>.Find(key), "id", "id", "id");
        }
    }

    public class Config<T1, T2> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new()
    {
        public T1 cfg1;
        public T2 cfg2;
        /// <summary>
        /// keyName2 must name a public instance field of T1. GetField sees fields only, not
        /// properties. The field must hold an int or, like the default "id", a uint.
        /// </summary>
        public Config(T1 baseItem, string keyName2)
        {
            cfg1 = baseItem;
            var f1 = typeof(T1).GetField(keyName2);
            // A uint above int.MaxValue makes Convert.ToInt32 throw OverflowException, so the
            // linking fields must stay in int range.
            int key = Convert.ToInt32(f1.GetValue(cfg1));
            // A key with no T2 row leaves cfg2 null rather than throwing.
            cfg2 = ConfigFinder<T2>.Find((uint)key);
        }
    }
    public class Config<T1, T2, T3> : Config<T1, T2> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new() where T3 : GenericClass<uint>, new()
    {
        public T3 cfg3;
        public Config(T1 baseItem, string keyName2, string keyName3) : base(baseItem, keyName2)
        {
            // The same field read as in the base constructor, applied to the third table.
            var f1 = typeof(T1).GetField(keyName3);
            int key = Convert.ToInt32(f1.GetValue(cfg1));
            cfg3 = ConfigFinder<T3>.Find((uint)key);
        }
    }
    public class Config<T1, T2, T3, T4> : Config<T1, T2, T3> where T1 : GenericClass<uint>, new() where T2 : GenericClass<uint>, new() where T3 : GenericClass<uint>, new() where T4 : GenericClass<uint>, new()
    {
        public T4 cfg4;
        public Config(T1 baseItem, string keyName2, string keyName3, string keyName4) : base(baseItem, keyName2, keyName3)
        {
            var f1 = typeof(T1).GetField(keyName4);
            int key = Convert.ToInt32(f1.GetValue(cfg1));
            cfg4 = ConfigFinder<T4>.Find((uint)key);
        }
    }
}
