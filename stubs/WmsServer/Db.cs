// Stand-in for the WMS REST server and its SQL Server database: the SQLite connection, the text
// rewrites that let the app's SQL Server dialect run on SQLite, and the dbo.ex_func_* functions.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace WmsServer;

public sealed class Db : IDisposable
{
    public static string File;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly SqliteConnection con;

    Db()
    {
        con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = File }.ToString());
        con.Open();
        // Gives text in the form yyyy-MM-dd HH:mm:ss, whereas SQL Server's GETDATE returns a
        // datetime value that also carries fractions of a second.
        con.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), false);
        con.CreateFunction("ex_left", (string s, int n) => s?[..Math.Min(n, s.Length)]);
        // A value that cannot be read as a date gives null here, where SQL Server's DATEDIFF
        // raises a conversion error for a string that is not a date.
        con.CreateFunction("ex_datediff_day", (object a, object b) => Date(a) is { } x && Date(b) is { } y ? (int?)(y.Date - x.Date).Days : null, false);
        con.CreateFunction("ex_func_FormatCell", (string korid, string yon, long kat, long goz, string q) => $"{q}{korid}{yon}{goz:000}{q}{kat:00}");
        con.CreateFunction("ex_func_ConvertDate", (object d, object tip) => (Date(d) ?? new DateTime(1900, 1, 1)).ToString("yyyy-MM-dd HH:mm:ss"));
        con.CreateFunction("ex_func_ConvertDateToStr", (object d) => Date(d) is { } x ? long.Parse(x.ToString("yyyyMMdd")) : 0L);
        con.CreateFunction("ex_func_GetSKUBarcode", (string sirket, string sku) =>
            Str(Scalar("SELECT SBBARK FROM SKUBARCODE WHERE SBSKOD=@p0 AND SBSKU=@p1 ORDER BY SBDEF DESC", sirket, sku)), false);
        con.CreateFunction("ex_func_GetSKUUnit", (string sirket, string sku, long sira) =>
            Str(Scalar("SELECT SUUNIT FROM SKUUNIT WHERE SUSKOD=@p0 AND SUSKU=@p1 AND SUSIRA=@p2", sirket, sku, sira)), false);
        con.CreateFunction("ex_func_GetSKUPalTip", (string sirket, string depo, string sku) =>
            Str(Scalar("SELECT SPPKOD FROM SKUPALP WHERE SPSKOD=@p0 AND SPMKOD=@p2 AND ifnull(SPDEPO,'') IN ('',@p1) AND ifnull(SPSTAT,0)=0 ORDER BY SPDEF DESC, SPDEPO DESC", sirket, depo, sku)), false);
        con.CreateFunction("ex_func_GetSKUPalStd", (string sirket, string depo, string sku, string tip) =>
            Convert.ToDouble(Scalar("SELECT ifnull(MAX(SPPMIK),0) FROM SKUPALP WHERE SPSKOD=@p0 AND SPMKOD=@p2 AND SPPKOD=@p3 AND ifnull(SPDEPO,'') IN ('',@p1)", sirket, depo, sku, tip), Inv), false);
        // Newest production date (expiry date for FEFO SKUs) of the SKU's active pallets: an entry may not be older.
        con.CreateFunction("ex_func_GetSKU_MinTar", (string sirket, string depo, string sku, string tarTip) =>
            Convert.ToInt64(Scalar("SELECT ifnull(MAX(CASE WHEN @p3='1' THEN TSKT ELSE TURTAR END),0) FROM PAL_ACTIVE WHERE TSIRKD=@p0 AND TDEPO=@p1 AND TSKU=@p2 AND TPSTAT=1", sirket, depo, sku, tarTip)), false);
        con.CreateFunction("ex_func_GetSKU_MaxTar", (string sirket, string depo, string sku) =>
            Convert.ToInt64(Scalar("SELECT ifnull(MAX(TURTAR),0) FROM PAL_ACTIVE WHERE TSIRKD=@p0 AND TDEPO=@p1 AND TSKU=@p2 AND TPSTAT=1", sirket, depo, sku)), false);
    }

    public static Db Open() => new();
    public void Dispose() => con.Dispose();

    public static void Create(string dir)
    {
        SqliteConnection.ClearAllPools();
        foreach (var f in new[] { File, File + "-journal", File + "-wal", File + "-shm" })
            if (System.IO.File.Exists(f)) System.IO.File.Delete(f);
        using var db = Open();
        db.Exec(System.IO.File.ReadAllText(Path.Combine(dir, "schema.sql")) + System.IO.File.ReadAllText(Path.Combine(dir, "seed.sql")));
    }

    SqliteCommand Cmd(string sql, object[] args)
    {
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd;
    }

    public object Scalar(string sql, params object[] args)
    {
        using var cmd = Cmd(sql, args);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    public int Exec(string sql, params object[] args)
    {
        using var cmd = Cmd(sql, args);
        return cmd.ExecuteNonQuery();
    }

    /// <summary>Rows of the first statement that returns columns; statements without columns are only executed.</summary>
    public List<Dictionary<string, object>> Rows(string sql, params object[] args)
    {
        using var cmd = Cmd(sql, args);
        using var r = cmd.ExecuteReader();
        List<Dictionary<string, object>> rows = null;
        do
        {
            if (rows != null || r.FieldCount == 0) continue;
            rows = [];
            while (r.Read())
                rows.Add(Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, i => r.IsDBNull(i) ? null : r.GetValue(i)));
        } while (r.NextResult());
        return rows ?? [];
    }

    public Dictionary<string, object> Row(string sql, params object[] args) => Rows(sql, args).FirstOrDefault();

    public void Tran(Action a)
    {
        using var t = con.BeginTransaction();
        a();
        t.Commit();
    }

    public string Message(string lang, string kod) =>
        Str(Scalar("SELECT Value FROM tbl_MESSAGES WHERE Kod=@p1 ORDER BY Lang=@p0 DESC, Lang='TRK' DESC", lang, kod)) is { Length: > 0 } s ? s : kod;

    public static string Str(object v) => v switch { null => "", double d => d.ToString(Inv), _ => Convert.ToString(v, Inv) };

    /// <summary>A date from yyyyMMdd (number or text) or from date text; null when there is none.</summary>
    public static DateTime? Date(object v)
    {
        var s = Str(v).Trim();
        if (DateTime.TryParseExact(s, "yyyyMMdd", Inv, DateTimeStyles.None, out var d)) return d;
        return s.Length > 8 && DateTime.TryParse(s, Inv, DateTimeStyles.None, out d) ? d : null;
    }

    static readonly (Regex re, string to)[] Rewrites = new (string, string)[]
    {
        (@"\bN(?=\uE000)", ""),                                          // N'..' -> '..'
        (@"\s*\bwith\s*\(\s*nolock\s*\)", " "),
        (@"\bIsNull\s*\(", "ifnull("),
        (@"(\[\w+\]|\b\w+)\s*\.\s*(\[dbo\]|dbo)\s*\.", ""),             // [db].[dbo]. prefix
        (@"\b(\[dbo\]|dbo)\s*\.", ""),                                    // dbo. prefix
        (@"\bDATEDIFF\s*\(\s*DAY\s*,", "ex_datediff_day("),
        (@"\bLeft\s*\(", "ex_left("),
        (@"(ex_func_ConvertDate\s*\([^()]*\))\s*([-+])\s*(\w+)", "datetime($1, '$2' || ($3) || ' days')"), // date +/- days
        (@"\r?\n\s*(?=(update|insert|delete)\b)", ";\n"),                // T-SQL batches without ';'
    }.Select(x => (new Regex(x.Item1, RegexOptions.IgnoreCase), x.Item2)).ToArray();

    static readonly Regex Literal = new("'(?:[^']|'')*'"), Placeholder = new(@"\uE000(\d+)\uE001"),
        Top = new(@"\bselect\s+top\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase),
        UpdateFrom = new(@"^\s*update\s+(\w+)\s+set\s+(.+?)\s+from\s+\1\s+(?:inner\s+)?join\s+(\w+)\s+on\s+(.+?)\s+where\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    /// <summary>SQL Server text to SQLite text; string literals are set aside so that no rewrite touches them.</summary>
    public static string Rewrite(string sql)
    {
        var lits = new List<string>();
        var s = Literal.Replace(sql, m => { lits.Add(m.Value); return $"\uE000{lits.Count - 1}\uE001"; });
        foreach (var (re, to) in Rewrites) s = re.Replace(s, to);
        s = UpdateFrom.Replace(s, "UPDATE $1 SET $2 FROM $3 WHERE ($4) AND ($5)");
        string limit = null;
        s = Top.Replace(s, m => { limit ??= m.Groups[1].Value; return "SELECT "; }, 1);
        if (limit != null) s = s.TrimEnd().TrimEnd(';') + " LIMIT " + limit;
        return Placeholder.Replace(s, m => lits[int.Parse(m.Groups[1].Value)]);
    }
}
