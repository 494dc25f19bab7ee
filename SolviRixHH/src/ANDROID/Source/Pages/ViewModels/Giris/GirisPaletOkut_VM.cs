using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FmgLib.MauiMarkup;
using Mopups.Interfaces;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Reads the serials of a pallet's product: nTip 0 one unit per serial, nTip 1 a serial with its
/// quantity. edtToplam is the pallet's quantity and edtMiktar what has been read (nTip 0) or the
/// quantity of the next serial (nTip 1). OK (or reading the whole quantity) stores the serials in
/// PAL_DETAIL; OK and Cancel close the popup and complete isComplete with whether they were stored.
/// </summary>
public partial class GirisPaletOkut_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string lPalet, lSeri, lblSKUKod, lblSKUTan, okButtonLabel, cancelButtonLabel;

    public MyEntry edtPaletNo = new("edtPaletNo");
    public MyEntry edtMiktar = new("edtMiktar");
    public MyEntry edtToplam = new("edtToplam");
    public MyEntry edtSeri1 = new("edtSeri1");
    public MyEntry edtSeri2 = new("edtSeri2");
    public MyEntry edtSeri3 = new("edtSeri3");

    public string sMamul;
    public int nTip;
    public TaskCompletionSource<bool> isComplete = new();

    readonly List<(string seri1, string seri2, string seri3, decimal miktar)> okunanlar = new();

    public GirisPaletOkut_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        foreach (var entry in new[] { edtSeri1, edtSeri2, edtSeri3 })
            entry.Completed += async (s, e) => await SeriOkundu();
    }

    public async Task Init()
    {
        try
        {
            LPalet = getMessage("capHHPaletNo");
            LSeri = getMessage(nTip == 0 ? "infHHSeriOkut" : "infHHAgrOkut");
            OkButtonLabel = getMessage("btnOk");
            CancelButtonLabel = getMessage("btnCancel");
            edtPaletNo.ReadOnly(true);
            edtToplam.ReadOnly(true);
            edtMiktar.ReadOnly(nTip == 0);
            edtMiktar.Text = nTip == 0 ? "0" : "";
            // The second and third serials are read only when the product asks for them.
            edtSeri2.Visible(nTip == 0 && await shareSource.SeriOkutmaKontrol(sMamul, 2) == 1);
            edtSeri3.Visible(nTip == 0 && await shareSource.SeriOkutmaKontrol(sMamul, 3) == 1);
            edtSeri1.Focus();
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    /// <summary>
    /// A serial entry confirmed: once the visible serials are filled the row is taken, and when the
    /// pallet's quantity is reached the reading ends as with OK.
    /// </summary>
    async Task SeriOkundu()
    {
        try
        {
            var bos = new[] { edtSeri1, edtSeri2, edtSeri3 }.FirstOrDefault(e => e.IsVisible && string.IsNullOrEmpty(e.Text));
            if (bos != null)
            {
                bos.Focus();
                return;
            }
            if (okunanlar.Any(o => o.seri1 == edtSeri1.Text))
            {
                edtSeri1.Clear();
                await ShowErrorMessage(getMessage("errHHWrongBarcode"), edtSeri1);
                return;
            }
            decimal miktar = nTip == 0 ? 1 : Convert.ToDecimal(edtMiktar.Text);
            okunanlar.Add((edtSeri1.Text, edtSeri2.Text ?? "", edtSeri3.Text ?? "", miktar));
            decimal okunan = okunanlar.Sum(o => o.miktar);
            if (nTip == 0)
                edtMiktar.Text = okunan.ToString();
            edtSeri1.Clear();
            edtSeri2.Clear();
            edtSeri3.Clear();
            if (decimal.TryParse(edtToplam.Text, out decimal toplam) && okunan >= toplam)
                await OkButton_Clicked();
            else
                edtSeri1.Focus();
        }
        catch (Exception ex)
        {
            await ShowErrorMessage(ex.Message, edtSeri1);
        }
    }

    [RelayCommand]
    public async Task OkButton_Clicked()
    {
        try
        {
            string sPalNo = shareSource.ParsePalletLabel(edtPaletNo.Text);
            await shareSource.ExecuteSQL("DELETE FROM PAL_DETAIL WHERE PDPALNO=" + sPalNo);
            foreach (var o in okunanlar)
                await shareSource.ExecuteSQL("INSERT INTO PAL_DETAIL (PDPALNO, PDSKOD, PDSKU, PDSERI, PDSERI2, PDSERI3, PDMIK) VALUES (" +
                    sPalNo + ", " + Quote(Common.Company) + ", " + Quote(sMamul) + ", " + Quote(o.seri1) + ", " + Quote(o.seri2) + ", " + Quote(o.seri3) + ", " + o.miktar.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
            await stopOtherPopup();
            isComplete.TrySetResult(true);
        }
        catch (Exception ex)
        {
            await ShowErrorMessage(ex.Message, edtSeri1);
        }
    }

    [RelayCommand]
    public async Task CancelButton_Clicked()
    {
        await stopOtherPopup();
        isComplete.TrySetResult(false);
    }
}
