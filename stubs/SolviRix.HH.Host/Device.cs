// Stands in for the Android device and MAUI's renderer: the device services (screen, device
// info, app folders, secure storage) and the one UI thread with its dispatcher.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace SolviRix.HH.Host;

/// <summary>A handheld's services, plugged in through MAUI's internal SetCurrent / SetDefault hooks.</summary>
sealed class HostDevice : IDeviceDisplay, IDeviceInfo, IFileSystem, ISecureStorage
{
    readonly string storeFile;
    readonly Dictionary<string, string> store;

    public HostDevice(string dataDir)
    {
        AppDataDirectory = Directory.CreateDirectory(Path.Combine(dataDir, "files")).FullName;
        CacheDirectory = Directory.CreateDirectory(Path.Combine(dataDir, "cache")).FullName;
        storeFile = Path.Combine(dataDir, "securestorage.json");
        store = File.Exists(storeFile) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(storeFile)) : new();
    }

    public void Install()
    {
        Hook(typeof(DeviceDisplay), "SetCurrent", this);
        Hook(typeof(DeviceInfo), "SetCurrent", this);
        Hook(typeof(FileSystem), "SetCurrent", this);
        Hook(typeof(SecureStorage), "SetDefault", this);
    }

    static void Hook(Type type, string name, object impl) =>
        type.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, [impl]);

    // Display: 1080 x 2400 pixels at density 3, portrait.
    public bool KeepScreenOn { get; set; }
    /// <summary>
    /// The display values are fixed and never change, where MAUI reads them from the device's
    /// screen.
    /// </summary>
    public DisplayInfo MainDisplayInfo { get; } = new(1080, 2400, 3, DisplayOrientation.Portrait, DisplayRotation.Rotation0, 60);
    /// <summary>
    /// Handlers are dropped and the event is never raised, unlike MAUI, which raises it when the
    /// display info changes, for example on rotation.
    /// </summary>
    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }

    // Device info
    public string Model => "HH-Console";
    /// <summary>
    /// Model, manufacturer and version are fixed strings here, where MAUI on Android reads them
    /// from the device's build information.
    /// </summary>
    public string Manufacturer => "Console Host";
    public string Name => Environment.MachineName;
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    /// <summary>
    /// Always reports a virtual device, which MAUI on Android gives only when it detects an
    /// emulator.
    /// </summary>
    public DeviceType DeviceType => DeviceType.Virtual;

    // App folders
    public string AppDataDirectory { get; }
    public string CacheDirectory { get; }
    /// <summary>
    /// Package files are read from the program's base folder, whereas MAUI on Android opens them
    /// from the app package's assets.
    /// </summary>
    public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));

    // Secure storage, kept in one file under the data folder
    public Task<string> GetAsync(string key) { lock (store) return Task.FromResult(store.GetValueOrDefault(key)); }
    public Task SetAsync(string key, string value)
    {
        ArgumentException.ThrowIfNullOrEmpty(key);
        ArgumentNullException.ThrowIfNull(value);
        lock (store) { store[key] = value; Save(); }
        return Task.CompletedTask;
    }
    public bool Remove(string key) { lock (store) { var removed = store.Remove(key); Save(); return removed; } }
    public void RemoveAll() { lock (store) { store.Clear(); Save(); } }
    /// <summary>
    /// Values are written as readable indented JSON, whereas MAUI's secure storage on Android keeps
    /// them encrypted.
    /// </summary>
    void Save() => File.WriteAllText(storeFile, JsonConvert.SerializeObject(store, Formatting.Indented));
}

/// <summary>The UI thread: one loop that runs posted work in order, as the dispatcher and the synchronization context.</summary>
sealed class UiLoop : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<(SendOrPostCallback work, object state)> queue = new();
    readonly Thread thread;
    readonly ActivityListener http;
    int queued, httpCalls;
    long lastWork = Environment.TickCount64;
    public Action<Exception> OnError = ex => Console.Error.WriteLine(ex);

    public UiLoop()
    {
        thread = new Thread(Run) { IsBackground = true, Name = "UI" };
        thread.Start();
        // HTTP calls in flight keep the loop from counting as idle; their end starts a new quiet time.
        http = new ActivityListener
        {
            ShouldListenTo = s => s.Name == "System.Net.Http",
            Sample = (ref ActivityCreationOptions<ActivityContext> _) => ActivitySamplingResult.PropagationData,
            ActivityStarted = _ => { Interlocked.Increment(ref httpCalls); Touch(); },
            ActivityStopped = _ => { Interlocked.Decrement(ref httpCalls); Touch(); },
        };
        ActivitySource.AddActivityListener(http);
    }

    void Run()
    {
        SetSynchronizationContext(this);
        foreach (var (work, state) in queue.GetConsumingEnumerable())
        {
            try { work(state); }
            catch (Exception ex) { OnError(ex); }
            finally { Touch(); Interlocked.Decrement(ref queued); }
        }
    }

    void Touch() => Interlocked.Exchange(ref lastWork, Environment.TickCount64);
    public bool Idle(int quietMs) => Volatile.Read(ref queued) == 0 && Volatile.Read(ref httpCalls) == 0
        && Environment.TickCount64 - Interlocked.Read(ref lastWork) >= quietMs;

    public override void Post(SendOrPostCallback d, object state) { Interlocked.Increment(ref queued); queue.Add((d, state)); }
    public override void Send(SendOrPostCallback d, object state)
    {
        if (!IsDispatchRequired) { d(state); return; }
        using var done = new ManualResetEventSlim();
        Exception error = null;
        Post(_ => { try { d(state); } catch (Exception ex) { error = ex; } finally { done.Set(); } }, null);
        done.Wait();
        if (error != null) throw error;
    }
    public override SynchronizationContext CreateCopy() => this;

    public Task<T> Run<T>(Func<Task<T>> work)
    {
        var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(async _ => { try { tcs.SetResult(await work()); } catch (Exception ex) { tcs.SetException(ex); } }, null);
        return tcs.Task;
    }

    // IDispatcher / IDispatcherProvider
    public bool IsDispatchRequired => Thread.CurrentThread != thread;
    public bool Dispatch(Action action) { Post(_ => action(), null); return true; }
    public bool DispatchDelayed(TimeSpan delay, Action action) { Task.Delay(delay).ContinueWith(_ => Dispatch(action)); return true; }
    public IDispatcherTimer CreateTimer() => new LoopTimer(this);
    public IDispatcher GetForCurrentThread() => this;

    sealed class LoopTimer(UiLoop loop) : IDispatcherTimer
    {
        Timer timer;
        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler Tick;
        public void Start()
        {
            Stop();
            timer = new Timer(_ => loop.Dispatch(() =>
            {
                if (!IsRunning) return;
                if (!IsRepeating) Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }
        public void Stop() { timer?.Dispose(); timer = null; }
    }
}
