/*
 * Backs an SKU lookup popup. The constructor puts the given SKU into the search entry, and Init
 * sets the button captions and loads matching SKUs into SkuList. A choice goes back as a message
 * tagged SKUHELP. Tapping a row sends it at once, while the OK command first closes the popup and
 * then sends SelectedCode.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.General;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Mopups.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Web;
namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels;

public partial class SKUHelp_Page_VM : MyBasePage_VM
{
    [ObservableProperty]
    public MyEntry edtKod = new MyEntry("edtKod");

	[ObservableProperty]
	public string btnOK;

	[ObservableProperty]
	public string btnCancel;


	/// <summary>
	/// Set from the MARGFK of the tapped row, and sent as the message value by both the row tap and
	/// the OK command.
	/// </summary>
	[ObservableProperty]
	public string selectedCode;

	[ObservableProperty]
	public ObservableCollection<SKUHelpModel> skuList;

	[ObservableProperty]
	public string returnValue;

	public SKUHelp_Page_VM(string SKU, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
	{
		EdtKod.Text = SKU;
	}

	/// <summary>
	/// Must run before the popup shows captions or rows, because the constructor only fills the
	/// search text.
	/// </summary>
	public async Task Init()
	{
		BtnOK = getMessage("btnOk");
		BtnCancel = getMessage("btnCancel");
		await LoadData();
	}

	[RelayCommand]
	public async void OkButton_Clicked()
	{
		await stopOtherPopup();

		MessageModel msg = new MessageModel();
		msg.sourceName = "SKUHELP";
		msg.value = SelectedCode;
		SentMessage(msg); //eğer burda send MESSAj yapmassak önceki sayfanın sent mesaji caisyor

	}
	[RelayCommand]
	public async void CancelButton_Clicked()
	{
		await stopOtherPopup();
	}

	public async Task LoadData()
	{
		try
		{
			// An empty parsed collection URL-encodes its ToString output, so an entry of "A B"
			// goes out as Sku=A+B, followed by the other keys in the order they are added.
			var qryStr = HttpUtility.ParseQueryString(string.Empty);

            qryStr.Add("Sku", EdtKod.Text);
			// The other filters go out as empty values and showPickLocation as false, so the entry
			// text is the only non-empty filter in the request.
			qryStr.Add("sHarTip", "");
			qryStr.Add("sFirma", "");
			qryStr.Add("sSipNo", "");
			qryStr.Add("sStokYer", "");
			qryStr.Add("showPickLocation", "false");
			qryStr.Add("sParHarTip", "");
			qryStr.Add("sParWhere", "");

			await startLoadingPopup();
			var result = await apiService.GetDataAsync($"api/Help/getSKUHelpList?{qryStr.ToString()}");

			// result.data is turned back into JSON text and parsed as a list of SKUHelpModel. The
			// loading popup is closed here only on success.
			SkuList = JsonConvert.DeserializeObject<ObservableCollection<SKUHelpModel>>((result.data).ToString());
			await stopLoadingPopup();
            EdtKod.Focus();
        }
		catch (Exception ex)
		{
			// If the request or parsing throws, the loading popup is closed here.
			await stopLoadingPopup();
			Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
		}
	}
	public void OnItem_Selected(object sender, EventArgs e)
	{
		SelectedCode = ((sender as ListView).SelectedItem as SKUHelpModel).MARGFK;

		MessageModel msg = new MessageModel();
        msg.sourceName = "SKUHELP";
        msg.value = SelectedCode;
        SentMessage(msg); //eğer burda send MESSAj yapmassak önceki sayfanın sent mesaji caisyor


    }
}
