/*
 * Stores the server's messages on the device in SQLite and answers lookups from it. Every call
 * opens its own connection to resources.db3 and creates the table if it is missing, so the first
 * use of any method creates the store. RecreateAllMessages replaces the whole set. The lookups
 * pass codes as parameters, and GetMessage falls back to the code itself.
 */
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using Microsoft.Data.Sqlite;
using Microsoft.Maui.Storage;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

namespace SolviRix.HH.ANDROID.Source.Services.Concrete
{
    /// <summary>
    /// The server's messages kept on the device in a SQLite table (named by ResourceMessageModel's
    /// [Table]) in the app's data folder; a code with no stored message gives the code itself.
    /// </summary>
    public class ResourcesService : IResourcesService
    {
        /// <summary>
        /// Read once through reflection. ResourceMessageModel must carry [Table], otherwise the
        /// first use of this class fails.
        /// </summary>
        static readonly string table = typeof(ResourceMessageModel).GetCustomAttribute<TableAttribute>().Name;

        SqliteConnection Open()
        {
            var con = new SqliteConnection("Data Source=" + Path.Combine(FileSystem.AppDataDirectory, "resources.db3"));
            con.Open();
            // Kod is the primary key, so each code holds at most one message.
            Command(con, $"CREATE TABLE IF NOT EXISTS [{table}] (Lang TEXT, Kod TEXT PRIMARY KEY, Value TEXT)").ExecuteNonQuery();
            return con;
        }

        static SqliteCommand Command(SqliteConnection con, string sql, params (string name, object value)[] prms)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            foreach (var (name, value) in prms)
                cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return cmd;
        }

        static List<ResourceMessageModel> Read(SqliteCommand cmd)
        {
            var list = new List<ResourceMessageModel>();
            using var rd = cmd.ExecuteReader();
            while (rd.Read())
                list.Add(new ResourceMessageModel { Lang = rd.IsDBNull(0) ? null : rd.GetString(0), Kod = rd.GetString(1), Value = rd.IsDBNull(2) ? null : rd.GetString(2) });
            return list;
        }

        public async Task RecreateAllMessages(List<ResourceMessageModel> messages)
        {
            using var con = Open();
            // The delete and the inserts share one transaction. If anything fails before Commit,
            // the transaction is not committed and the old messages remain.
            using var tr = con.BeginTransaction();
            Command(con, $"DELETE FROM [{table}]").ExecuteNonQuery();
            // INSERT OR REPLACE keeps the last message when a code repeats in the input.
            foreach (var m in messages)
                Command(con, $"INSERT OR REPLACE INTO [{table}] (Lang, Kod, Value) VALUES ($lang, $kod, $value)", ("$lang", m.Lang), ("$kod", m.Kod), ("$value", m.Value)).ExecuteNonQuery();
            tr.Commit();
        }

        public async Task<List<ResourceMessageModel>> GetAllMessages()
        {
            using var con = Open();
            return Read(Command(con, $"SELECT Lang, Kod, Value FROM [{table}] ORDER BY Kod"));
        }

        public async Task<int> GetMessageCount()
        {
            using var con = Open();
            return Convert.ToInt32(Command(con, $"SELECT COUNT(*) FROM [{table}]").ExecuteScalar());
        }

        public async Task<string> GetMessageLang()
        {
            using var con = Open();
            // The language of whichever row comes first, or null when the table is empty.
            return Command(con, $"SELECT Lang FROM [{table}] LIMIT 1").ExecuteScalar() as string;
        }

        public string GetMessage(string kod)
        {
            using var con = Open();
            // A missing row or a NULL Value gives the code back. For example, GetMessage("btnOk")
            // with no stored row returns "btnOk".
            return Command(con, $"SELECT Value FROM [{table}] WHERE Kod = $kod", ("$kod", kod)).ExecuteScalar() as string ?? kod;
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task.
        /// </summary>
        public async Task<string> GetMessageAsync(string kod) => GetMessage(kod);

        public async Task<List<ResourceMessageModel>> GetMessages(List<string> kods)
        {
            using var con = Open();
            // One parameter per code. For example, ["a","b"] gives "IN ($k0, $k1)". Codes with no
            // stored message are simply absent from the result.
            var names = kods.Select((k, i) => "$k" + i).ToList();
            return Read(Command(con, $"SELECT Lang, Kod, Value FROM [{table}] WHERE Kod IN ({string.Join(", ", names)})", names.Zip(kods, (n, k) => (n, (object)k)).ToArray()));
        }
    }
}
