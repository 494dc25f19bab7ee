using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Reject reasons for a production pallet; the chosen reason's code goes to the receipt screen as
/// a "REDLIST" message (Back sends it with msgResult false) and the popup closes.
/// </summary>
public partial class UretimdenGirisRedList_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string actBack;

    [ObservableProperty]
    public ObservableCollection<KodValueModel> secimListe;

    public UretimdenGirisRedList_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
    }

    public async Task Init()
    {
        try
        {
            ActBack = getMessage("actBack");
            SecimListe = await shareSource.GetUretimdenGirisRedList();
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async Task OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is KodValueModel red)
            await Close(red.Kod, true);
    }

    public Task Back() => Close("", false);

    async Task Close(string kod, bool result)
    {
        await stopOtherPopup();
        SentMessage(new MessageModel { sourceName = "REDLIST", value = kod, msgResult = result });
    }
}
