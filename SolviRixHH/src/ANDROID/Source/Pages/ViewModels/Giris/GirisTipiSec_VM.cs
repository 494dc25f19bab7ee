/*
 * Lists the movement codes that GetMovementCodes returns for nTip. The caller must set nTip before
 * Init. A tap only records the chosen code in SelectedCode and leaves the popup open. Back is the
 * only way this view model closes it, and the page reads SelectedCode to pass on.
 */
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Movement type list (GetMovementCodes of nTip); the page hands SelectedCode to its caller.
/// </summary>
public partial class GirisTipiSec_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string col1_Caption, btnClose_Caption, selectedCode;

    [ObservableProperty]
    public ObservableCollection<KodValueModel> hareketList;

    public int nTip;

    public GirisTipiSec_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
    }

    /// <summary>
    /// Also loads the list, since pushed as a popup nothing calls ApplyQueryAttributes.
    /// </summary>
    public async Task Init()
    {
        // A fixed Turkish caption, not looked up in the resources like the close caption.
        Col1_Caption = "Giriş Tipi Seçiniz";
        BtnClose_Caption = getMessage("actBack");
        await LoadData(nTip);
    }

    public async Task LoadData(int tip)
    {
        try
        {
            // Stored first, so nTip matches the requested type even if the load then fails.
            nTip = tip;
            HareketList = await shareSource.GetMovementCodes(tip);
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        // A selection that is not a KodValueModel sets SelectedCode to null.
        SelectedCode = (e.SelectedItem as KodValueModel)?.Kod;
    }

    public async Task Back()
    {
        await stopOtherPopup();
    }
}
