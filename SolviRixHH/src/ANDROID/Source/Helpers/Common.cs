using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.Core.Models.Pages;
using Mopups.Interfaces;
using Mopups.Services;

namespace SolviRix.HH.ANDROID.Source.Helpers;

/// <summary>
/// App state shared by the screens (set by Start and Login) and the alert helper.
/// </summary>
public static class Common
{
    public static string Company;
    public static string UserDepo;
    public static string warehouseName;
    public static string language;
    public static string baseUrl;
    public static string token;
    public static TPERSONELClass personel;
    public static string menuCode;
    public static int nUsageKod;
    public static int nUsageKodNew;

    /// <summary>
    /// Shows MyDisplayAlert as a popup and finishes when its button is pressed. Without a popup
    /// navigation the shared Mopups instance is used; focusEntry gets the focus back afterwards.
    /// </summary>
    public static async Task DisplayMyAlert(string title, string message, string button, IPopupNavigation popupNav = null, IMyComponent focusEntry = null)
    {
        // Callers on other threads (e.g. the unobserved task handler) are moved to the UI thread.
        var dispatcher = Application.Current?.Dispatcher;
        if (dispatcher is { IsDispatchRequired: true })
        {
            await dispatcher.DispatchAsync(() => DisplayMyAlert(title, message, button, popupNav, focusEntry));
            return;
        }
        popupNav ??= MopupService.Instance;
        var isComplete = new TaskCompletionSource<bool>();
        await popupNav.PushAsync(new MyDisplayAlert(title, message, button, popupNav, focusEntry, ref isComplete));
        await isComplete.Task;
    }
}
