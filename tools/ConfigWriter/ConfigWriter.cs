// Rewrites every config table, DataConfig/*.bytes, from their one readable source, a JSON file:
//   { "DataConfig/MessageCfg": { "helper": "MessageCfgHelper", "data": { "messages_data_": { "1": "..." } } }, ... }
// Each key is the path the helper loads (under Resources, without .bytes); "data" names the public
// name_ fields of the helper's root struct. Numbers, bools and strings fill the fields of their
// type; an object fills a nested struct, an array a List<T>, an object a Map<K,V> (keys are texts).
// The helper's own ToBytes writes the file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web.Script.Serialization;
using CoreSystem.Basis;
using GameObj.Configs;

namespace ConfigWriter
{
    public static class TableWriter
    {
        /// <summary>
        /// Usage: ConfigWriter [JSON [RESOURCES]], by default data/DataConfig.json and data/Resources.
        /// </summary>
        public static int Main(string[] args)
        {
            string json = args.Length > 0 ? args[0] : "data/DataConfig.json";
            string resources = args.Length > 1 ? args[1] : "data/Resources";
            foreach (KeyValuePair<string, byte[]> table in Build(File.ReadAllText(json)))
            {
                string file = Path.Combine(resources, FileName(table.Key));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, table.Value);
                Console.WriteLine(file + ": " + table.Value.Length + " B");
            }
            return 0;
        }

        /// <summary>
        /// The file a table's path names under Resources: lower-case, as the asset loader asks for it.
        /// </summary>
        public static string FileName(string path)
        {
            return path.ToLowerInvariant() + ".bytes";
        }

        /// <summary>
        /// Each table's path and its bytes, in the order of the JSON.
        /// </summary>
        public static List<KeyValuePair<string, byte[]>> Build(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;
            Dictionary<string, object> tables = (Dictionary<string, object>)serializer.DeserializeObject(json);
            List<KeyValuePair<string, byte[]>> result = new List<KeyValuePair<string, byte[]>>();
            foreach (KeyValuePair<string, object> table in tables)
            {
                Dictionary<string, object> spec = (Dictionary<string, object>)table.Value;
                Type type = typeof(BinCfgManager).Assembly.GetType("GameObj.Configs." + spec["helper"], true);
                IBinCfgLoader helper = (IBinCfgLoader)Activator.CreateInstance(type);
                Fill(helper, (Dictionary<string, object>)spec["data"]);
                result.Add(new KeyValuePair<string, byte[]>(table.Key, helper.ToBytes()));
            }
            return result;
        }

        /// <summary>
        /// Sets the public fields of target that the JSON object names, as a table's "data" does.
        /// </summary>
        public static void Fill(object target, Dictionary<string, object> fields)
        {
            foreach (KeyValuePair<string, object> pair in fields)
            {
                FieldInfo field = target.GetType().GetField(pair.Key, BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                    throw new ArgumentException(target.GetType().Name + " has no field " + pair.Key);
                field.SetValue(target, Value(pair.Value, field.FieldType));
            }
        }

        private static object Value(object json, Type type)
        {
            if (type == typeof(string))
                return (string)json;
            if (type.IsPrimitive)
                return Convert.ChangeType(json, type, CultureInfo.InvariantCulture);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IEnumerable)json)
                    list.Add(Value(item, type.GetGenericArguments()[0]));
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Map<,>))
            {
                object map = Activator.CreateInstance(type);
                Type[] kv = type.GetGenericArguments();
                MethodInfo add = type.GetMethod("Add");
                foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)json)
                    add.Invoke(map, new object[] { Value(pair.Key, kv[0]), Value(pair.Value, kv[1]) });
                return map;
            }
            object value = Activator.CreateInstance(type);
            Fill(value, (Dictionary<string, object>)json);
            return value;
        }
    }
}
