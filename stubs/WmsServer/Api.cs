// Stand-in for the WMS REST server and its SQL Server database: the request context (query,
// body, bearer session, database) and the MyAPIResult envelope every endpoint answers with.
using System.Globalization;
using System.Text;
using EllevelIntegrationLibrary.Helpers;
using Newtonsoft.Json;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;

namespace WmsServer;

public class ApiError(string message, int status = 200) : Exception(message)
{
    public int Status { get; } = status;
}

/// <summary>Who is signed in; the bearer token is this record encrypted with the shared Crypto.</summary>
public record Session(int Personel, string Company, string Depo, string Lang, DateTime Expires)
{
    public string Token() => new Crypto().EncryptString(JsonConvert.SerializeObject(this));

    public static Session From(HttpRequest request)
    {
        var auth = request.Headers.Authorization.ToString();
        if (!auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
        try
        {
            var s = JsonConvert.DeserializeObject<Session>(new Crypto().DecryptString(auth[7..].Trim()));
            return s.Expires > DateTime.Now ? s : null;
        }
        catch (Exception) { return null; }
    }
}

public class Req(HttpContext http, string body, Db db)
{
    public Db Db { get; } = db;
    Session session;

    public string Q(string name) => http.Request.Query[name].ToString();
    public double QD(string name) => double.TryParse(Q(name), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : 0;
    public int QI(string name) => (int)QD(name);
    public T Body<T>() => JsonConvert.DeserializeObject<T>(body) ?? throw new ApiError("Empty request body.");

    /// <summary>Plain text of an encrypted body, sent as an EncryptedRequest, a JSON string or the bare cipher text.</summary>
    public string Decrypted()
    {
        var t = body.Trim();
        if (t.StartsWith('{')) t = Body<EncryptedRequest>().encrText;
        else if (t.StartsWith('"')) t = JsonConvert.DeserializeObject<string>(t);
        return new Crypto().DecryptString(t);
    }

    public Session S => session ??= Session.From(http.Request) ?? throw new ApiError(Msg("errOturumYok"), 401);
    public string Lang => Session.From(http.Request)?.Lang ?? "TRK";
    public string Msg(string kod) => Db.Message(Lang, kod);
    public ApiError Err(string kod) => new(Msg(kod));
}

public static class Api
{
    public static void Get(this WebApplication app, string path, Func<Req, object> f) => app.MapGet(path, (Func<HttpContext, Task<IResult>>)(c => Handle(c, f)));
    public static void Post(this WebApplication app, string path, Func<Req, object> f) => app.MapPost(path, (Func<HttpContext, Task<IResult>>)(c => Handle(c, f)));

    /// <summary>data as JSON text inside a string, for callers that read it with DeserializeObject&lt;string&gt;.</summary>
    public static string JsonText(object v) => JsonConvert.SerializeObject(v);

    static async Task<IResult> Handle(HttpContext c, Func<Req, object> f)
    {
        var body = HttpMethods.IsPost(c.Request.Method) ? await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync() : "";
        MyAPIResult res;
        int status = 200;
        try
        {
            using var db = Db.Open();
            var data = f(new Req(c, body, db));
            res = data as MyAPIResult ?? new MyAPIResult { data = data };
        }
        catch (Exception e)
        {
            res = new MyAPIResult { success = false, message = e.Message };
            status = (e as ApiError)?.Status ?? 200;
        }
        return Results.Content(JsonConvert.SerializeObject(res), "application/json", Encoding.UTF8, status);
    }
}
