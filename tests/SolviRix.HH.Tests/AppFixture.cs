using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.ANDROID.Source.Services.Concrete;
using SolviRix.HH.Core.Models.Helpers;
using SolviRix.HH.Core.Models.Pages;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolviRix.HH.Tests;

/// <summary>
/// One server stand-in (on a free loopback port, with its own database file) and one app on the
/// console host's device pieces, shared by every test: MAUI's Application and the popup stack are
/// process-wide.
/// </summary>
public sealed class AppFixture : IAsyncLifetime
{
    Process server;
    public AppHost Host { get; private set; }
    public string Url { get; private set; }
    public string DataDir { get; } = Path.Combine(Path.GetTempPath(), "hh-tests-" + Guid.NewGuid().ToString("N"));

    public async Task InitializeAsync()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = $"http://127.0.0.1:{port}/";

        // tests/SolviRix.HH.Tests/bin/<Configuration>/net10.0 -> stubs/WmsServer/bin/<Configuration>/net10.0
        var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
        string root = bin.Parent.Parent.Parent.Parent.Parent.FullName;
        string serverDll = Path.Combine(root, "stubs", "WmsServer", "bin", bin.Parent.Name, bin.Name, "WmsServer.dll");
        Directory.CreateDirectory(DataDir);
        server = Process.Start(new ProcessStartInfo("dotnet")
        {
            ArgumentList = { serverDll, "--urls", Url.TrimEnd('/'), "--db", Path.Combine(DataDir, "wms.db") },
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        });
        server.OutputDataReceived += (_, _) => { };
        server.ErrorDataReceived += (_, _) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        using var http = new HttpClient();
        for (int i = 0; ; i++)
        {
            try { if ((await http.GetAsync(Url + "api/test")).IsSuccessStatusCode) break; }
            catch (HttpRequestException) when (i < 100) { await Task.Delay(200); }
        }
        Host = await AppHost.StartAsync(Path.Combine(DataDir, "device"));
        await Host.IdleAsync();
    }

    public Task DisposeAsync()
    {
        server?.Kill(true);
        return Task.CompletedTask;
    }

    public T Service<T>() => Application.Current.Handler.MauiContext.Services.GetRequiredService<T>();

    /// <summary>
    /// Sets what the Start screen sets after its licence check (base URL, language, company,
    /// warehouse, the local messages); with a personnel number, also what Login sets (personnel and
    /// token), through the app's own API service.
    /// </summary>
    public Task BehindLicence(int personelNo = 0, string password = null, string depo = "10") => Host.RunAsync(async () =>
    {
        Common.baseUrl = Url;
        Common.language = "TRK";
        Common.Company = "01";
        Common.UserDepo = depo;
        Common.warehouseName = depo == "10" ? "Merkez Depo" : "Fabrika Depo";
        Common.token = null;
        var api = new APIService();
        var messages = await api.GetDataAsync("api/Resource/GetDBMessages?Language=TRK");
        await Service<IResourcesService>().RecreateAllMessages(JsonConvert.DeserializeObject<List<ResourceMessageModel>>(messages.data.ToString()));
        if (personelNo == 0)
            return;
        var personel = await api.GetDataAsync($"api/StartSource/GetPersonel?sirket=01&personelNo={personelNo}");
        Common.personel = JsonConvert.DeserializeObject<TPERSONELClass>(personel.data.ToString());
        var token = await api.PostDataAsync("api/Auth/GetToken", new StringContent(JsonConvert.SerializeObject(new TokenRequest
        {
            company = "01", warehouse = depo, language = "TRK", personelno = personelNo, password = password
        }), Encoding.UTF8, "application/json"));
        Common.token = JsonConvert.DeserializeObject<SolviRix.HH.ANDROID.Source.Helpers.TokenResultModel>(token.data.ToString()).token;
    });

    /// <summary>
    /// Brings the app back to its first screen for the next test: no popup, settings cleared, the
    /// Shell at its root, whose Start screen then finds no settings and opens Settings.
    /// </summary>
    public async Task Reset()
    {
        // An app that has quit is started again, as the device would.
        if (Host.QuitRequested)
            Host = await AppHost.StartAsync(Path.Combine(DataDir, "device"));
        await Host.RunAsync(async () =>
        {
            foreach (var popup in Mopups.Services.MopupService.Instance.PopupStack.Reverse())
                await Mopups.Services.MopupService.Instance.RemovePageAsync(popup);
            // An alert popup disables the page under it until its button is pressed.
            foreach (var page in Shell.Current.Navigation.NavigationStack.Where(p => p != null))
                page.IsEnabled = true;
            await Service<ISettingsService>().SetSecureStorage("APIUrl", "");
            await Shell.Current.Navigation.PopToRootAsync();
        });
        await Host.IdleAsync();
        Host.AlertAnswer = null;
    }

    /// <summary>Opens a registered route through the app's own Shell and waits until it shows.</summary>
    public async Task<Page> Open(string route, IDictionary<string, object> parameters = null)
    {
        await Host.RunAsync(() => parameters == null ? Shell.Current.GoToAsync(route) : Shell.Current.GoToAsync(route, parameters));
        await Host.IdleAsync();
        return Host.CurrentPage;
    }

    /// <summary>Runs one host command (type N text | tap N | pick N M | back | yes | no) and returns the screen.</summary>
    public Task<string> Do(string command) => Host.ExecuteAsync(command);
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture> { }

/// <summary>Base of the tests: each starts from the app's first screen (see AppFixture.Reset).</summary>
[Collection("app")]
public abstract class AppTest(AppFixture app) : IAsyncLifetime
{
    protected readonly AppFixture app = app;
    public Task InitializeAsync() => app.Reset();
    public Task DisposeAsync() => Task.CompletedTask;
}
