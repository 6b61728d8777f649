// Stand-in for the Parse SDK and its server, behind RankManager's leaderboard. The server's rows live in a
// plain text file in the save folder (ParseServer.txt): one row a line, its class name, then tab-separated
// key=value fields; a field that reads as a whole number is stored as a number, as Parse stores ints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		static readonly object store = new object();
		readonly string className;
		internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		int row = -1;

		public ParseObject(string className) { this.className = className; }

		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "ParseServer.txt"); } }

		public object this[string key]
		{
			get { return fields[key]; }
			set { fields[key] = value; }
		}

		/// <summary>Converts stored numbers as Parse does: an int stored, a double read.</summary>
		public T Get<T>(string key) { return (T)Convert.ChangeType(fields[key], typeof(T), CultureInfo.InvariantCulture); }

		/// <summary>Stores a new row, or updates the row this object was read from.</summary>
		public Task SaveAsync()
		{
			lock (store)
			{
				List<string> lines = ReadLines();
				string line = className + string.Concat(fields.Select(f => "\t" + f.Key + "=" + Convert.ToString(f.Value, CultureInfo.InvariantCulture)));
				if (row < 0) { row = lines.Count; lines.Add(line); }
				else lines[row] = line;
				File.WriteAllLines(FilePath, lines);
			}
			return Task.CompletedTask;
		}

		static List<string> ReadLines() { return File.Exists(FilePath) ? File.ReadAllLines(FilePath).ToList() : new List<string>(); }

		internal static List<ParseObject> Rows(string className)
		{
			lock (store)
			{
				List<string> lines = ReadLines();
				List<ParseObject> rows = new List<ParseObject>();
				for (int i = 0; i < lines.Count; i++)
				{
					string[] parts = lines[i].Split('\t');
					if (parts[0] != className) continue;
					ParseObject o = new ParseObject(className) { row = i };
					foreach (string part in parts.Skip(1))
					{
						int eq = part.IndexOf('=');
						string value = part.Substring(eq + 1);
						o.fields[part.Substring(0, eq)] = long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long n) ? (object)n : value;
					}
					rows.Add(o);
				}
				return rows;
			}
		}

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		string orderKey, whereKey;
		object whereValue;
		int limit = 100;

		public ParseQuery(string className) { this.className = className; }

		public ParseQuery<T> OrderByDescending(string key) { orderKey = key; return this; }
		public ParseQuery<T> Limit(int count) { limit = count; return this; }
		public ParseQuery<T> WhereEqualTo(string key, object value) { whereKey = key; whereValue = value; return this; }

		/// <summary>The class's rows that match, in the order asked for, at most limit of them (Parse's default page
		/// is 100). A server that can't answer gives a faulted task, as Parse does.</summary>
		public Task<IEnumerable<T>> FindAsync()
		{
			try
			{
				IEnumerable<ParseObject> rows = ParseObject.Rows(className);
				if (whereKey != null) rows = rows.Where(r => r.fields.TryGetValue(whereKey, out object v) && Convert.ToString(v, CultureInfo.InvariantCulture) == Convert.ToString(whereValue, CultureInfo.InvariantCulture));
				if (orderKey != null) rows = rows.OrderByDescending(r => r.Get<double>(orderKey));
				return Task.FromResult(rows.Take(limit).Cast<T>());
			}
			catch (Exception e) { return Task.FromException<IEnumerable<T>>(e); }
		}
	}

	public class ParseUser : ParseObject
	{
		public ParseUser() : base("_User") { }

		public string Username;

		/// <summary>Null until the host signs a user in.</summary>
		public static ParseUser CurrentUser;

		/// <summary>Host API, not Parse's: signs a user in, as the real login would.</summary>
		public static void LogInAs(string username) { CurrentUser = string.IsNullOrEmpty(username) ? null : new ParseUser { Username = username }; }
	}
}
