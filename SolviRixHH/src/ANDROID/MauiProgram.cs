/*
 * Builds the MAUI app. The builder chain enables the toolkit, markup and popup libraries and
 * registers fonts, then services, pages and view models are added to the container before the app
 * is built. App is resolved from that container, which is how its constructor receives the service
 * provider.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.ANDROID.Source.Services.Concrete;
using SolviRix.HH.Core.Models.Pages;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using Mopups.Hosting;
using Mopups.Interfaces;
using Mopups.Services;
using Syncfusion.Maui.Core.Hosting;
using System.Text.Json;

namespace SolviRix.HH.ANDROID;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder()
                                .UseMauiApp<App>()
                                .UseMauiCommunityToolkit()
                                .UseMauiCommunityToolkitMarkup()
                                .ConfigureMopups()
                                .ConfigureFonts(fonts =>
                                {
                                    // The second argument is the alias that FontFamily values must
                                    // use; the first must match a font file bundled with the app.
                                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                                    fonts.AddFont("Font Awesome 6 Brands-Regular-400.otf", "FAB");
                                    fonts.AddFont("Font Awesome 6 Free-Regular-400.otf", "FAR");
                                    fonts.AddFont("Font Awesome 6 Free-Solid-900.otf", "FAS");
                                });

        builder.Logging.AddDebug();
        builder.ConfigureSyncfusionCore();


        builder.Services.AddSingleton<App>();
        builder.Services.AddSingleton<AppShell>();
        builder.Services.AddScoped<Start_Page>();
        builder.Services.AddScoped<IAPIService, APIService>();
        builder.Services.AddScoped<ISettingsService, SettingsService>();
        builder.Services.AddSingleton<IResourcesService, ResourcesService>();
        // Registers the library's existing static MopupService instance, so code that resolves
        // IPopupNavigation and code that uses MopupService.Instance get the same object.
        builder.Services.AddSingleton<IPopupNavigation>(MopupService.Instance);

        // Each call registers the page and its view model as scoped and registers the given string
        // as a Shell route, so navigation by name must use exactly these strings.
        builder.Services.AddScopedWithShellRoute<Settings_Page, Settings_Page_VM>("Settings_Page");
        builder.Services.AddScopedWithShellRoute<Start_Page, Start_Page_VM>("Start_Page");
        builder.Services.AddScopedWithShellRoute<Login_Page, Login_Page_VM>("Login_Page");
        builder.Services.AddScopedWithShellRoute<Menu_Page, Menu_Page_VM>("Menu_Page");
        builder.Services.AddScopedWithShellRoute<UretimdenGiris_Page, UretimdenGiris_Page_VM>("UretimdenGiris_Page");
        builder.Services.AddScopedWithShellRoute<GirisTipiSec_Page, GirisTipiSec_VM>("GirisTipiSec_Page");

        return builder.Build();
    }
}
