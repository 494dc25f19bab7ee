/*
 * Drives the company search popup. The constructor keeps the caller's parameters. Init fills the
 * captions and grid headers from the four labels and starts the code entry at the first search's
 * code, and LoadData shows that search's rows. RunSQL rewrites the first query from the current
 * entries, sends it encrypted to the server and replaces the list. A tap on a row, or OK with an
 * exact code, closes the popup and then sends the company. The page must assign the four MyEntry
 * fields before RunSQL or OK runs, because both read them.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;
using EllevelIntegrationLibrary.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Mopups.Interfaces;
using Newtonsoft.Json;
using System.Text;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;

/// <summary>
/// Company search popup: shows the rows of the first search, searches again by code, name,
/// special code and city, and sends the chosen company as a "FIRMHELP" message (Kod = code,
/// Value = name).
/// </summary>
public partial class FirmaSearch_VM : MyBasePage_VM
{
    /// <summary>
    /// The toolkit generates the capitalised properties (LKod, EdtKod_Text and so on) that the code
    /// sets, and those notify the page. Writing the fields directly would not.
    /// </summary>
    [ObservableProperty]
    public string lKod, lTanim, lOzelKod, lIl, edtKod_Text, btnOk, btnCancel;

    [ObservableProperty]
    public List<FirmaHelpModel> firmList;

    public List<GridHeaderModel> gridHeaders;

    /// <summary>
    /// These are not created here. The page supplies them.
    /// </summary>
    public MyEntry edtKod, edtAdi, edtOzelKod, edtIL;

    ListeSearchFirmaParameterModel parameter;

    public FirmaSearch_VM(ListeSearchFirmaParameterModel parameter, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        this.parameter = parameter;
    }

    public async Task Init()
    {
        LKod = parameter.lblSearch1;
        LTanim = parameter.lblSearch2;
        LOzelKod = parameter.lblSearch3;
        LIl = parameter.lblSearch4;
        // One header for each search column, in the same order as the four entries.
        gridHeaders = new[] { parameter.lblSearch1, parameter.lblSearch2, parameter.lblSearch3, parameter.lblSearch4 }.Select(s => new GridHeaderModel { MSGDES = s }).ToList();
        BtnOk = getMessage("btnOk");
        BtnCancel = getMessage("btnCancel");
        // Starts as the first search's code, so RunSQL's replacement below leaves the code filter
        // unchanged until the user edits it.
        EdtKod_Text = parameter.sEdtKod;
    }

    public async Task LoadData()
    {
        FirmList = parameter.firmList;
    }

    /// <summary>
    /// The first search again with the code typed now, narrowed by the name, special code and city
    /// typed (each as a part of the column).
    /// </summary>
    public async Task RunSQL()
    {
        try
        {
            // Swaps the code filter by exact text. With column CMMKOD, first code "12" and typed
            // "123", the fragment CMMKOD LIKE N'12%' becomes CMMKOD LIKE N'123%'. If the SQL does
            // not contain that exact fragment, the code filter stays as it was.
            string sSQL = parameter.sSQLSearch.Replace(parameter.sPrmSearch1 + " LIKE " + Quote(parameter.sEdtKod + "%"), parameter.sPrmSearch1 + " LIKE " + Quote(EdtKod_Text + "%"));
            // Each filled entry adds an AND with a contains match, for example "%Ank%". An empty
            // entry adds no filter.
            foreach (var (column, entry) in new[] { (parameter.sPrmSearch2, edtAdi), (parameter.sPrmSearch3, edtOzelKod), (parameter.sPrmSearch4, edtIL) })
                if (!string.IsNullOrEmpty(entry.Text))
                    sSQL += " and " + column + " LIKE " + Quote("%" + entry.Text + "%");

            // The whole SQL string is encrypted with Crypto.EncryptString and posted as the
            // encrText of an EncryptedRequest JSON body.
            var content = new StringContent(JsonConvert.SerializeObject(new EncryptedRequest { encrText = new Crypto().EncryptString(sSQL) }), Encoding.UTF8, "application/json");
            var resp = await apiService.PostDataAsync("api/ShareSource/RunListQuery", content);
            // On success the list is replaced. Any failure is shown as an alert and leaves the
            // previous rows in place.
            FirmList = JsonConvert.DeserializeObject<List<FirmaHelpModel>>(resp.data.ToString());
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is FirmaHelpModel firma)
            await Choose(firma);
    }

    /// <summary>OK takes the company whose code is typed.</summary>
    [RelayCommand]
    public async Task OkButton_Clicked()
    {
        // Exact match against the rows now shown. When nothing matches, the popup stays open and
        // the code entry takes the focus again.
        var firma = FirmList?.FirstOrDefault(f => f.CMMKOD == EdtKod_Text);
        if (firma != null)
            await Choose(firma);
        else
            edtKod.Focus();
    }

    [RelayCommand]
    public async Task CancelButton_Clicked()
    {
        await stopOtherPopup();
    }

    async Task Choose(FirmaHelpModel firma)
    {
        // The popup is closed before the message goes out, so the receiver handles the company
        // with this popup already gone.
        await stopOtherPopup();
        SentMessage(new MessageModel { sourceName = "FIRMHELP", value = new KodValueModel { Kod = firma.CMMKOD, Value = firma.CMMUNV }, msgResult = true });
    }
}
