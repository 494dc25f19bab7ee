using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Base of the choice popups (pallet type, pallet SKU, SIM): the chosen row's code (empty on Back)
/// completes isComplete, which the caller awaits, and the popup closes.
/// </summary>
public abstract partial class SecimPopup_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string actBack;

    public TaskCompletionSource<string> isComplete = new();

    protected SecimPopup_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        ActBack = getMessage("actBack");
    }

    /// <summary>The pages call no load, so each list starts loading from its constructor.</summary>
    protected async void Load(Func<Task> load)
    {
        try
        {
            await load();
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is KodValueModel secim)
            await Close(secim.Kod);
    }

    public Task Back() => Close("");

    async Task Close(string kod)
    {
        await stopOtherPopup();
        isComplete.TrySetResult(kod);
    }
}
