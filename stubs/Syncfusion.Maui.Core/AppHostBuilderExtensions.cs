// Stand-in for Syncfusion.Maui.Core's hosting call; the app uses no Syncfusion control, so there
// are no handlers to register.
using Microsoft.Maui.Hosting;

namespace Syncfusion.Maui.Core.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder) => builder;
}
