// Part of the host that stands in for the Xamarin.Forms platform: the platform services that
// Xamarin.Forms asks of an Android head, as far as the app uses them.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VelroVio.Host;

sealed class PlatformServices : IPlatformServices
{
    readonly UiLoop loop;

    public PlatformServices(UiLoop loop) => this.loop = loop;

    public string RuntimePlatform => Device.Android;

    public bool IsInvokeRequired => Thread.CurrentThread != loop.UiThread;

    /// <summary>
    /// Always Light here, while Xamarin.Forms on Android follows the device's dark theme setting.
    /// </summary>
    public OSAppTheme RequestedTheme => OSAppTheme.Light;

    public void BeginInvokeOnMainThread(Action action) => loop.Post(_ => action(), null);

    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies()
        .Union(new[] { typeof(App).Assembly, typeof(Xamarin.Forms.Xaml.Extensions).Assembly }).ToArray();

    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10,
        NamedSize.Small => 14,
        NamedSize.Medium => 17,
        NamedSize.Large => 22,
        NamedSize.Body => 16,
        NamedSize.Caption => 12,
        NamedSize.Header => 96,
        NamedSize.Subtitle => 16,
        NamedSize.Title => 24,
        _ => 14
    };

    public void StartTimer(TimeSpan interval, Func<bool> callback)
    {
        Timer timer = null;
        timer = new Timer(_ => loop.Post(__ =>
        {
            if (!callback())
                timer.Dispose();
        }, null), null, interval, interval);
    }

    /// <summary>
    /// Throws here, where Android returns a ticker that drives animations.
    /// </summary>
    public Ticker CreateTicker() => throw new NotSupportedException("No animations on this host.");

    public string GetHash(string input) => GetMD5Hash(input);

    public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

    public Color GetNamedColor(string name) => Color.Default;

    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

    public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

    public void OpenUriAction(Uri uri) => throw new NotSupportedException("No browser on this host.");

    public void QuitApplication()
    {
    }

    /// <summary>
    /// Every view measures as zero by zero here; Android measures the native view under the given
    /// constraints.
    /// </summary>
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
}

sealed class SystemResources : ISystemResourcesProvider
{
    public IResourceDictionary GetSystemResources() => new ResourceDictionary();
}

/// <summary>Application.Properties live as long as the program, as when saving them fails on a phone.</summary>
sealed class MemoryProperties : IDeserializer
{
    public Task<IDictionary<string, object>> DeserializePropertiesAsync() => Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());

    public Task SerializePropertiesAsync(IDictionary<string, object> properties) => Task.CompletedTask;
}
