// Stand-in for the phone: the app's platform head and the Forms renderer, which can't be had here.
// It sets Forms' platform services (Android, a main-thread queue), registers the platform services
// the app gets from DependencyService, starts App, sends Appearing/Disappearing to the page that
// comes on or goes off screen, and shows the screen as text. Command() acts as a person would.
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using BelsaNor;
using BelsaNor.Helper;
using BelsaNor.Interface;
using BelsaNor.Provider;
using Plugin.Connectivity;
using Plugin.Media;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Phone : IPlatformServices, IToastMessage, ISystemResourcesProvider
{
    readonly ConcurrentQueue<Action> queue = new();
    readonly AutoResetEvent signal = new(false);
    readonly Thread mainThread = Thread.CurrentThread;
    readonly SynchronizationContext context;
    readonly List<string> toasts = new();
    readonly ConditionalWeakTable<ItemsView, Tuple<IEnumerable, List<View>>> items = new();
    static int requests;
    readonly SignIn signIn = new();
    AlertArguments alert;
    Page shown;

    static Phone()
    {
        // Service calls under way count as work that has not settled, as does queued pool work.
        ActivitySource.AddActivityListener(new ActivityListener
        {
            ShouldListenTo = s => s.Name == "System.Net.Http",
            Sample = (ref ActivityCreationOptions<ActivityContext> o) => ActivitySamplingResult.PropagationData,
            ActivityStarted = a => Interlocked.Increment(ref requests),
            ActivityStopped = a => Interlocked.Decrement(ref requests)
        });
    }

    public Phone(string serviceUrl = null, bool airplaneMode = false)
    {
        context = new MainContext(this);
        Device.PlatformServices = this;
        DependencyService.RegisterSingleton<IToastMessage>(this);
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
        DependencyService.RegisterSingleton<IOAuth2Service>(signIn);
        MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => alert = args);
        CrossConnectivity.Current.AirplaneMode = airplaneMode;
        if (!string.IsNullOrEmpty(serviceUrl))
            ServiceManager.serviceApiUrl = serviceUrl;
        OnMain(() =>
        {
            App = new App();
            App.SendStart();
        });
    }

    public App App { get; private set; }

    /// <summary>Runs one typed command and returns the screen once the app has settled.</summary>
    public string Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1].Trim() : "";
        OnMain(() =>
        {
            switch (words[0])
            {
                case "tap": Tap(rest); break;
                case "type": Type(rest); break;
                case "back": Back(); break;
                case "answer": Answer(rest); break;
                case "gallery": CrossMedia.Current.NextPickedPhoto = Path.GetFullPath(rest); break;
                case "camera": CrossMedia.Current.NextTakenPhoto = Path.GetFullPath(rest); break;
                case "signin": signIn.Finish(rest.Split(' '), Toast); break;
                default: Toast("(bilinmeyen komut: " + line + ")"); break;
            }
        });
        return Screen();
    }

    /// <summary>The page on top: a popup, else a modal page, else the navigation page's current one.</summary>
    public Page Top => (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Shown;

    Page Shown => App.MainPage.Navigation.ModalStack.LastOrDefault()
        ?? (App.MainPage is NavigationPage n ? n.CurrentPage : App.MainPage);

    public string Screen()
    {
        var text = new StringBuilder("== " + Top?.GetType().Name + " ==\n");
        foreach (var e in Visible(Top))
        {
            var line = Text(e);
            if (!string.IsNullOrEmpty(line) || e is InputView)
                text.AppendLine(e is InputView ? $"[{Placeholder(e)}: {line}]" : line);
        }
        if (alert != null)
            text.AppendLine($"[{alert.Title}: {alert.Message}] [{alert.Accept}] [{alert.Cancel}]");
        if (signIn.Network != null)
            text.AppendLine($"[Giriş isteği: {signIn.Network}]");
        lock (toasts)
        {
            toasts.ForEach(t => text.AppendLine("Toast: " + t));
            toasts.Clear();
        }
        return text.ToString();
    }

    void Tap(string target)
    {
        int n = 1;
        var parts = target.Split(' ');
        if (parts.Length > 1 && int.TryParse(parts[^1], out var number) && !Visible(Top).Any(e => Same(Text(e), target)))
        {
            n = number;
            target = string.Join(" ", parts[..^1]);
        }
        foreach (var e in Visible(Top).Where(e => Same(Text(e), target)))
        {
            for (var owner = e; owner != null; owner = owner.Parent)
            {
                var tap = (owner as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap == null)
                    continue;
                if (--n == 0)
                {
                    tap.SendTapped((View)owner);
                    return;
                }
                break;
            }
        }
        Toast("(dokunulacak yer yok: " + target + ")");
    }

    void Type(string words)
    {
        var inputs = Visible(Top).OfType<InputView>().Where(e => e.IsEnabled).ToList();
        for (int i = words.Length; i > 0; i--)
        {
            if (i < words.Length && words[i] != ' ')
                continue;
            var input = inputs.FirstOrDefault(e => Placeholder(e) == words[..i]);
            if (input != null)
            {
                input.Text = words[i..].Trim();
                return;
            }
        }
        Toast("(yazılacak alan yok: " + words + ")");
    }

    void Back()
    {
        if (alert != null)
            Answer(alert.Cancel);
        else if (PopupNavigation.Instance.PopupStack.Count > 0)
            PopupNavigation.Instance.PopAllAsync();
        else if (App.MainPage.Navigation.ModalStack.Count > 0)
            App.MainPage.Navigation.PopModalAsync();
        else
            App.MainPage.SendBackButtonPressed();
    }

    void Answer(string button)
    {
        var open = alert;
        if (open == null || (button != open.Accept && button != open.Cancel))
        {
            Toast("(böyle bir düğme yok: " + button + ")");
            return;
        }
        alert = null;
        open.SetResult(button == open.Accept);
    }

    static bool Same(string a, string b) => a != null && string.Join(" ", a.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) == string.Join(" ", b.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

    static string Placeholder(Element e) => (e as Entry)?.Placeholder ?? (e as Editor)?.Placeholder;

    static string Text(Element e) => e switch
    {
        Label l => l.Text,
        InputView i => i.Text ?? "",
        Image { Source: FileImageSource f } => f.File,
        Image { Source: UriImageSource u } => u.Uri.AbsoluteUri,
        Image { Source: StreamImageSource } => "(fotoğraf)",
        ActivityIndicator { IsRunning: true } => "(yükleniyor)",
        _ => null
    };

    /// <summary>Visible elements in drawing order; a CollectionView's items are made from its template.</summary>
    IEnumerable<Element> Visible(Element e)
    {
        if (e == null || (e is VisualElement v && !v.IsVisible))
            yield break;
        yield return e;
        var children = e is ItemsView view ? Items(view) : ((IElementController)e).LogicalChildren;
        foreach (var child in children.ToList())
            foreach (var d in Visible(child))
                yield return d;
    }

    IEnumerable<Element> Items(ItemsView view)
    {
        if (!items.TryGetValue(view, out var made) || made.Item1 != view.ItemsSource)
        {
            var views = new List<View>();
            foreach (var item in view.ItemsSource ?? new object[0])
            {
                var content = (View)view.ItemTemplate.CreateContent();
                content.BindingContext = item;
                content.Parent = view;
                views.Add(content);
            }
            items.AddOrUpdate(view, made = Tuple.Create(view.ItemsSource, views));
        }
        return made.Item2;
    }

    /// <summary>Runs the action on the main thread, then everything it starts until the app settles.</summary>
    void OnMain(Action action)
    {
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
            action();
            var quiet = Stopwatch.StartNew();
            while (true)
            {
                bool busy = false;
                while (queue.TryDequeue(out var work))
                {
                    work();
                    busy = true;
                }
                // Pages that are drawn are platform-enabled; Forms holds their alerts until then.
                foreach (var page in new[] { App.MainPage, Shown, Top }.Where(p => p != null && !p.IsPlatformEnabled))
                    page.IsPlatformEnabled = busy = true;
                if (Shown != shown)
                {
                    var old = shown;
                    shown = Shown;
                    old?.SendDisappearing();
                    shown?.SendAppearing();
                    busy = true;
                }
                if (busy || Volatile.Read(ref requests) > 0 || ThreadPool.PendingWorkItemCount > 0)
                    quiet.Restart();
                else if (quiet.ElapsedMilliseconds > 400)
                    break;
                signal.WaitOne(20);
            }
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    /// <summary>
    /// The platform sign-in: Authenticate shows which network asks, and only the person's
    /// "signin EMAIL FIRST LAST" or "signin cancel" finishes it.
    /// </summary>
    class SignIn : IOAuth2Service
    {
        public event EventHandler<string> OnSuccess;
        public event EventHandler<string> OnError;
        public event EventHandler OnCancel;
        public string Network { get; private set; }

        public void Authenticate(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl) => Network = authorizeUrl.Host;

        public void Finish(string[] words, Action<string> toast)
        {
            if (Network == null)
                toast("(bekleyen giriş yok)");
            else if (words[0] == "cancel")
            {
                Network = null;
                OnCancel?.Invoke(this, EventArgs.Empty);
            }
            else if (words.Length < 3)
                OnError?.Invoke(this, "eksik hesap bilgisi");
            else
            {
                Network = null;
                OnSuccess?.Invoke(this, System.Text.Json.JsonSerializer.Serialize(new { email = words[0], first_name = words[1], last_name = string.Join(" ", words[2..]) }));
            }
        }
    }

    /// <summary>The app's own storage (Forms keeps its image cache there): a folder under the temp folder.</summary>
    class AppStore : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Path.GetTempPath(), "belsanor-phone", path);
        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult((DateTimeOffset)File.GetLastWriteTime(Full(path)));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    class MainContext(Phone phone) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => phone.BeginInvokeOnMainThread(() => d(state));
    }

    void Toast(string message)
    {
        lock (toasts)
            toasts.Add(message);
    }

    public void ShowMessage(string message) => Toast(message);
    public void ShowMessageShort(string message) => Toast(message);

    public IResourceDictionary GetSystemResources() => new ResourceDictionary();

    public bool IsInvokeRequired => Thread.CurrentThread != mainThread;
    public OSAppTheme RequestedTheme => OSAppTheme.Light;
    public string RuntimePlatform => Device.Android;

    public void BeginInvokeOnMainThread(Action action)
    {
        queue.Enqueue(action);
        signal.Set();
    }

    public Ticker CreateTicker() => throw new NotSupportedException("no animations on the phone stand-in");
    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    public string GetHash(string input) => GetMD5Hash(input);
    public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
    public Color GetNamedColor(string name) => Color.Default;
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
    public IIsolatedStorageFile GetUserStoreForApplication() => new AppStore();
    public void OpenUriAction(Uri uri) => Toast("(açılan adres: " + uri + ")");
    public void QuitApplication() { }
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

    public void StartTimer(TimeSpan interval, Func<bool> callback)
    {
        Task.Delay(interval).ContinueWith(t => BeginInvokeOnMainThread(() =>
        {
            if (callback())
                StartTimer(interval, callback);
        }));
    }
}
