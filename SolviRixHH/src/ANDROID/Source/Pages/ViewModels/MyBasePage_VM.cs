using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Mopups.Interfaces;

// In SolviRix.HH.ANDROID.Source so that both the view models and ShareSource (Source.Helpers)
// see it without a using.
namespace SolviRix.HH.ANDROID.Source;

/// <summary>
/// Base of the view models: the services, the shared lookups (shareSource), messages, the loading
/// popup, alerts and SQL quoting.
/// </summary>
public class MyBasePage_VM : ObservableObject
{
    public IAPIService apiService;
    public IResourcesService resources;
    public IPopupNavigation popupNav;
    public ShareSource shareSource;

    public MyBasePage_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav)
    {
        this.apiService = apiService;
        this.resources = resources;
        this.popupNav = popupNav;
        shareSource = new ShareSource(apiService, resources, popupNav);
    }

    public string getMessage(string kod) => resources.GetMessage(kod);

    public Task<string> getMessageAsync(string kod) => resources.GetMessageAsync(kod);

    public Task startLoadingPopup() => popupNav.PushAsync(new MyLoadingPopup());

    /// <summary>Closes the topmost loading popup, whoever opened it.</summary>
    public async Task stopLoadingPopup()
    {
        var popup = popupNav.PopupStack.LastOrDefault(p => p is MyLoadingPopup);
        if (popup != null)
            await popupNav.RemovePageAsync(popup);
    }

    /// <summary>Closes the topmost popup that is not a loading popup (the view model's own).</summary>
    public async Task stopOtherPopup()
    {
        var popup = popupNav.PopupStack.LastOrDefault(p => p is not MyLoadingPopup);
        if (popup != null)
            await popupNav.RemovePageAsync(popup);
    }

    /// <summary>Sends a result to the registered view models, which tell it by sourceName.</summary>
    public void SentMessage(MessageModel msg) => WeakReferenceMessenger.Default.Send(new MessageItemModel(msg));

    public Task ShowErrorMessage(string message, MyEntry focusEntry = null) => Common.DisplayMyAlert("Hata", message, "Ok", popupNav, focusEntry);

    public Task ShowInfoMessage(string message, MyEntry focusEntry = null) => Common.DisplayMyAlert("Bilgi", message, "Ok", popupNav, focusEntry);

    /// <summary>A text as an SQL literal: N'...' with inner quotes doubled.</summary>
    public string Quote(string s) => shareSource.Quote(s);

    /// <summary>A number typed in the current culture as an SQL number (invariant; empty is 0).</summary>
    public string QuoteF(string s) => Convert.ToDecimal(string.IsNullOrWhiteSpace(s) ? "0" : s).ToString(System.Globalization.CultureInfo.InvariantCulture);
}
