// Stands in for the Android device and MAUI's renderer: starts the app as the device would, gives
// its window and shell handlers, shows alerts and screens as text and drives the controls.
using System.Collections;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Mopups.Services;

namespace SolviRix.HH.Host;

public sealed class AppHost
{
    static readonly UiLoop loop = new();
    Window window;
    readonly List<string> events = new();
    (string text, TaskCompletionSource<bool> answer)? question;

    /// <summary>Every alert the app showed, as "Title: message [buttons]" (with the answer given).</summary>
    public List<string> Alerts { get; } = new();
    /// <summary>Exceptions that reached the UI loop (a device would crash on them).</summary>
    public List<string> Errors { get; } = new();
    /// <summary>Answer given at once to alerts with accept and cancel; null keeps them open for "yes" / "no".</summary>
    public bool? AlertAnswer { get; set; }
    public bool QuitRequested { get; private set; }
    public Page CurrentPage => OnUi(() => (Page)MopupService.Instance.PopupStack.LastOrDefault() ?? Shell.Current?.CurrentPage);

    /// <summary>Starts the app on the UI thread as the device does, with its data under dataDir, and waits until it is idle.</summary>
    public static async Task<AppHost> StartAsync(string dataDir)
    {
        var host = new AppHost();
        loop.OnError = ex => { lock (host.Errors) host.Errors.Add(ex.ToString()); Console.Error.WriteLine("UI error: " + ex); };
        new HostDevice(dataDir).Install();
        DispatcherProvider.SetCurrent(loop);
        await loop.Run(async () =>
        {
            // A new start begins as a new process would: no routes and no popups left from an earlier one.
            typeof(Routing).GetMethod("Clear", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            foreach (var popup in MopupService.Instance.PopupStack.ToList()) await MopupService.Instance.RemovePageAsync(popup);
            var mauiApp = SolviRix.HH.ANDROID.MauiProgram.CreateMauiApp();
            var context = new MauiContext(new HostServices(mauiApp.Services.CreateScope().ServiceProvider, host.ShowAlert));
            var app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
            app.Handler = Connect(new HostAppHandler(() => host.QuitRequested = true), context);
            host.window = (Window)((IApplication)app).CreateWindow(new ActivationState(context));
            host.window.Handler = Connect(new HostWindowHandler(), context);
            host.window.Page.Handler = Connect(new HostViewHandler(), context);
            // Pages shown later get a handler too, as a renderer gives them (alerts need it).
            app.DescendantAdded += (_, e) => { if (e.Element is Page { Handler: null } page) page.Handler = Connect(new HostViewHandler(), context); };
            ((IWindow)host.window).Created();
            ((IWindow)host.window).Activated();
            // Screen changes go to the console log as the shell reports them, and the first page as it
            // is realised (placed before what its appearing did; the shell's late report of it is left out).
            var shell = (Shell)host.window.Page;
            shell.Navigated += (_, e) => { if (e.Source != ShellNavigationSource.ShellItemChanged) lock (host.events) host.events.Add("-> " + shell.CurrentPage.GetType().Name); };
            var at = host.events.Count;
            var first = ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
            lock (host.events) host.events.Insert(at, "-> " + first.GetType().Name);
            ((IPageController)shell).SendAppearing();
            return 0;
        });
        await host.IdleAsync();
        return host;
    }

    static T Connect<T>(T handler, IMauiContext context) where T : IElementHandler { handler.SetMauiContext(context); return handler; }

    public Task RunAsync(Func<Task> work) => loop.Run(async () => { await work(); return 0; });
    public Task<T> RunAsync<T>(Func<Task<T>> work) => loop.Run(work);
    static T OnUi<T>(Func<T> read) { T result = default; loop.Send(_ => result = read(), null); return result; }

    /// <summary>Waits until the UI loop has had no work and no HTTP call in flight for quietMs (at most 30 s).</summary>
    public async Task IdleAsync(int quietMs = 300)
    {
        for (var end = Environment.TickCount64 + 30000; !loop.Idle(quietMs) && Environment.TickCount64 < end;) await Task.Delay(20);
    }

    public async Task<bool> WaitForAsync(Func<bool> cond, int timeoutMs = 10000)
    {
        for (var end = Environment.TickCount64 + timeoutMs; Environment.TickCount64 < end; await Task.Delay(50))
            if (OnUi(cond)) return true;
        return false;
    }

    Task<bool> ShowAlert(Page page, AlertArguments a)
    {
        var text = $"{a.Title}: {a.Message} [{string.Join(" / ", new[] { a.Accept, a.Cancel }.Where(b => b != null))}]";
        if (a.Accept == null || a.Cancel == null) { Log(text); return Task.FromResult(a.Accept != null); }
        if (AlertAnswer is bool answer) { Log(text + (answer ? " -> yes" : " -> no")); return Task.FromResult(answer); }
        question = (text, new TaskCompletionSource<bool>());
        return question.Value.answer.Task;
    }

    void Answer(bool yes)
    {
        var (text, answer) = question.Value;
        question = null;
        Log(text + (yes ? " -> yes" : " -> no"));
        answer.SetResult(yes);
    }

    void Log(string alert) { lock (events) { Alerts.Add(alert); events.Add("!! " + alert); } }

    /// <summary>The top popup or else the current Shell page as text, its controls numbered as the commands take them.</summary>
    public string Render() => OnUi(() =>
    {
        var sb = new StringBuilder();
        var page = CurrentPage;
        if (page == null) return "(no page)";
        sb.AppendLine($"== {(page is Mopups.Pages.PopupPage ? "popup " : "")}{page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"")}{(page.IsEnabled ? "" : " (disabled)")} ==");
        Walk(page, sb, new List<View>());
        if (question != null) sb.AppendLine($"?? {question.Value.text}  -> answer yes or no");
        return sb.ToString();
    });

    static List<View> Controls(Page page)
    {
        var controls = new List<View>();
        Walk(page, new StringBuilder(), controls);
        return controls;
    }

    static void Walk(Element e, StringBuilder sb, List<View> controls)
    {
        if (e is VisualElement { IsVisible: false }) return;
        string Num(View v) { controls.Add(v); return $"[{controls.Count}]" + (v.IsEnabled ? "" : " (disabled)"); }
        switch (e)
        {
            case Label l:
                if (!string.IsNullOrWhiteSpace(l.Text)) sb.AppendLine("  " + l.Text);
                break;
            case Entry en:
                sb.AppendLine($"  {Num(en)} entry{(string.IsNullOrEmpty(en.Placeholder) ? "" : " (" + en.Placeholder + ")")}: {(en.IsPassword ? new string('*', en.Text?.Length ?? 0) : en.Text)}{(en.IsReadOnly ? " (read-only)" : "")}");
                break;
            case Button b:
                sb.AppendLine($"  {Num(b)} button \"{b.Text}\"");
                break;
            case Picker p:
                sb.AppendLine($"  {Num(p)} picker{(string.IsNullOrEmpty(p.Title) ? "" : " (" + p.Title + ")")}: {p.SelectedItem}  items: {string.Join(" | ", p.Items.Select((s, i) => $"{i + 1}. {s}"))}");
                break;
            case DatePicker d:
                sb.AppendLine($"  date: {d.Date:dd.MM.yyyy}");
                break;
            case ListView lv:
                var rows = Rows(lv);
                sb.AppendLine($"  {Num(lv)} list, {rows.Count} rows{(lv.SelectedItem == null ? "" : ", row " + (rows.FindIndex(r => Equals(r.item, lv.SelectedItem)) + 1) + " selected")}");
                for (var i = 0; i < rows.Count; i++) sb.AppendLine($"      {i + 1}. {rows[i].text}");
                break;
            case ActivityIndicator { IsRunning: true }:
                sb.AppendLine("  (busy)");
                break;
            default:
                foreach (var child in ((IVisualTreeElement)e).GetVisualChildren()) if (child is Element c) Walk(c, sb, controls);
                break;
        }
    }

    /// <summary>Each item as its template shows it: the template's content bound to the item, its visible labels.</summary>
    static List<(object item, string text)> Rows(ListView lv)
    {
        var rows = new List<(object, string)>();
        foreach (var item in lv.ItemsSource as IEnumerable ?? Array.Empty<object>())
        {
            var text = item?.ToString();
            if (lv.ItemTemplate?.CreateContent() is ViewCell { View: not null } cell)
            {
                cell.BindingContext = item;
                var sb = new StringBuilder();
                Walk(cell.View, sb, new List<View>());
                text = string.Join(" | ", sb.ToString().Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0));
            }
            rows.Add((item, text));
        }
        return rows;
    }

    public const string Help = "commands: type N text | tap N | pick N M | back | yes | no | quit | help   (N = control number, M = row or item)";

    /// <summary>Runs one typed command on the UI thread, waits until idle, and returns the new alerts and the screen.</summary>
    public async Task<string> ExecuteAsync(string command)
    {
        var parts = (command ?? "").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        var verb = parts.Length > 0 ? parts[0].ToLowerInvariant() : "";
        string reply = null;
        if (verb is "help" or "?") reply = Help;
        else if (verb != "") reply = await loop.Run(() => Task.FromResult(Do(verb, parts)));
        await IdleAsync();
        var sb = new StringBuilder();
        if (reply != null) sb.AppendLine(reply);
        lock (events) { events.ForEach(e => sb.AppendLine(e)); events.Clear(); }
        sb.Append(QuitRequested ? "(the app has quit)\n" : Render());
        return sb.ToString();
    }

    string Do(string verb, string[] parts)
    {
        if (question != null)
        {
            if (verb is "yes" or "no" or "back") { Answer(verb == "yes"); return null; }
            return "answer the alert first: yes or no";
        }
        if (verb == "quit") { Application.Current.Quit(); return null; }
        if (verb == "back")
        {
            if (MopupService.Instance.PopupStack.LastOrDefault() is Page popup) popup.SendBackButtonPressed();
            else if (!window.Page.SendBackButtonPressed())
            {
                if (Shell.Current.Navigation.NavigationStack.Count < 2) return "first page: back would leave the app here (quit ends it)";
                Shell.Current.GoToAsync("..");
            }
            return null;
        }
        if (verb is not ("type" or "tap" or "pick")) return "unknown command. " + Help;
        var controls = Controls(CurrentPage);
        if (parts.Length < 2 || !int.TryParse(parts[1], out var n) || n < 1 || n > controls.Count) return $"no control {(parts.Length > 1 ? parts[1] : "")} on this screen";
        var control = controls[n - 1];
        if (!control.IsEnabled) return $"control {n} is disabled";
        switch (verb, control)
        {
            case ("type", Entry entry):
                if (entry.IsReadOnly) return $"entry {n} is read-only";
                // The platform text box shows the text transformed, and hands that back as Text.
                entry.Text = entry.UpdateFormsText(parts.Length > 2 ? parts[2] : "", entry.TextTransform);
                entry.SendCompleted();
                return null;
            case ("tap", Button button):
                ((IButtonController)button).SendClicked();
                return null;
            case ("pick", ListView or Picker):
                var count = control is ListView l ? Rows(l).Count : ((Picker)control).Items.Count;
                if (parts.Length < 3 || !int.TryParse(parts[2], out var m) || m < 1 || m > count) return $"no row {(parts.Length > 2 ? parts[2] : "")} in control {n}";
                if (control is ListView list) list.SelectedItem = Rows(list)[m - 1].item;
                else ((Picker)control).SelectedIndex = m - 1;
                return null;
            default:
                return $"control {n} is a {control.GetType().Name}: cannot {verb} it";
        }
    }
}

/// <summary>The app's services plus the renderer's alert, which MAUI looks up by key.</summary>
sealed class HostServices(IServiceProvider inner, Func<Page, AlertArguments, Task<bool>> alert) : IKeyedServiceProvider
{
    public object GetService(Type type) => inner.GetService(type);
    public object GetKeyedService(Type type, object key) =>
        key is "Microsoft.Maui.Controls.DisplayAlert" && type == alert.GetType() ? alert : (inner as IKeyedServiceProvider)?.GetKeyedService(type, key);
    public object GetRequiredKeyedService(Type type, object key) =>
        GetKeyedService(type, key) ?? throw new InvalidOperationException($"No service {type} under key {key}");
}

sealed class HostAppHandler(Action quit) : ApplicationHandler(Mapper,
    new CommandMapper<IApplication, ApplicationHandler>(CommandMapper) { ["Terminate"] = (_, _, _) => quit() })
{
    protected override object CreatePlatformElement() => new();
}

sealed class HostWindowHandler : WindowHandler
{
    protected override object CreatePlatformElement() => new();
}

sealed class HostViewHandler() : ViewHandler<IView, object>(ViewMapper)
{
    protected override object CreatePlatformView() => new();
}
