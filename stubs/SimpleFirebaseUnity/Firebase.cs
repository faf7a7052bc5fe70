// Stand-in for the SimpleFirebaseUnity library and its Realtime Database: the database is the JSON file
// named by the environment setting FIREBASE_DB (default firebase.json in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace SimpleFirebaseUnity
{
    public struct FirebaseParam
    {
        internal bool orderByKey;
        internal int limitToFirst;

        public static FirebaseParam Empty { get { return new FirebaseParam(); } }

        public FirebaseParam OrderByKey()
        {
            orderByKey = true;
            return this;
        }

        public FirebaseParam LimitToFirst(int limit)
        {
            limitToFirst = limit;
            return this;
        }
    }

    public class DataSnapshot
    {
        private string json;

        public DataSnapshot(Dictionary<string, JsonElement> data)
        {
            json = JsonSerializer.Serialize(data);
        }

        public T Value<T>()
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }

    public class Firebase
    {
        public event Action<Firebase, DataSnapshot> OnGetSuccess;

        /// <summary>
        /// host and credential are ignored here; the real library sends its requests to that host
        /// with that credential.
        /// </summary>
        public static Firebase CreateNew(string host, string credential)
        {
            return new Firebase();
        }

        public void GetValue(FirebaseParam query)
        {
            string path = Environment.GetEnvironmentVariable("FIREBASE_DB") ?? "firebase.json";
            if (!File.Exists(path))
            {
                return;
            }
            Dictionary<string, JsonElement> data = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path));
            IEnumerable<string> keys = data.Keys;
            if (query.orderByKey)
            {
                keys = keys.OrderBy(k => int.TryParse(k, out int n) ? n : int.MaxValue + 1L).ThenBy(k => k, StringComparer.Ordinal);
            }
            if (query.limitToFirst > 0)
            {
                keys = keys.Take(query.limitToFirst);
            }
            OnGetSuccess?.Invoke(this, new DataSnapshot(keys.ToDictionary(k => k, k => data[k])));
        }
    }
}
