/*
 * Wraps the handheld app's server calls, data checks and pick-list popups behind one helper. Each
 * remote method builds a JSON body or a URL-encoded query string and sends it through the injected
 * API service. If the reply has success false, the method throws an Exception carrying the server
 * message; otherwise Newtonsoft turns the reply data into the return type. The higher-level checks
 * (shelf life, pallet standard, SKU status, cell input) are built from the generic lookup methods,
 * using SQL fragments whose literals go through Quote and are scoped by Common.Company and
 * Common.UserDepo. Methods that show a Mopups page push it and then await a task the page
 * completes, so they return only after the user closes it.
 */
namespace SolviRix.HH.ANDROID.Source.Helpers;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Numerics;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using EllevelIntegrationLibrary.Helpers;
using EllevelIntegrationLibrary.WMModels;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.General;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Helpers;
using SolviRix.HH.Core.Models;
using SolviRix.HH.Core.Models.Helpers;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;
using Mopups.Interfaces;
using Mopups.Pages;
using Mopups.Services;
using Newtonsoft.Json;


/// <summary>
/// One instance holds the API service, the message source and the popup stack. Every method uses
/// only these and the static Common values, so all calls on an instance share them.
/// </summary>
public class ShareSource
{
    private IAPIService apiService;
    private MyBasePage_VM basePageVM;
    /// <summary>
    /// One Crypto per helper. It encrypts SQL text or request JSON before they go to endpoints that
    /// take an EncryptedRequest.
    /// </summary>
    private Crypto crypt = new Crypto();
    /// <summary>
    /// Popup stack used by every method that shows a page. It is also passed into the popup pages
    /// and view models those methods create.
    /// </summary>
    private Mopups.Interfaces.IPopupNavigation popupNav;
    /// <summary>
    /// Looks up message text by key. It is used both for exception messages and for alert text
    /// shown to the user.
    /// </summary>
    private IResourcesService resource;

    public ShareSource(IAPIService apiService, IResourcesService resource, Mopups.Interfaces.IPopupNavigation popupNav)
    {
        this.apiService = apiService;
        this.resource = resource;
        this.popupNav = popupNav;
    }

    /// <summary>
    /// Sends the field expression, table and filter as a LookUpRequest JSON body to the sLookup
    /// endpoint and returns the reply as text. Callers often put a whole SQL expression or scalar
    /// function call in sField and leave table and filter empty, as GetSKUBarcode does.
    /// </summary>
    public async Task<string> sLookUp(string sField, string sTable, string sWhere)
    {
        var request = new StringContent(
                JsonConvert.SerializeObject(new LookUpRequest()
                {
                    sField = sField,
                    sWhere = sWhere,
                    sTable = sTable
                }),
                Encoding.UTF8,
                "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/sLookup", request);

        // Any failed reply throws with the server's message, so no lookup in this file returns a
        // partial or default value on failure.
        if (!resp.success)
            throw new Exception(resp.message);

        // Null data becomes an empty string, which lets LinkQuery_QuerySQL and the cell lookups
        // treat "" as not found.
        return resp.data == null ? "" : resp.data.ToString();
    }

    /// <summary>
    /// Same request as sLookUp, sent to the nLookupNorm endpoint. The reply text is parsed as JSON
    /// into an int, for example "42" gives 42.
    /// </summary>
    public async Task<int> nLookUpNorm(string sField, string sTable, string sWhere)
    {
        var request = new StringContent(
                JsonConvert.SerializeObject(new LookUpRequest()
                {
                    sField = sField,
                    sWhere = sWhere,
                    sTable = sTable
                }),
                Encoding.UTF8,
                "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/nLookupNorm", request);

        if (!resp.success)
            throw new Exception(resp.message);

        // Unlike sLookUp there is no null fallback here, so the reply is expected to carry data.
        return JsonConvert.DeserializeObject<int>(resp.data.ToString());
    }

    /// <summary>
    /// Same request and int parsing as nLookUpNorm, but against the nLookup endpoint. The SKU field
    /// readers and the COUNT(1) checks go through this one.
    /// </summary>
    public async Task<int> nLookUp(string sField, string sTable, string sWhere)
    {
        var request = new StringContent(
                JsonConvert.SerializeObject(new LookUpRequest()
                {
                    sField = sField,
                    sWhere = sWhere,
                    sTable = sTable
                }),
                Encoding.UTF8,
                "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/nLookup", request);

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<int>(resp.data.ToString());
    }

    /// <summary>
    /// Same request shape, sent to the eLookup endpoint. The reply is parsed as a double;
    /// GetSKUValueAsDouble depends on it.
    /// </summary>
    public async Task<double> eLookUp(string sField, string sTable, string sWhere)
    {
        var request = new StringContent(
                JsonConvert.SerializeObject(new LookUpRequest()
                {
                    sField = sField,
                    sWhere = sWhere,
                    sTable = sTable
                }),
                Encoding.UTF8,
                "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/eLookup", request);

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<double>(resp.data.ToString());
    }

    /// <summary>
    /// Returns the raw reply text from the vLookup endpoint with no null fallback.
    /// GetPalletStandartQty uses it to evaluate scalar functions and converts the text itself.
    /// </summary>
    public async Task<string> vLookUp(string sField, string sTable, string sWhere)
    {
        var request = new StringContent(
                JsonConvert.SerializeObject(new LookUpRequest()
                {
                    sField = sField,
                    sWhere = sWhere,
                    sTable = sTable
                }),
                Encoding.UTF8,
                "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/vLookup", request);

        if (!resp.success)
            throw new Exception(resp.message);

        return resp.data.ToString();
    }

    /// <summary>
    /// Only delegates to sLookUp, so it uses the same endpoint and the same null-to-empty rule.
    /// </summary>
    public async Task<string> sLookUpNorm(string sField, string sTable, string sWhere)
    {
        return await sLookUp(sField, sTable, sWhere);
    }

    /// <summary>
    /// ParseQueryString(string.Empty) gives a collection whose ToString URL-encodes each value, so
    /// barcodes containing '&amp;' or spaces reach the server intact.
    /// </summary>
    public async Task<PaletBarkodDon_Response> PaletBarkodDon(string sBarcode, string sSKU, decimal nMiktar)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sBarcode", sBarcode);
        qscoll.Add("sSKU", sSKU);
        // decimal.ToString uses the current culture, so 2.5 is sent as "2,5" on a device whose
        // decimal separator is a comma.
        qscoll.Add("nMiktar", nMiktar.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/PaletBarkodDon?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<PaletBarkodDon_Response>(resp.data.ToString());
    }

    /// <summary>
    /// Encrypts the SQL text, wraps it in an EncryptedRequest and posts it to RunListQuery. The
    /// full MyAPIResult is returned without checking success, so each caller decides what to do on
    /// failure; GetPalletStandart does not look at it.
    /// </summary>
    public async Task<MyAPIResult> ExecuteSQL(string Sql)
    {
        HttpContent content = new StringContent(JsonConvert.SerializeObject(new EncryptedRequest() { encrText = crypt.EncryptString(Sql) }), Encoding.UTF8, "application/json");
        return await apiService.PostDataAsync("api/ShareSource/RunListQuery", content);
    }

    /// <summary>
    /// Discards the result, so a reply with success false passes silently here.
    /// </summary>
    public async Task ExecuteSQLNorm(string sSQL)
    {
        await this.ExecuteSQL(sSQL);
    }

    /// <summary>
    /// Asks the server for a parameter value identified by the three codes. nDefValue goes out
    /// under the key nDefDeg, and the reply is parsed as a short.
    /// </summary>
    public async Task<short> GeteXenParameterValue(string sHarkod, string sParkod, string sDEPO, short nDefValue = 0)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sHarkod", sHarkod);
        qscoll.Add("sParkod", sParkod);
        qscoll.Add("sDepo", sDEPO);
        qscoll.Add("nDefDeg", nDefValue.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/GeteXenParameterValue?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<short>(resp.data.ToString());
    }

    /// <summary>
    /// Same query as GeteXenParameterValue plus nValue. The result is a double, which
    /// CheckGirisSkuTarihKontrol_Omur uses as a percentage.
    /// </summary>
    public async Task<double> GeteXenParameterValue_PR_VALUE(string sHarkod, string sParkod, string sDepo, short nDefDeg, int nValue = 0)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sHarkod", sHarkod);
        qscoll.Add("sParkod", sParkod);
        qscoll.Add("sDepo", sDepo);
        qscoll.Add("nDefDeg", nDefDeg.ToString());
        qscoll.Add("nValue", nValue.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/GeteXenParameterValue_PR_VALUE?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<double>(resp.data.ToString());
    }

    /// <summary>
    /// Accepts 'P' followed by a positive number, with a total length of 11, 9 or 7. Example:
    /// "P0000012345" gives sKod "0000012345", which is 12345 &gt; 0, so true. With bShowMessage
    /// true, each rejection throws the errHHWrongBarcode message instead of returning false. Empty
    /// input returns false in both modes; null input fails at Length.
    /// </summary>
    public bool CheckPalletBarcode(string sdata, bool bShowMessage = true)
    {
        bool bResult = false;
        if (sdata.Length == 0)
            return bResult;

        // The length test counts the leading 'P', so 10, 8 or 6 characters may follow it.
        // CreatePalletBarcode always makes the 11-character form for numbers up to 10 digits.
        if (sdata[0] != 'P' || (sdata.Length != 11 && sdata.Length != 9 && sdata.Length != 7))
        {
            if (bShowMessage)
                throw new Exception(resource.GetMessage("errHHWrongBarcode"));
            return bResult;
        }

        // Trim runs after the length test, so "P12345 " (7 characters) becomes "12345" and passes.
        string sKod = sdata.Substring(1).Trim();
        // CheckNumeric also accepts signs and exponents, such as "-5" or "1e3". The positive-value
        // test below rejects "-5" and all-zero codes.
        if (!CheckNumeric(sKod))
        {
            if (bShowMessage)
                throw new Exception(resource.GetMessage("errHHWrongBarcode"));
            return bResult;
        }

        // double.Parse cannot fail here because TryParse has just accepted the same text under the
        // same culture.
        if (double.Parse(sKod) <= 0)
        {
            if (bShowMessage)
                throw new Exception(resource.GetMessage("errHHWrongBarcode"));
            return bResult;
        }

        bResult = true;
        return bResult;
    }

    /// <summary>
    /// True for any text that double.TryParse accepts under the current culture, including leading
    /// signs, surrounding spaces, group and decimal separators, and exponents. Null or empty text
    /// gives false.
    /// </summary>
    public bool CheckNumeric(string text)
    {
        return double.TryParse(text, out _);
    }

    /// <summary>
    /// Drops the first character: "P0000012345" becomes "0000012345". Empty input throws, because
    /// the length argument becomes -1.
    /// </summary>
    public string ParsePalletLabel(string sPaletEtk)
    {
        return sPaletEtk.Substring(1, sPaletEtk.Length - 1);
    }

    /// <summary>
    /// The TaskCompletionSource is handed to MyConfirmationPopup. The awaited result is whatever
    /// value the popup sets when it closes.
    /// </summary>
    public async Task<bool> ShowConfirmation(string Message, bool defValue)
    {
        var confTask = new TaskCompletionSource<bool>();
        PopupPage popup = new MyConfirmationPopup(new MyConfirmationPopup_VM(Message), popupNav, confTask);
        await popupNav.PushAsync(popup);

        return await confTask.Task;
    }

    /// <summary>
    /// Opens the pallet-label scan page with the given control flags and waits for its isComplete
    /// task. sTip is "1" when bKarma is true, otherwise empty.
    /// </summary>
    public async Task<double> PaletEtiketiOkut(bool bKarma, bool bKontrol, bool bGirisKontrol)
    {
        PaletEtiketiOkut_Page popup = new PaletEtiketiOkut_Page(popupNav);
        popup.bKontrol = bKontrol;
        popup.bGirisKontrol = bGirisKontrol;
        popup.sTip = bKarma == true ? "1" : "";
        await popupNav.PushAsync(popup);

        var palRes = await popup.isComplete.Task;
        // The text "Vazgeç" from the page means 0 is returned. Any other text loses its first
        // character and is converted: "P0000012345" gives 12345.
        if (palRes != "Vazgeç")
            return Convert.ToDouble(ParsePalletLabel(palRes));
        else
            return 0;
    }
    /// <summary>
    /// Passes every display option to InputBox_Page and returns the text the page uses to complete
    /// isComplete.
    /// </summary>
    public async Task<string> InputBox(string Caption, string Prompt, string DefaultValue, int DataLen, int CharCase, bool IsPassword)
    {
        InputBox_Page popup = new InputBox_Page(popupNav, resource, Caption, Prompt, DefaultValue, DataLen, CharCase, IsPassword);
        await popupNav.PushAsync(popup);

        return await popup.isComplete.Task;
    }

    /// <summary>
    /// Reads the SKU's MCYED1 value, then gets a minimum date from ex_func_GetSKU_MinTar for the
    /// company, user depot and SKU. Dates are yyyyMMdd integers, so numeric order matches calendar
    /// order. A minimum of 0 or less skips the check. Otherwise an entry date earlier than the
    /// minimum shows a message and returns false.
    /// </summary>
    public async Task<bool> CheckGirisSkuTarihKontrol(string sSKU, string sGirTar)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);
        qscoll.Add("sField", "MCYED1");
        var response = await apiService.GetDataAsync("api/ShareSource/GetSKUValueAsStr?" + qscoll.ToString());
        if (!response.success)
        {
            throw new Exception(response.message);
        }

        var sMCYED1 = JsonConvert.DeserializeObject<string>(response.data.ToString());
        int nMinTar = await nLookUpNorm("dbo.ex_func_GetSKU_MinTar(" + Quote(Common.Company) + "," + Quote(Common.UserDepo) + "," + Quote(sSKU) + "," + Quote(sMCYED1) + ")", "", "");
        if (nMinTar > 0)
        {
            // int.Parse throws a FormatException when sGirTar is not all digits.
            if (nMinTar > int.Parse(sGirTar))
            {
                // Rebuilds the number as day, month, year with the culture's date separator.
                // Example: 12345678 becomes "78/56/1234" where the separator is "/". The number
                // needs at least 8 digits or Substring throws.
                string sMessage = nMinTar.ToString().Substring(6, 2) + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + nMinTar.ToString().Substring(4, 2) + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + nMinTar.ToString().Substring(0, 4);
                // MCYED1 "1" selects the FEFO message and any other value the FIFO one. Both paths
                // reject the entry.
                if (sMCYED1 == "1")
                {
                    await ShowInfoMessage(sMessage + "\n" + resource.GetMessage("infHHFEFOHata"), null);
                    return false;
                }
                await ShowInfoMessage(sMessage + "\n" + resource.GetMessage("infHHFIFOHata"), null);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the fixed title "Bilgi" and button "Ok" and passes focusEntry on to
    /// Common.DisplayMyAlert. Callers here pass null.
    /// </summary>
    public async Task ShowInfoMessage(string Message, MyEntry focusEntry)
    {
        await Common.DisplayMyAlert("Bilgi", Message, "Ok", popupNav, focusEntry);
    }
    /// <summary>
    /// Reads one SKUMASTER field for the current company and SKU code. sField may be an expression,
    /// as CheckSKUTarTip's IsNull(...) is, and a missing row gives "".
    /// </summary>
    public async Task<string> GetSKUValueAsStr(string sMamul, string sField)
    {
        return await sLookUp(sField, " SKUMASTER With (Nolock) ", " MSIRKD=" + this.Quote(Common.Company) + " AND MARGFK= " + this.Quote(sMamul));
    }

    /// <summary>
    /// When nPaletNo is 0, the next number comes from the GetPalletNo endpoint. The number is then
    /// zero-padded to 10 digits and prefixed with "P": 12345 becomes "P0000012345". The custom
    /// format rounds fractions (12.6 becomes "0000000013") and does not cut numbers longer than 10
    /// digits.
    /// </summary>
    public async Task<string> CreatePalletBarcode(double nPaletNo)
    {
        if (nPaletNo == 0)
        {
            var response = await apiService.GetDataAsync("api/ShareSource/GetPalletNo");
            if (!response.success)
            {
                throw new Exception(response.message);
            }

            nPaletNo = Convert.ToDouble(JsonConvert.DeserializeObject<string>(response.data.ToString()));
        }

        string sResult = nPaletNo.ToString("0000000000");
        sResult = "P" + sResult;
        return sResult;
    }

    /// <summary>
    /// Convert.ToInt32 rounds half to even, so 2.5 is sent as 2. The reply is a JSON string that
    /// Convert.ToBoolean reads: "True" and "false" work, and any other text throws a
    /// FormatException.
    /// </summary>
    public async Task<bool> exsp_UretimTeslim(double nUrtNum)
    {
        var exData = new ExSpParameterModel();
        exData.nUrtNum = Convert.ToInt32(nUrtNum);
        HttpContent content = new StringContent(JsonConvert.SerializeObject(exData), Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/DBProcedures/Exsp_UretimTeslim", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(JsonConvert.DeserializeObject<string>(resp.data.ToString()));
    }

    /// <summary>
    /// The nRedNedeni argument is stored in the model's nRetNedeni field. The reply is read as a
    /// boolean in the same way as exsp_UretimTeslim.
    /// </summary>
    public async Task<bool> exsp_UretimRed(int nRedNedeni, double nMiktar, double nUrtNo)
    {
        var exData = new ExSpParameterModel();
        exData.nRetNedeni = nRedNedeni;
        exData.nMiktar = nMiktar;
        exData.nUrtNo = nUrtNo;
        HttpContent content = new StringContent(JsonConvert.SerializeObject(exData), Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/DBProcedures/Exsp_UretimRed", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(JsonConvert.DeserializeObject<string>(resp.data.ToString()));
    }

    /// <summary>
    /// Same flow as CheckGirisSkuTarihKontrol, but the limit comes from ex_func_GetSKU_MaxTar. The
    /// caller passes the date type that picks FEFO or FIFO text, so MCYED1 is not read here. The
    /// same 8-digit rules apply to both dates.
    /// </summary>
    public async Task<bool> CheckGirisSkuTarihKontrol_EnYeni(string sSKU, string sGirTar, string sDateType)
    {
        int nMaxTar = await nLookUpNorm("dbo.ex_func_GetSKU_MaxTar(" + Quote(Common.Company) + "," + Quote(Common.UserDepo) + "," + Quote(sSKU) + ")", "", "");
        if (nMaxTar > 0)
        {
            if (nMaxTar > int.Parse(sGirTar))
            {
                string sMessage = nMaxTar.ToString().Substring(6, 2) + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + nMaxTar.ToString().Substring(4, 2) + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + nMaxTar.ToString().Substring(0, 4);
                if (sDateType == "1")
                {
                    await ShowInfoMessage(sMessage + "\n" + resource.GetMessage("infHHFEFOHata"), null);
                    return false;
                }
                await ShowInfoMessage(sMessage + "\n" + resource.GetMessage("infHHFIFOHata"), null);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A shelf life of 0 or less from GetSKURafOmru passes at once. Otherwise nFark is the number
    /// of days from the entry date to today, with the shelf life added when MCYED1 is "1". Values
    /// of 0 or less pass. The limit is floor(shelf life * parameter 017 percent / 100). Example:
    /// shelf life 200 and ratio 25 give a limit of 50, so nFark 60 fails with "60 &gt; 50".
    /// </summary>
    public async Task<bool> CheckGirisSkuTarihKontrol_Omur(string sSKU, string sGirTar, string sHartip, string sDepo, MyEntry focusEntry)
    {
        int nRafOmru = await this.GetSKURafOmru(sSKU);
        if (nRafOmru <= 0)
            return true;

        int nFark;
        string result = (await GetSKUValueAsStr(sSKU, "MCYED1"));
        if (result == "1")
            nFark = await nLookUpNorm("DATEDIFF(DAY, dbo.ex_func_ConvertDate(" + Quote(sGirTar) + ",0), getdate())+" + nRafOmru + "", "", "");
        else
            nFark = await nLookUpNorm("DATEDIFF(DAY, dbo.ex_func_ConvertDate(" + Quote(sGirTar) + ",0), getdate())", "", "");

        if (nFark <= 0)
            return true;

        double dOran = await this.GeteXenParameterValue_PR_VALUE(sHartip, "017", sDepo, 1, 0);
        // The test uses >=, so an nFark exactly at the limit is rejected too.
        if (nFark >= Math.Floor(nRafOmru * dOran / 100))
        {
            await ShowInfoMessage(nFark + " > " + (Math.Floor(nRafOmru * dOran / 100)) + "\n" + resource.GetMessage("errHHFIFOHata_1"), focusEntry);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Doubles every apostrophe and wraps the text as an N'...' Unicode literal. "a'b" becomes
    /// N'a''b', and null becomes N''. Every string literal in this file's SQL fragments goes
    /// through here.
    /// </summary>
    public string Quote(string ss)
    {
        string sResult = "";
        if (ss != null)
            sResult = ss.Replace("'", "''");

        return "N'" + sResult + "'";
    }

    /// <summary>
    /// IsNull turns a missing MRAFOM into 0. Zero lets the _Omur and _SS checks pass, but makes
    /// CheckSKUTarTip throw when MCYED1 is "1".
    /// </summary>
    public async Task<int> GetSKURafOmru(string sSKUCode)
    {
        string sField = "IsNull(MRAFOM,0)";
        string sTable = "SKUMASTER With (Nolock)";
        string sWhere = "MSIRKD=" + Quote(Common.Company) + " AND MARGFK=" + Quote(sSKUCode);
        return await this.nLookUp(sField, sTable, sWhere);
    }

    /// <summary>
    /// Uses the api/Shared endpoint rather than ShareSource. The four values are placed into the
    /// URL by string interpolation, with empty strings by default, and the reply is parsed into
    /// TParamClass.
    /// </summary>
    public async Task<TParamClass> GetPARAMETER(string kod, string sirket = "", string depo = "", string hkod = "")
    {
        var response = await apiService.GetDataAsync($"api/Shared/GetParameter?PR_SIRKET={sirket}&PR_DEPO={depo}&PR_HARKOD={hkod}&PR_PARKOD={kod}");

        if (!response.success)
            throw new Exception(response.message);

        return JsonConvert.DeserializeObject<TParamClass>(response.data.ToString());
    }
    /// <summary>
    /// Starts from a passing result. It stays passing when the shelf life or the MRAFBK value is 0
    /// or less. Otherwise nKalan is the days from today to the entry date, with the shelf life
    /// added unless MCYED1 is "1". Example: shelf life 365, entry date 340 days ago and MRAFBK 30
    /// give -340 + 365 = 25. That is not above 30, so the message reads "25 &gt;= 30".
    /// </summary>
    public async Task<InfoMessageModel> CheckGirisSkuTarihKontrol_SS(string sSKU, string sGirTar, string sHarTip, string sDepo)
    {
        InfoMessageModel result = new();
        result.result = true;
        var nRafOmru = await GetSKURafOmru(sSKU);
        if (nRafOmru <= 0)
            return result;

        var nSS = await GetSKUValueAsInt(sSKU, "MRAFBK");
        if (nSS <= 0)
            return result;

        var nKalan = (await GetSKUValueAsStr(sSKU, "MCYED1")) == "1"
            ? await this.nLookUpNorm("DATEDIFF(DAY, getdate(), dbo.ex_func_ConvertDate(" + Quote(sGirTar) + ",0))", "", "")
            : await this.nLookUpNorm("DATEDIFF(DAY, getdate(), dbo.ex_func_ConvertDate(" + Quote(sGirTar) + ",0)) + " + nRafOmru, "", "");

        // Only a strictly larger value passes; equality fails.
        if (nKalan > nSS)
            return result;

        result.message = $"{nKalan} >= {nSS}{Environment.NewLine}{this.resource.GetMessage("errHHFIFOHata_2")}";
        result.result = false;
        return result;
    }
    /// <summary>
    /// Reads one SKUMASTER field for the current company as an int through nLookUp.
    /// </summary>
    public async Task<int> GetSKUValueAsInt(string sSKU, string sField)
    {
        string sTable = "SKUMASTER With (Nolock)";
        string sWhere = "MSIRKD=" + Quote(Common.Company) + " AND MARGFK=" + Quote(sSKU);
        return await this.nLookUp(sField, sTable, sWhere);
    }

    /// <summary>
    /// Evaluates ex_func_GetSKUBarcode as a scalar through sLookUp, with empty table and filter, so
    /// a null result comes back as "".
    /// </summary>
    public async Task<string> GetSKUBarcode(string sSKU)
    {
        return await this.sLookUp("dbo.ex_func_GetSKUBarcode(" + this.Quote(Common.Company) + ", " + this.Quote(sSKU) + ")", "", "");
    }

    /// <summary>
    /// Starts from the SKU's MISKOD. A SKUDETAIL row for this depot whose CDIKOD is 1 raises it to
    /// 3. A value of 0 passes. A blocked SKU throws errHHSKUAski instead of returning false, so the
    /// method returns only true or throws.
    /// </summary>
    public async Task<bool> CheckSKUStatus(string sSKUCode, bool bGiris, bool bCikis = false)
    {
        bool result = true;
        int nMiskod = await GetSKUValueAsInt(sSKUCode, "MISKOD");
        if (await nLookUpNorm("CDIKOD", "SKUDETAIL With (Nolock)", "CDSKOD=" + Quote(Common.Company) + " and CDMKOD=" + Quote(sSKUCode) + " and CDDKOD=" + Quote(Common.UserDepo)) == 1)
            nMiskod = 3;

        if (nMiskod == 0)
            return result;

        // && binds tighter than ||. Entry only is blocked by 1 or 3, exit only by 2 or 3, and
        // entry plus exit only by 3. With both flags false, nothing throws.
        if (bGiris && !bCikis && (nMiskod == 1 || nMiskod == 3) || (!bGiris && bCikis && (nMiskod == 2 || nMiskod == 3)) || (bGiris && bCikis && nMiskod == 3))
            throw new Exception(resource.GetMessage("errHHSKUAski"));

        return result;
    }
    /// <summary>
    /// Posts the whole model as JSON and returns the copy the server sends back, leaving the
    /// caller's instance as it was.
    /// </summary>
    public async Task<BarcodeReturnModel> BarcodeReturn(BarcodeReturnModel barcodeReturn)
    {
        HttpContent content = new StringContent(JsonConvert.SerializeObject(barcodeReturn), Encoding.UTF8, "application/json");
        var resp = await apiService.PostDataAsync("api/ShareSource/BarcodeReturn", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<BarcodeReturnModel>(resp.data.ToString());
    }

    /// <summary>
    /// Converts resp.data directly with Convert.ToBoolean, rather than going through JSON text as
    /// the int lookups do.
    /// </summary>
    public async Task<bool> SKUEntryControl(string sHartip, string sSKU)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sHartip", sHartip);
        qscoll.Add("sSKU", sSKU);

        var resp = await apiService.GetDataAsync("api/ShareSource/SKUEntryControl?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(resp.data);
    }

    /// <summary>
    /// bool.ToString sends bSetDefTrue as "True" or "False".
    /// </summary>
    public async Task<bool> ActionYetkiKontrol(string sName, string sMenuCode, bool bSetDefTrue)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sName", sName);
        qscoll.Add("sMenuCode", sMenuCode);
        qscoll.Add("bSetDefTrue", bSetDefTrue.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/ActionYetkiKontrol?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(resp.data);
    }

    /// <summary>
    /// Fetches the code and value list from the server and parses it into an observable collection
    /// for binding.
    /// </summary>
    public async Task<ObservableCollection<KodValueModel>> GetUretimdenGirisRedList()
    {
        var response = await apiService.GetDataAsync("api/ShareSource/UretimdenGirisRedList");

        if (!response.success)
            throw new Exception(response.message);

        return JsonConvert.DeserializeObject<ObservableCollection<KodValueModel>>(response.data.ToString());
    }

    /// <summary>
    /// Asks the server for the pallet types available to the SKU. PaletTipiSec_VM uses this kind of
    /// list when GetPalletStandart finds several types.
    /// </summary>
    public async Task<ObservableCollection<KodValueModel>> GetPaletTipiSecList(string sSKU)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);

        var response = await apiService.GetDataAsync("api/ShareSource/GetPaletTipiSecList?" + qscoll.ToString());
        if (!response.success)
            throw new Exception(response.message);

        return JsonConvert.DeserializeObject<ObservableCollection<KodValueModel>>(response.data.ToString());
    }

    /// <summary>
    /// Clears the request's sPalTip and nPalStd, so the caller's object is changed, and builds a
    /// fresh result. sDepo is the user depot only when parameter 002 is 1. Otherwise it stays "",
    /// and the filters then match only rows with an empty SPDEPO. Active SKUPALP rows then decide
    /// the outcome: none throws errHHPaletStdYok, one is read directly, and several open a picker
    /// page.
    /// </summary>
    public async Task<PalletStandartRequest> GetPalletStandart(PalletStandartRequest req)
    {
        PalletStandartRequest res = new PalletStandartRequest();
        req.sPalTip = "";
        req.nPalStd = 0;

        res.sSKU = req.sSKU;
        string sDepo = "";
        if (await GeteXenParameterValue("", "002", "", 0) == 1)
            sDepo = Common.UserDepo;

        string sWhere = "";
        // When parameter 011 (default 1) is 0 and no SKUPALP row exists, a row with type 'EU' and
        // quantity 99999999 is inserted and SKUMASTER.MPLTIP is set to 'EU'. Its dates use
        // yyyyMMdd and its time uses HHmmss.
        if (await GeteXenParameterValue("", "011", Common.UserDepo, 1) == 0)
        {
            sWhere = "SPSKOD=" + Quote(Common.Company) + " AND SPMKOD=" + Quote(req.sSKU) + " AND (IsNull(SPDEPO,'')='' OR (IsNull(SPDEPO,'')=" + Quote(sDepo) + "))";
            if (await nLookUpNorm("COUNT(1)", "SKUPALP", sWhere) == 0)
            {
                string sSQL = "Insert Into SKUPALP (SPSKOD, SPMKOD, SPPKOD, SPDEPO, SPPMIK, SPDEF, SPCRDT, SPLUDT, SPLUUS) Values (" + Quote(Common.Company) + ", " + Quote(req.sSKU) + ", 'EU', " + Quote(sDepo) + ", 99999999, 1, '" + DateTime.Now.ToString("yyyyMMdd") + "', '" + DateTime.Now.ToString("yyyyMMdd") + "', '" + DateTime.Now.ToString("HHmmss") + "')";
                await ExecuteSQL(sSQL);

                sSQL = "Update SKUMASTER Set MPLTIP='EU' Where MSIRKD=" + Quote(Common.Company) + " and MARGFK=" + Quote(req.sSKU);
                await ExecuteSQL(sSQL);
            }
        }

        // The count here adds IsNull(SPSTAT,0)=0, so the rows counted can be fewer than those the
        // insert check saw.
        sWhere = "IsNull(SPSTAT,0)=0 and SPSKOD=" + Quote(Common.Company) + " AND SPMKOD=" + Quote(req.sSKU) + " AND (IsNull(SPDEPO,'')='' OR (IsNull(SPDEPO,'')=" + Quote(sDepo) + "))";
        long nRecordCnt = await nLookUp("COUNT(1)", "SKUPALP", sWhere);
        switch (nRecordCnt)
        {
            case 0:
                throw new Exception(resource.GetMessage("errHHPaletStdYok"));
            case 1:
                res.sPalTip = await sLookUp("SPPKOD", "SKUPALP", sWhere);
                res.nPalStd = await GetPalletStandartQty(req.sPalTip, req.sSKU);
                break;
            // Waits on the view model's isComplete task until the user picks a type, then fetches
            // the standard quantity for that type.
            default:
                var vm = new PaletTipiSec_VM(req.sSKU, apiService, resource, popupNav);
                await popupNav.PushAsync(new PaletTipiSec_Page(vm));
                res.sPalTip = await vm.isComplete.Task;
                res.nPalStd = await GetPalletStandartQty(res.sPalTip, req.sSKU);
                break;
        }
        return res;
    }

    /// <summary>
    /// An empty type is first resolved through ex_func_GetSKUPalTip. The standard quantity then
    /// comes from ex_func_GetSKUPalStd, both for the company and user depot, and the text is
    /// converted with the current culture.
    /// </summary>
    public async Task<double> GetPalletStandartQty(string sPalTip, string sSKU)
    {
        string sWhere = "";
        if (String.IsNullOrEmpty(sPalTip))
        {
            sWhere = "dbo.ex_func_GetSKUPalTip(" + Quote(Common.Company) + "," + Quote(Common.UserDepo) + "," + Quote(sSKU) + ")";
            sPalTip = await vLookUp(sWhere, "", "");
        }
        sWhere = "DBO.ex_func_GetSKUPalStd(" + Quote(Common.Company) + "," + Quote(Common.UserDepo) + "," + Quote(sSKU) + "," + Quote(sPalTip) + ")";
        return Convert.ToDouble(await vLookUp(sWhere, "", ""));
    }

    /// <summary>
    /// Joins SKUDETAIL to CELL for the SKU in the user's depot and formats the cell with
    /// ex_func_FormatCell. An SKU with no row gives "".
    /// </summary>
    public async Task<string> GetOneriAdres(string sMamul)
    {
        return await sLookUp("dbo.ex_func_FormatCell(YKORID, YYON, YKAT, YGOZ, '')", "SKUDETAIL with (nolock) Inner Join CELL with (nolock) On CDECELLID=YID", "CDSKOD=" + Quote(Common.Company) + " and CDMKOD=" + Quote(sMamul) + " and CDDKOD=" + Quote(Common.UserDepo));
    }

    /// <summary>
    /// Returns the server's list of integers for the SKU, ready for binding.
    /// </summary>
    public async Task<ObservableCollection<int>> GetSIMSecList(string sSKU)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);

        var resp = await apiService.GetDataAsync("api/ShareSource/GetSIMSecList?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<ObservableCollection<int>>(resp.data.ToString());
    }

    /// <summary>
    /// Reads an SKUMASTER field for the current company as a double through eLookUp.
    /// </summary>
    public async Task<double> GetSKUValueAsDouble(string sSKU, string sField)
    {
        string sTable = "SKUMASTER With (Nolock)";
        string sWhere = "MSIRKD=" + Quote(Common.Company) + " AND MARGFK=" + Quote(sSKU);
        return await this.eLookUp(sField, sTable, sWhere);
    }

    /// <summary>
    /// Returns the reply text unparsed, so a JSON-encoded string reaches the caller as the server
    /// serialised it.
    /// </summary>
    public async Task<string> GetCurrentUnit(string sSKU)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);

        var resp = await apiService.GetDataAsync("api/ShareSource/GetCurrentUnit?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return resp.data.ToString();
    }

    /// <summary>
    /// Returns 0 when MCYED1 (null read as '0') is not "1". Returns 1 when it is "1" and the shelf
    /// life is positive. Throws errHHRafOmruYok when it is "1" but no shelf life is set.
    /// </summary>
    public async Task<int> CheckSKUTarTip(string sSKUCode)
    {
        if (await GetSKUValueAsStr(sSKUCode, "IsNull(MCYED1,'0')") != "1")
            return 0;

        if (await GetSKURafOmru(sSKUCode) <= 0)
            throw new Exception(resource.GetMessage("errHHRafOmruYok"));

        return 1;
    }
    /// <summary>
    /// Needs exactly 8 characters that double.TryParse accepts; any other input gives
    /// default(DateTime), which is DateTime.MinValue. The parts are read as yyyyMMdd, so an
    /// impossible month or day throws in the constructor. ToLocalTime treats the unspecified-kind
    /// value as UTC and shifts it by the device offset, so at a negative offset the result falls on
    /// the previous day.
    /// </summary>
    public DateTime StrToDate_Ax(string sDate)
    {
        if (sDate.Length != 8 || !double.TryParse(sDate, out _))
        {
            return new DateTime();
        }
        int year = int.Parse(sDate.Substring(0, 4));
        int month = int.Parse(sDate.Substring(4, 2));
        int day = int.Parse(sDate.Substring(6, 2));
        return new DateTime(year, month, day).ToLocalTime();
    }

    /// <summary>
    /// Sends the lot index, the lot text and the movement type, and converts resp.data directly to
    /// a boolean.
    /// </summary>
    public async Task<bool> CheckLotNumber(int nLot, string sLotNo, string sHarTip)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("nLot", nLot.ToString());
        qscoll.Add("sLotNo", sLotNo);
        qscoll.Add("sHarTip", sHarTip);

        var resp = await apiService.GetDataAsync("api/ShareSource/CheckLotNumber?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(resp.data);
    }

    /// <summary>
    /// When a movement type is given, lots 1 to 3 read parameters 069, 070 or 071 for it with
    /// default 2, and a value below 2 is returned. Otherwise, or when that value is 2 or more, the
    /// general parameter 035, 036 or 037 is used with default 1. Lot numbers outside 1 to 3 send an
    /// empty code.
    /// </summary>
    public async Task<int> GetLotGirTip(int nLotNo, string sHarTip)
    {
        if (!string.IsNullOrEmpty(sHarTip))
        {
            string sPKod = string.Empty;
            switch (nLotNo)
            {
                case 1:
                    sPKod = "069";
                    break;
                case 2:
                    sPKod = "070";
                    break;
                case 3:
                    sPKod = "071";
                    break;
            }
            int nLotGirTip = await GeteXenParameterValue(sHarTip, sPKod, Common.UserDepo, 2);
            if (nLotGirTip < 2)
                return nLotGirTip;
        }

        string sparKod = "";
        switch (nLotNo)
        {
            case 1:
                sparKod = "035";
                break;
            case 2:
                sparKod = "036";
                break;
            case 3:
                sparKod = "037";
                break;
        }
        return await GeteXenParameterValue("", sparKod, Common.UserDepo, 1);
    }

    /// <summary>
    /// Blank input returns "". For nTip 1, a 5-character address gets a leading "0" and must then
    /// be 6 characters with a numeric last three: "AB123" becomes "0AB123" and passes. Any other
    /// nTip must be numeric and at most 2 characters: "7" passes, "123" throws.
    /// </summary>
    public string fnAdresKontrol(string sAdres, int nTip)
    {
        string result = "";
        if (string.IsNullOrWhiteSpace(sAdres))
            return result;

        if (nTip == 1)
        {
            if (sAdres.Length == 5)
                sAdres = "0" + sAdres;

            if (sAdres.Length != 6 || !CheckNumeric(sAdres.Substring(3, 3)))
                throw new Exception(resource.GetMessage("errHHWrongBarcode"));

            result = sAdres;
        }
        else
        {
            if (!CheckNumeric(sAdres) || sAdres.Length > 2)
                throw new Exception(resource.GetMessage("errHHWrongBarcode"));

            // TryParse allows surrounding spaces, so " 7" passes the length test and is returned
            // as "7".
            result = sAdres.Trim();
        }
        return result;
    }
    /// <summary>
    /// Same rules as the two-argument overload. With bShowMessage false, an invalid address returns
    /// "" instead of throwing.
    /// </summary>
    public string fnAdresKontrol(string sAdres, int nTip, bool bShowMessage)
    {
        string result = "";
        if (string.IsNullOrWhiteSpace(sAdres))
            return result;

        if (nTip == 1)
        {
            if (sAdres.Length == 5)
                sAdres = "0" + sAdres;

            if (sAdres.Length != 6 || !CheckNumeric(sAdres.Substring(3, 3)))
            {
                if (bShowMessage)
                    throw new Exception(resource.GetMessage("errHHWrongBarcode"));
                else
                    return result;
            }

            result = sAdres;
        }
        else
        {
            if (!CheckNumeric(sAdres) || sAdres.Length > 2)
            {
                if (bShowMessage)
                    throw new Exception(resource.GetMessage("errHHWrongBarcode"));
                else
                    return result;
            }

            result = sAdres.Trim();
        }
        return result;
    }

    /// <summary>
    /// Finds the cell by its label in the given depot and returns the formatted key, or "" when no
    /// cell matches.
    /// </summary>
    public async Task<string> ReturnCellKey(string sDepo, string sAdres)
    {
        return await sLookUpNorm("dbo.ex_func_FormatCell(YKORID, YYON, YKAT, YGOZ, '')", "CELL With (Nolock)", "YSIRKD=" + Quote(Common.Company) + " and YDEPO=" + Quote(sDepo) + " and YLABEL=" + Quote(sAdres));
    }

    /// <summary>
    /// The alert is not awaited, so this returns before the user closes it. CheckInputCell returns
    /// false right after each call.
    /// </summary>
    public async void ShowErrorMessage(string message, MyEntry afterFocus)
    {
        Common.DisplayMyAlert("Hata", message, "Ok", popupNav, afterFocus);
    }

    /// <summary>
    /// Validates a target cell in a fixed order and stops at the first failure, showing its message
    /// and returning false. The order is: the cell exists, the type-3 and region rules, status 9,
    /// the entry and exit flags, an allowed type (0, 1 or 3), no count reservation, and finally the
    /// full flag when bDoluKont is set. sKat and sGoz must be digits, or int.Parse throws before
    /// any message.
    /// </summary>
    public async Task<bool> CheckInputCell(string sKorid, string sYon, string sKat, string sGoz, string sSKU, string sLot1, string sLot2, string sLot3, bool bDoluKont, bool bGirisKont, bool bCikisKont, bool bBolgeKontrol, bool bTopGozuIzin, double nRefPaletNo = 0)
    {
        TSKUMaster? clsSKU = null;
        TCellMaster clsAdres = await FillCellClass(sKorid, sYon, int.Parse(sKat), int.Parse(sGoz));

        // CAS074 for the company and depot is read before the cell checks. When it is non-zero, it
        // lets addresses outside regions "I" and "C" pass the region check.
        int nCeptenGiris = await nLookUpNorm("CAS074", "WHMASTER with (nolock)", "CASKOD=" + Quote(Common.Company) + " AND CADKOD=" + Quote(Common.UserDepo));
        if (clsAdres.nCellID == 0)
        {
            ShowErrorMessage(resource.GetMessage("errHHCellNotFound"), null);
            return false;
        }
        // For type-3 cells with bTopGozuIzin, a non-"F" cell must already have a SKUPICKAREA row
        // for this SKU and position. The SKU must also have no quarantine time or quality-control
        // flag. Without bTopGozuIzin, a non-"F" type-3 cell is rejected outright, and an "F" cell
        // goes on to the region check.
        if (clsAdres.nCellType == 3)
        {
            if (bTopGozuIzin)
            {
                if (clsAdres.sCellUsageType != "F")
                {
                    clsSKU = await FillSKUClass(sSKU);

                    // Each lot field joins the filter only when its lot control parameter is 1, so
                    // lots with other settings do not affect the match.
                    int nLot1Knt = await GetLotKontTip(1);
                    int nLot2Knt = await GetLotKontTip(2);
                    int nLot3Knt = await GetLotKontTip(3);
                    // sGoz and sKat are added unquoted; they have already passed int.Parse above.
                    String sWherePickArea = "SPSKOD=" + Quote(Common.Company) + " and SPDEPO=" + Quote(Common.UserDepo) + " and SPSKU=" + Quote(sSKU) + " and SPKOR=" + Quote(sKorid) + " and SPYON=" + Quote(sYon) + " and SPGOZ=" + sGoz + " and SPKAT=" + sKat;
                    if (nLot1Knt == 1)
                        sWherePickArea = sWherePickArea + " and SPLOT=" + Quote(sLot1);
                    if (nLot2Knt == 1)
                        sWherePickArea = sWherePickArea + " and SPLOT2=" + Quote(sLot2);
                    if (nLot3Knt == 1)
                        sWherePickArea = sWherePickArea + " and SPLOT3=" + Quote(sLot3);

                    if (( await nLookUp("COUNT(1)", "SKUPICKAREA with (nolock)", sWherePickArea)) == 0)
                    {
                        ShowErrorMessage(resource.GetMessage("errHHAdresFarkli"), null);
                        return false;
                    }
                }

                // Reuses the SKU already loaded for the pick-area check, and loads it only for "F"
                // cells.
                clsSKU ??= await FillSKUClass(sSKU);
                if (clsSKU.nKarantinaSuresi > 0 || clsSKU.nKaliteKontrol > 0)
                {
                    ShowErrorMessage(resource.GetMessage("errHHAdresPickPaletBlokeKrn"), null);
                    return false;
                }
            }
            else
                if (clsAdres.nCellType == 3 && clsAdres.sCellUsageType != "F")
            {
                ShowErrorMessage(resource.GetMessage("errHHAdresSBT"), null);
                return false;
            }
            else if (bBolgeKontrol && clsAdres.sBLYED1 != "I" && clsAdres.sBLYED1 != "C")
            { 
                // Reached only when region control is on and the region is neither "I" nor "C".
                // The depot's CAS074 setting decides whether that address is still allowed.
                if( nCeptenGiris == 0)
                {
                    ShowErrorMessage(resource.GetMessage("errHHAdresGirisDegil"), null);
                    return false;
                }
            }
        }
        else if (bBolgeKontrol && clsAdres.sBLYED1 != "I" && clsAdres.sBLYED1 != "C")
        {
            if (nCeptenGiris == 0)
            {
                ShowErrorMessage(resource.GetMessage("errHHAdresGirisDegil"), null);
                return false;
            }
        }
        // Status 9 is rejected whatever flags are passed. With bDoluKont, status 2 is rejected at
        // the end.
        if (clsAdres.nStatus == 9)
        {
            ShowErrorMessage(resource.GetMessage("errHHAdresKullanimDisi"), null);
            return false;
        }
        if (bGirisKont)
        {
            // Any non-zero nManIzin blocks entry, and the message shown is the same one used for
            // status 9.
            if (clsAdres.nManIzin != 0 )
            {
                ShowErrorMessage(resource.GetMessage("errHHAdresKullanimDisi"), null);
                return false;
            }
        }
        if (bCikisKont)
        {
            if (clsAdres.nDigIzin != 0)
            {
                ShowErrorMessage(resource.GetMessage("errHHAdrCikisaKapali"), null);
                return false;
            }
        }
        // Only types 0, 1 and 3 are accepted. Type 3 has already passed its own rules above.
        if (clsAdres.nCellType != 1 && clsAdres.nCellType != 0 && clsAdres.nCellType != 3)
        {
            ShowErrorMessage(resource.GetMessage("errHHAdresHataliTip"), null);
            return false;
        }
        if (clsAdres.nCountRez > 0)
        {
            ShowErrorMessage(resource.GetMessage("errHHAdresSayimda"), null);
            return false;
        }
        // The full-cell test runs last, so a full cell that also breaks an earlier rule shows the
        // earlier message instead.
        if (bDoluKont)
            if (clsAdres.nStatus == 2)
            {
                ShowErrorMessage(resource.GetMessage("errHHAdresDolu"), null);
                return false;
            }

        return true;
    }

    /// <summary>
    /// Lots 1 to 3 read parameters 032, 033 and 034 with default 0 for the user depot. Any other
    /// lot number sends an empty code. CheckInputCell filters on a lot only when the value is 1.
    /// </summary>
    public async Task<int> GetLotKontTip(int nLotNo)
    {
        string sPkod = string.Empty;

        switch (nLotNo)
        {
            case 1:
                sPkod = "032";
                break;
            case 2:
                sPkod = "033";
                break;
            case 3:
                sPkod = "034";
                break;
        }

        return await GeteXenParameterValue(string.Empty, sPkod, Common.UserDepo, 0);
    }

    /// <summary>
    /// Looks up the statement in the custom table first, then in the base table when that gives "".
    /// Returns "" when neither table has the code.
    /// </summary>
    public async Task<string> LinkQuery_QuerySQL(string sqlCode)
    {
        string sStatement = await sLookUpNorm("statement", "tbl_Query_Basket_Custome with (nolock)", "code=" + Quote(sqlCode));
        if (String.IsNullOrEmpty(sStatement))
            sStatement = await sLookUpNorm("statement", "tbl_Query_Basket with (nolock)", "code=" + Quote(sqlCode));

        return sStatement;
    }

    /// <summary>
    /// No rows gives "". One row gives its PSSKU. Several rows open PaletSKUSec_Page and return the
    /// user's choice. A null pallet type is sent as "".
    /// </summary>
    public async Task<string> GetTahtaPaletSKU(string sSKU, string? sPalTip)
    {
        string result = "";
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);
        qscoll.Add("sPaltip", sPalTip ?? "");

        var resp = await apiService.GetDataAsync("api/DataModule/qryPalSKUSec?" + qscoll.ToString());
        var data = JsonConvert.DeserializeObject<List<DataModuleResponse>>(resp.data.ToString());
        if (data.Count > 0)
        {
            if (data.Count == 1)
            {
                result = data.FirstOrDefault().PSSKU;
            }
            else
            {
                var vm = new PaletSKUSec_VM(sSKU, sPalTip, apiService, resource, popupNav);
                await popupNav.PushAsync(new PaletSKUSec_Page(vm));
                result = await vm.isComplete.Task;
            }
        }
        return result;
    }

    /// <summary>
    /// Same endpoint as GetTahtaPaletSKU, but the full row list is returned for binding, and a
    /// failed reply throws.
    /// </summary>
    public async Task<ObservableCollection<DataModuleResponse>> qryPalSKUSec(string sSKU, string sPaltip)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString("");
        qscoll.Add("sSKU", sSKU);
        qscoll.Add("sPaltip", sPaltip);

        var resp = await apiService.GetDataAsync("api/DataModule/qryPalSKUSec?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<ObservableCollection<DataModuleResponse>>(resp.data.ToString());
    }

    /// <summary>
    /// Returns the server-filled SKU record. CheckInputCell reads nKarantinaSuresi and
    /// nKaliteKontrol from it.
    /// </summary>
    public async Task<TSKUMaster> FillSKUClass(string sSKU)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sSKU", sSKU);

        var resp = await apiService.GetDataAsync("api/ShareSource/FillSKUClass?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<TSKUMaster>(resp.data.ToString());
    }

    /// <summary>
    /// The level and bay are sent as numbers under the sKat and sGoz keys. A cell that is not found
    /// comes back with nCellID 0, which CheckInputCell rejects.
    /// </summary>
    public async Task<TCellMaster> FillCellClass(string sKorid, string sYon, int nKat, int nGoz)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sKorid", sKorid);
        qscoll.Add("sYon", sYon);
        qscoll.Add("sKat", nKat.ToString());
        qscoll.Add("sGoz", nGoz.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/FillCellClass?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<TCellMaster>(resp.data.ToString());
    }
    /// <summary>
    /// Series 1, 2 and 3 read MPYGRP, MFLD08 and MFLD10 from SKUMASTER. Any other series number
    /// returns 0 without calling the server.
    /// </summary>
    public async Task<int> SeriOkutmaKontrol(string sSKU, int SeriNo)
    {
        switch (SeriNo)
        {
            case 1:
                return await this.GetSKUValueAsInt(sSKU, "MPYGRP");
            case 2:
                return await this.GetSKUValueAsInt(sSKU, "MFLD08");
            case 3:
                return await this.GetSKUValueAsInt(sSKU, "MFLD10");
            default:
                return 0;
        }
    }

    /// <summary>
    /// Sends the barcode type as a query value and converts resp.data directly to a boolean.
    /// </summary>
    public async Task<bool> CheckBarcodeManuelEntry(int nBarcodeType)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("nBarcodeType", nBarcodeType.ToString());

        var resp = await apiService.GetDataAsync("api/ShareSource/CheckBarcodeManuelEntry?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(resp.data);
    }

    /// <summary>
    /// Serialises the request to JSON, encrypts that text and sends it wrapped in an
    /// EncryptedRequest body.
    /// </summary>
    public async Task<bool> Exsp_UretimOnay(UretimOnayRequest uretimOnay)
    {
        var data = JsonConvert.SerializeObject(uretimOnay);
        var encData = crypt.EncryptString(data);

        HttpContent content = new StringContent(JsonConvert.SerializeObject(new EncryptedRequest()
        {
            encrText = encData
        }), Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/DBProcedures/Exsp_UretimOnay", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToBoolean(resp.data);
    }

    /// <summary>
    /// Unlike Exsp_UretimOnay, the body is the encrypted text alone, not wrapped in an
    /// EncryptedRequest object. The reply is converted to an int.
    /// </summary>
    public async Task<int> Exsp_AddPallettoPickAreaKomple(UretimOnayRequest uretimOnay)
    {
        var data = JsonConvert.SerializeObject(uretimOnay);
        var encData = crypt.EncryptString(data);

        HttpContent content = new StringContent(encData, Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/DBProcedures/Exsp_AddPallettoPickAreaKomple", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return Convert.ToInt32(resp.data);
    }

    /// <summary>
    /// Asks for the movement code list of the given type and parses it for binding.
    /// </summary>
    public async Task<ObservableCollection<KodValueModel>> GetMovementCodes(int nTip)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("nTip", nTip.ToString());

        var response = await apiService.GetDataAsync("api/ShareSource/GetMovementCodes?" + qscoll.ToString());

        if (!response.success)
            throw new Exception(response.message);

        return JsonConvert.DeserializeObject<ObservableCollection<KodValueModel>>(response.data.ToString());
    }

    /// <summary>
    /// With bAddColon, " :" is appended to the message text; otherwise the text is returned
    /// unchanged.
    /// </summary>
    public string Fnc_GetMessageVal(string sCode, bool bAddColon)
    {
        if (bAddColon)
            return resource.GetMessage(sCode) + " :";
        else
            return resource.GetMessage(sCode);
    }

    /// <summary>
    /// Sends the fields, table and filter in a URL-encoded query string and parses the reply as a
    /// list of strings.
    /// </summary>
    public async Task<List<string>> slLookUp(string sFields, string sTable, string sWhere)
    {
        NameValueCollection qscoll = HttpUtility.ParseQueryString(string.Empty);
        qscoll.Add("sFields", sFields);
        qscoll.Add("sTable", sTable);
        qscoll.Add("sWhere", sWhere);

        var resp = await apiService.GetDataAsync("api/ShareSource/slLookUp?" + qscoll.ToString());

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<List<string>>(resp.data.ToString());
    }

    /// <summary>
    /// An empty or "G" company type filters on types 1 and 2; any other value filters on 0 and 2.
    /// The query returns at most 1000 companies whose code starts with Firma. With a movement type,
    /// it also requires an open GSIPMASTER row for it in the user depot or in no depot. sSpecialSQL
    /// is appended unchanged. Because the method is async void, callers cannot await it, and an
    /// exception thrown after the first await is raised on the synchronization context rather than
    /// to the caller.
    /// </summary>
    public async void GetFirmaHelp(string Firma, string sHartip, string sFirmaTipi, string sSpecialSQL)
    {
        string sSQL = "";
        if (sFirmaTipi == "" || sFirmaTipi == "G")
            sFirmaTipi = "1, 2";
        else
            sFirmaTipi = "0, 2";
        // Quote escapes apostrophes but leaves '%' and '_' in Firma, so they act as LIKE
        // wildcards.
        if (sHartip == "")
            sSQL = "Select TOP 1000 CMMKOD, CMMUNV, CMOKOD, CIUTNT  From FIRMASTER With (Nolock)  Left Outer Join ILMASTER With (Nolock) On CIUKOD=CMULKD and CIIKOD=CMILKD Where CMCTIP IN (" + sFirmaTipi + ") and  CMSKOD=" + Quote(Common.Company) + " and CMMKOD LIKE " + Quote(Firma + "%") + sSpecialSQL;
        else
            sSQL = "Select TOP 1000 CMMKOD, CMMUNV, CMOKOD, CIUTNT  From FIRMASTER With (Nolock)  Left Outer Join ILMASTER With (Nolock) On CIUKOD=CMULKD and CIIKOD=CMILKD Where CMCTIP IN (" + sFirmaTipi + ") and  CMSKOD=" + Quote(Common.Company) + " and CMMKOD LIKE " + Quote(Firma + "%") + " and CMMKOD IN(SELECT CSSATK FROM GSIPMASTER With (Nolock) WHERE IsNull(CSPMIK,0)=0 AND CSSKOD=CMSKOD AND CSHARK=" + Quote(sHartip) + " AND (CSAKOD=" + Quote("") + " OR CSAKOD=" + Quote(Common.UserDepo) + ") AND CSIMIK>(CSPMIK+CSAMIK)  and IsNull(CS_ISDISABLED,0)=0 and CSSTAT<2)" + sSpecialSQL;

        HttpContent content = new StringContent(JsonConvert.SerializeObject(new EncryptedRequest()
        {
            encrText = crypt.EncryptString(sSQL)
        }), Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/ShareSource/RunListQuery", content);

        if (!resp.success)
            throw new Exception(resp.message);

        // The first result list and the SQL that produced it both go to the search page, together
        // with the four column names, their captions and the search name.
        List<FirmaHelpModel> firmList = JsonConvert.DeserializeObject<List<FirmaHelpModel>>(resp.data.ToString());
        PopupPage popup = new FirmaSearch_Page(new FirmaSearch_VM(new ListeSearchFirmaParameterModel()
        {
            sEdtKod = Firma,
            sSQLSearch = sSQL,
            sPrmSearch1 = "CMMKOD",
            sPrmSearch2 = "CMMUNV",
            sPrmSearch3 = "CMOKOD",
            sPrmSearch4 = "CIUTNT",
            lblSearch1 = resource.GetMessage("capFirma"),
            lblSearch2 = resource.GetMessage("capFirmaAdi"),
            lblSearch3 = resource.GetMessage("capOzelKod"),
            lblSearch4 = resource.GetMessage("capIl"),
            sSearchName = "HTM_MALVEREN",
            firmList = firmList
        }, apiService, resource, popupNav));
        await popupNav.PushAsync(popup);
    }

    public async Task<ObservableCollection<KodValueModel>> GetPlakaSecList()
    {
        // The plate column is aliased Value, the same name GetPersonelYetkiliList uses for its
        // display column.
        var sqlCmd = "SELECT APLAKA Value FROM ARACMST ORDER BY APLAKA";

        EncryptedRequest cls = new();
        cls.encrText = crypt.EncryptString(sqlCmd);

        HttpContent content = new StringContent(JsonConvert.SerializeObject(cls), Encoding.UTF8, "application/json");

        var resp = await apiService.PostDataAsync("api/ShareSource/RunListQuery", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<ObservableCollection<KodValueModel>>(resp.data.ToString());
    }

    public async Task<ObservableCollection<KodValueModel>> GetPersonelYetkiliList()
    {
        // Joins personnel authorised for the current menu one by one through PER_AUTH with
        // personnel whose group is authorised through PER_AUTH_MENUS, keeping only active staff.
        // The "1" placeholders are replaced before the shorter names, because replacing ":SIRKET"
        // first would also match the start of ":SIRKET1" and leave a stray "1" after the literal.
        var sqlCmd = @"Select PERSNO Kod, PERADI Value
                from PERSONEL
                Where PERSRK=:SIRKET AND IsNull(PERSTS,0)=0 and IsNull(PERCAT,'')=''
                and PERSNO IN (Select PYSCNO from PER_AUTH Where PYSKOD=PERSRK AND PYDEPK=:DEPO AND PYPGMK=:PGMKOD)
                Union All
                Select PERSNO Kod, PERADI Value
                from PERSONEL
                Inner Join PER_AUTH_GROUP On PYSKOD=PERSRK and PYYKOD=PERCAT
                Where PERSRK=:SIRKET1 AND IsNull(PERSTS,0)=0 and IsNull(PERCAT,'')<>''
                and PERCAT IN (Select UYUKOD from PER_AUTH_MENUS Where UYSKOD=PERSRK AND UYDEPO=:DEPO1 AND UYPGMK=:PGMKOD1)
                ORDER BY Value";

        // The placeholders take the company, the warehouse and the menu code, quoted.
        sqlCmd = sqlCmd.Replace(":SIRKET1", Quote(Common.Company)).Replace(":SIRKET", Quote(Common.Company))
            .Replace(":DEPO1", Quote(Common.UserDepo)).Replace(":DEPO", Quote(Common.UserDepo))
            .Replace(":PGMKOD1", Quote(Common.menuCode)).Replace(":PGMKOD", Quote(Common.menuCode));

        EncryptedRequest cls = new();
        cls.encrText = crypt.EncryptString(sqlCmd);

        HttpContent content = new StringContent(JsonConvert.SerializeObject(cls), Encoding.UTF8, "application/json");

        // The filled-in query is encrypted and sent the same way as in GetPlakaSecList, and the
        // rows are parsed into code and value pairs.
        var resp = await apiService.PostDataAsync("api/ShareSource/RunListQuery", content);

        if (!resp.success)
            throw new Exception(resp.message);

        return JsonConvert.DeserializeObject<ObservableCollection<KodValueModel>>(resp.data.ToString());
    }
}
