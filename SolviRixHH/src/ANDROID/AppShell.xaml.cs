/*
 * Builds the root shell. One start-page view model is created from services taken out of the
 * provider, and a flyout shell with a single Home entry shows a Start_Page bound to it.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using FmgLib.MauiMarkup;

namespace SolviRix.HH.ANDROID;

public class AppShell : Microsoft.Maui.Controls.Shell
{
    public AppShell(IServiceProvider serviceProvider)
    {
        // GetService returns null for any service that is not registered, so a missing
        // registration reaches the view model as null instead of failing here.
        var vm = new Start_Page_VM(serviceProvider.GetService<IAPIService>(), serviceProvider.GetService<ISettingsService>(), serviceProvider.GetService<IResourcesService>(), serviceProvider.GetService<Mopups.Interfaces.IPopupNavigation>());
        this.FlyoutBehavior(FlyoutBehavior.Flyout)
            .Items(new ShellContent().Title("Home").ContentTemplate(() => new Start_Page(vm)));
    }
}
