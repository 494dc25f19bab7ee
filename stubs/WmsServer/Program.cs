// Stand-in for the WMS REST server and its SQL Server database: a loopback-only ASP.NET Core
// minimal API over a SQLite file that is built anew at every start from schema.sql and seed.sql.
// Settings: --urls http://127.0.0.1:5080 (the default) and --db <file> (default: WmsServer.db in the temp folder).
using System.Net;
using SolviRix.HH.Core.Models.Helpers;
using SolviRix.HH.Core.Models.Pages;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;
using WmsServer;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var urls = builder.Configuration["urls"] ?? "http://127.0.0.1:5080";
foreach (var url in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
{
    var host = new Uri(url.Replace("*", "0.0.0.0").Replace("+", "0.0.0.0")).Host;
    if (host != "localhost" && !(IPAddress.TryParse(host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip)))
        throw new ArgumentException($"The WMS stand-in listens on loopback addresses only, not on {url}.");
}
builder.WebHost.UseUrls(urls);
Db.File = Path.GetFullPath(builder.Configuration["db"] ?? Path.Combine(Path.GetTempPath(), "WmsServer.db"));
Db.Create(AppContext.BaseDirectory);

var app = builder.Build();
app.Logger.LogInformation("WMS stand-in database: {File}", Db.File);

app.Get("api/test", r => new { DeviceID = r.Q("DeviceID"), DeviceName = r.Q("DeviceName"), Server = "WMS stand-in", Time = DateTime.Now });

// The licence check stays in force: no request and no setting passes it.
app.Post("api/Licence/CheckLicence", r =>
{
    var device = r.Body<DeviceInfoModel>();
    throw new ApiError(r.Db.Message(device.Language ?? "TRK", "errLisansGecersiz") + " (" + device.LicenceUser + ")");
});

app.Get("api/StartSource/GetFirstDepoList", r => r.Db.Rows("SELECT CASKOD, CADKOD, CADTN1 FROM WHMASTER ORDER BY CASKOD, CADKOD"));

app.Get("api/StartSource/GetCompany", r =>
    r.Db.Row("SELECT * FROM COMPANY WHERE CSKOD=@p0", r.Q("code")) ?? throw r.Err("errHHSirketYok"));

app.Get("api/StartSource/GetPersonel", r =>
{
    var p = r.Db.Row("SELECT PERSNO, PERADI, PERSTS, PERCAT FROM PERSONEL WHERE PERSRK=@p0 AND PERSNO=@p1 AND PERSTS=0", r.Q("sirket"), r.QD("personelNo"));
    if (p == null)
        return new MyAPIResult { message = r.Msg("errHHPersonelNotFound") };
    return new TPERSONELClass { nPERSNO = Convert.ToInt32(p["PERSNO"]), sPERADI = Db.Str(p["PERADI"]), nPERSTS = Convert.ToInt32(p["PERSTS"]), sPYYKOD = Db.Str(p["PERCAT"]) };
});

// The password comes in the body (personelNo, sifre), never in the address.
app.Post("api/StartSource/CheckPersonelPass", r =>
{
    var b = r.Body<Dictionary<string, string>>();
    return Convert.ToInt64(r.Db.Scalar("SELECT COUNT(1) FROM PERSONEL WHERE PERSNO=@p0 AND PERSFR=@p1 AND PERSTS=0", Convert.ToDouble(b["personelNo"]), b["sifre"])) > 0
        ? true : throw r.Err("errHHSifreHatali");
});

app.Post("api/Auth/GetToken", r =>
{
    var t = r.Body<TokenRequest>();
    var lang = string.IsNullOrEmpty(t.language) ? "TRK" : t.language;
    var ok = Convert.ToInt64(r.Db.Scalar("SELECT COUNT(1) FROM PERSONEL INNER JOIN WHMASTER ON CASKOD=PERSRK WHERE PERSRK=@p0 AND CADKOD=@p1 AND PERSNO=@p2 AND PERSFR=@p3 AND PERSTS=0",
        t.company, t.warehouse, t.personelno, t.password)) > 0;
    if (!ok)
    {
        var msg = r.Db.Message(lang, "errHHSifreHatali");
        return new MyAPIResult { success = false, message = msg, data = new { authenticateResult = false, message = msg } };
    }
    var s = new Session(t.personelno, t.company, t.warehouse, lang, DateTime.Now.AddHours(12));
    return new { authenticateResult = true, message = "Success", token = s.Token(), tokenExpireDate = s.Expires };
});

app.Get("api/Resource/GetMessageCount", r => r.Db.Scalar("SELECT COUNT(1) FROM tbl_MESSAGES WHERE Lang=@p0", r.Q("Language")));
app.Get("api/Resource/GetDBMessages", r => r.Db.Rows("SELECT Lang, Kod, Value FROM tbl_MESSAGES WHERE Lang=@p0 ORDER BY Kod", r.Q("Language")));

ShareSourceApi.Map(app);
DBProceduresApi.Map(app);
app.Run();
