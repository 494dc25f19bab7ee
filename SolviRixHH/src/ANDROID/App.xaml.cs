/*
 * Sets up the application object. The constructor receives the container's service provider and
 * registers process-wide exception handlers. It then applies the shared styles, makes an AppShell
 * built from that provider the main page and fixes the theme to light.
 */
using FmgLib.MauiMarkup;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using System;
using System.Threading.Tasks;

namespace SolviRix.HH.ANDROID;

public class App : Microsoft.Maui.Controls.Application
{
    IServiceProvider service;
    public App(IServiceProvider service)
    {
        this.service = service;
        // This handler only writes the exception to the console; an unhandled exception still ends
        // the process after the handler runs.
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            Console.WriteLine($"Yakalanamayan Hata: {e.ExceptionObject}");
        };

        // Async Task içindeki hataları yakalayabilmek için:
        TaskScheduler.UnobservedTaskException += (sender, e) =>
        {
            Console.WriteLine("Task Hatası: " + e.Exception.Message);
            // The message is also shown to the user in an alert. SetObserved then marks the
            // exception as handled so the runtime does not escalate it.
            Source.Helpers.Common.DisplayMyAlert("Hata", e.Exception.Message, "Ok");
            e.SetObserved();
        };
        this.Resources(AppStyles.Default)
           .MainPage(new AppShell(service))
           .UserAppTheme(AppTheme.Light);
    }
}
