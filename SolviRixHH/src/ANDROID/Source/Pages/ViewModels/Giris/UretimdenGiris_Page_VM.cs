/*
 * Drives a handheld screen that takes a scanned pallet through several steps: pallet label, SKU,
 * quantity and lots, then address and floor, before the entry is confirmed through
 * Exsp_UretimOnay. Init must run first, because it registers the message handler and loads
 * pageData, whose flags every later step reads; FormShow then decides whether a floor has to be
 * entered. The entry handlers run in screen order. They share state through fields: nPaletNo,
 * nUrtNum (the PGUTKN key of the PAL_GIRIS row), sMamul, sSatFirma and the lot and serial flags.
 * Panel visibility and enabled properties switch on one step at a time. Each step either clears
 * and refocuses its own entry or moves focus on to the next one.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Helpers;
using SolviRix.HH.Core.Models;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Mopups.Interfaces;
using Mopups.Pages;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using static FmgLib.MauiMarkup.PickerExtension;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris
{
    public partial class UretimdenGiris_Page_VM : MyBasePage_VM
    {

        #region Page Properties
        /// <summary>
        /// Captions and labels bound to the view. The [ObservableProperty] source generator turns
        /// each field into a notifying property whose first letter is capitalised, such as LSKU or
        /// LcxPageControl1, and Init assigns captions through those generated properties.
        /// </summary>
        [ObservableProperty]
        public string lblPaletNo, pnlCaption, lSKU, lcxPageControl1, lcxPageControl2, lcxPageControl3, lcxPageControl4, lMiktar, lMiktar2, lAdres, lLot1, lLot2, lLot3, lPalTipi, lblUrtTar, lBirim, lBirim2, sPalTip, lbtnClose, lbtnEksikler;
        
        /// <summary>
        /// Panel flags that start false. The entry handlers switch them on in sequence, so that
        /// only the panels for the current step show or accept input.
        /// </summary>
        [ObservableProperty] 
        public bool pnlSKUVisible, pnlDetayVisible, pnlAdresVisible, edtKatVisible, pnlSKUEnabled, pnlDetayEnabled, pnlAdresEnabled, pnlMiktarEnabled, pnlMiktar2Enabled, edtKatEnabled, edtAdresEnabled;

        /// <summary>
        /// These start true, so on open the pallet panel is editable and both quantity boxes and
        /// the address box are visible. The quantity handler later hides the second quantity box
        /// unless the larger unit applies.
        /// </summary>
        [ObservableProperty] 
        public bool pnlMiktarVisible = true, pnlMiktar2Visible = true, edtAdresVisible = true, pnlPaletEnabled = true;

        /// <summary>
        /// Filled in edtMamul_Enter from GetPaletTipiSecList for the current SKU and also handed to
        /// cmbPaletTipi as its items.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<PaletTipListModel> cmbPaletTipiList;

        


        // MyComponents
        public MyEntry edtPaletNo = new MyEntry("paletNo");
        /// <summary>
        /// SKU entry. It may first hold a serial or a SKU barcode; edtMamul_Enter resolves it into
        /// sMamul through BarcodeReturn.
        /// </summary>
        public MyEntry edtMamul = new MyEntry("sku");
        public MyEntry edtLot1 = new MyEntry("Lot1");
        public MyEntry edtLot2 = new MyEntry("Lot2");
        public MyEntry edtLot3 = new MyEntry("Lot3");
        /// <summary>
        /// Address entry. The rest of the flow expects its text to be a six-character cell address
        /// that edtKatKeyDown slices by fixed positions.
        /// </summary>
        public MyEntry edtAdres = new MyEntry("Adres");
        /// <summary>
        /// Floor entry. FormShow prefills and hides it when the user's depot has only one distinct
        /// floor.
        /// </summary>
        public MyEntry edtKat = new MyEntry("Kat");

        /// <summary>
        /// Shows the resolved SKU code once the SKU step passes.
        /// </summary>
        public MyLabel lblSKU = new MyLabel("lblSKU");
        /// <summary>
        /// Shows the SKU's MAMADA value. It is also copied into the serial-scan popup.
        /// </summary>
        public MyLabel lblSKUTan = new MyLabel("lblSKUTan");
        /// <summary>
        /// Caption for edtUTar. It switches between the production-date and the expiry-date
        /// caption, depending on CheckSKUTarTip.
        /// </summary>
        public MyLabel lUrttar = new MyLabel("lUrttar");


        /// <summary>
        /// Shows PGUTAR or PGEXPDATE of the pallet record, whichever edtMamul_Enter chooses.
        /// </summary>
        public MyDatePicker edtUTar = new MyDatePicker("UrtTar");
        /// <summary>
        /// Quantity in the larger unit. When it is shown, edtMiktarKeyDown multiplies it by the
        /// SKU's MCORAN value to get edtMiktar.
        /// </summary>
        public MyEntry edtMiktar2 = new MyEntry("edtMiktar2");
        /// <summary>
        /// Quantity in the base unit. It is compared with the record's PGPMIK and finally sent as
        /// nMiktar in the confirmation request.
        /// </summary>
        public MyEntry edtMiktar = new MyEntry("edtMiktar");


        /// <summary>
        /// Suggested cell from GetOneriAdres. When pageData.bGirisAdresiZorunlu is set and this
        /// text is not empty, the entered cell must format to exactly this string.
        /// </summary>
        public MyLabel lblOneriAdres = new MyLabel("lblOneriAdres");

        /// <summary>
        /// Holds the pallet types for the SKU. edtKatKeyDown reads its SelectedItem and writes that
        /// type to PGPTIP before confirming.
        /// </summary>
        public Picker cmbPaletTipi = new Picker();

        /// <summary>
        /// Hidden once a pallet is accepted. After a finished entry, or a declined SKU mismatch,
        /// its visibility is set from the ActionYetkiKontrol result.
        /// </summary>
        public Button btnEksikler = new Button();
        #endregion



        #region Local
        /// <summary>
        /// Per-SKU rules gathered during the flow: nLot1..nLot3 (a value of 2 makes the lot
        /// mandatory), nSeri1Okut..nSeri3Okut (1 forces serial scanning), nMPYUK (1 or 2 picks the
        /// detail or SIM branch) and nWMSYonlendirildi (1 sends confirmation down the WMS branch).
        /// </summary>
        private int nWMSYonlendirildi, nLot1, nLot2, nLot3, nSeri1Okut, nSeri2Okut, nSeri3Okut, nMPYUK;
        /// <summary>
        /// Set to 1 whenever a lot check in edtMiktarKeyDown fails. It is a plain field, not a
        /// generated property.
        /// </summary>
        public int cxPageControl1SelectedIndex;
        /// <summary>
        /// Quantity returned by PaletBarkodDon for the scanned label. It is reset to 0 on every
        /// pallet scan and used as the default quantity when pageData.bDefMiktar is false.
        /// </summary>
        private decimal nRefMik;
        /// <summary>
        /// sSatFirma is the record's PGMALK value and drives the firm checks. sExBarcode is the
        /// control barcode demanded when pageData.nPrm490 is set. sTreeXML and sTreeHartip are
        /// cleared before a normal confirmation. PalTip and sxPalTip hold pallet type codes.
        /// </summary>
        private string sSatFirma, sIsEmriNo, sTreeXML, sTreeHartip, sExBarcode, sMamul, PalTip, sxPalTip;
        /// <summary>
        /// bSatfirKontrol starts true, so the firm restriction checks in edtPaletNo_Enter run by
        /// default. bUrtTesKontrol starts false, so the PGREDN check is skipped.
        /// isWeakMessageRegistered guards messenger registration.
        /// </summary>
        private bool bSatfirKontrol = true, bUrtTesKontrol, isWeakMessageRegistered;
        /// <summary>
        /// nPaletNo is the numeric pallet number parsed from the label, or its replacement. nUrtNum
        /// is the PGUTKN key that nearly every later lookup and update on PAL_GIRIS filters on.
        /// Both are doubles and are written into SQL through ToString.
        /// </summary>
        private double nPaletNo, nUrtNum, nQty, nSIM;
        #endregion

        #region Page Init
        /// <summary>
        /// Hands the API, resource and popup services to the base view model. No page state is set
        /// up here; that waits for Init.
        /// </summary>
        public UretimdenGiris_Page_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
        {

        }

        /// <summary>
        /// Loaded by Init. FormShow and all the entry handlers read flags from it, so a failed or
        /// skipped Init leaves it null and makes their first access throw into their catch blocks.
        /// </summary>
        UretimdenGiris_Init pageData;
        /// <summary>
        /// Movement type code used in every PAL_GIRIS filter, parameter lookup and lot check on
        /// this page. It is kept as text and passed through Quote where SQL needs it.
        /// </summary>
        string sHarTip = "101";

        /// <summary>
        /// Registers the message handler once, loads the captions, and fetches the page settings
        /// from the server into pageData.
        /// </summary>
        public async Task Init()
        {
            try
            {
                // WeakReferenceMessenger throws if the same recipient registers twice for one
                // message type, so the flag keeps repeated Init calls from failing here.
                if (!this.isWeakMessageRegistered)
                {
                    await RegisterMessageService();
                    isWeakMessageRegistered = true;
                }

                LblPaletNo = getMessage("capHHPaletNo");
                LSKU = getMessage("capHHSKUCode");
                LAdres = getMessage("capHHAdres");
                LLot1 = getMessage("capHHLot");
                LLot2 = getMessage("capHHLot2");
                LLot3 = getMessage("capHHLot3");
                LMiktar = getMessage("capHHMiktar");
                LMiktar2 = getMessage("capHHMiktar");
                LblUrtTar = getMessage("capHHUrttar");
                LPalTipi = getMessage("capHHPaletTipi");

                LbtnClose = getMessage("actBack");
                LbtnEksikler = getMessage("itmReportType9");


                LcxPageControl1 = getMessage("capHHDetay1");
                LcxPageControl2 = getMessage("capHHDetay2");
                LcxPageControl3 = getMessage("capHHDetay3");
                LcxPageControl4 = getMessage("actProperty");

                // ParseQueryString("") gives a collection whose ToString produces a URL-encoded
                // query, here "nBarcodeType=3", which is appended to the API path.
                NameValueCollection queryString = HttpUtility.ParseQueryString("");
                queryString.Add("nBarcodeType", "3");

                string path = "api/Giris/UretimdenGiris/PageInit?" + queryString.ToString();


                MyAPIResult res = await this.apiService.GetDataAsync(path, true);

                // The response payload is turned back into text and deserialized into the settings
                // object. Any failure in the call or the parse lands in the catch and only shows
                // an alert, which leaves pageData unset.
                pageData = JsonConvert.DeserializeObject<Core.Models.Responses.UretimdenGiris_Init>(res.data.ToString());

            }
            catch (Exception ex)
            {

                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        public async Task FormShow()
        {
            try
            {
                // The three lot entries are editable only when the settings allow lot changes; the
                // same flag later decides whether lot rules are read and lots written back.
                this.edtLot1.IsEnabled = pageData.bLotDegistir;
                this.edtLot2.IsEnabled = pageData.bLotDegistir;
                this.edtLot3.IsEnabled = pageData.bLotDegistir;

                // Limits CELL rows to the user's company and depot, and to regions whose
                // BOLGEMASTER row has BLYED1 equal to 'I' or 'C'.
                string sSQL = $"YSIRKD='{Common.Company}' AND YDEPO='{Common.UserDepo}' " +
                              $"AND YBOLGE IN (SELECT BLBKOD FROM BOLGEMASTER WITH (NOLOCK) WHERE BLSKOD=YSIRKD AND BLAKOD=YDEPO " +
                              $"AND BLYED1 IN ('I', 'C'))";

                // When exactly one distinct floor exists, the floor is prefilled and hidden and
                // bKatKon is cleared, so the address step goes straight to the cell check. For
                // example, if every matching cell is on floor 1, edtKat gets "1".
                if (await shareSource.nLookUp("COUNT(DISTINCT(YKAT))", "CELL WITH (NOLOCK)", sSQL) == 1)
                {
                    pageData.bKatKon = false;
                    pageData.nDefKat = await shareSource.nLookUp("MAX(YKAT)", "CELL WITH (NOLOCK)", sSQL);
                    this.edtKat.IsVisible = false;
                    this.edtKat.Text = pageData.nDefKat.ToString();

                }
                else
                {
                    // Zero or several floors: the floor must be typed, and bKatKon makes
                    // edtAdresKeyDown stop and wait for it.
                    this.edtKat.Text = string.Empty;
                    this.edtKat.IsVisible = true;
                    pageData.bKatKon = true;
                    pageData.nDefKat = 0;
                }

                // Starts the flow at the pallet scan.
                this.edtPaletNo.Focus();

            }
            catch (Exception ex)
            {
                await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Validates a scanned pallet label and works out nPaletNo and nUrtNum. Depending on the
        /// usage code it may create the PAL_GIRIS row first. It then runs firm, depot and date
        /// checks and opens the SKU step. Every rejection clears edtPaletNo and refocuses it, so
        /// the user can rescan.
        /// </summary>
        public async Task edtPaletNo_Enter()
        {
            try
            {
                double nOtherPal = 0; bool bPaletDegisti = false;

                // An empty scan does nothing.
                if (this.edtPaletNo.Text == string.Empty)
                {
                    return;
                }

                bPaletDegisti = false;

                string sBarcode = this.edtPaletNo.Text;
                string sParSKU = string.Empty;
                nRefMik = 0;
                nWMSYonlendirildi = 0;

                // PaletBarkodDon may rewrite the scanned text, and can also return a SKU and a
                // quantity carried by the label. An empty sBarcode means the text was not taken as
                // a pallet barcode.
                PaletBarkodDon_Response responsePalBar = await shareSource.PaletBarkodDon(sBarcode, sParSKU, nRefMik);

                sBarcode = responsePalBar.sBarcode;
                sParSKU = responsePalBar.sSKU;
                nRefMik = responsePalBar.nMiktar;

                if (sBarcode == string.Empty)
                {
                    // Without either setting, an unrecognised label is rejected silently.
                    if (!pageData.bRefPaletOkut && !pageData.nPrm_Srk_076)
                    {
                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }

                    // From here the raw scan is treated as an SSCC that has to map to an open
                    // PAL_GIRIS row.
                    string sSSCC = edtPaletNo.Text;

                    // When nPrm_Srk_076 is off, SSCCDon is asked to show its own message, and an
                    // empty result rejects the scan.
                    if(!pageData.nPrm_Srk_076)
                    {
                        NameValueCollection queryString = HttpUtility.ParseQueryString("");
                        queryString.Add("sBarcode", sSSCC);
                        queryString.Add("bShowMessage", "true");


                        string urlPath = "api/ShareSource/SSCCDon?" + queryString.ToString();
                        MyAPIResult responseSSCC = await this.apiService.GetDataAsync(urlPath, true);
                        sSSCC = JsonConvert.DeserializeObject<string>(responseSSCC.data.ToString());
                        if (sSSCC == string.Empty)
                        {
                            ShowErrorMessage(getMessage("errSSCCMustBeScanned"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // When nPrm_Srk_076 is on, SSCCDon runs quietly and an empty result falls
                        // back to the raw scan. The SSCC is then rejected if PAL_ACTIVE already
                        // holds it for the company.
                        NameValueCollection queryString = HttpUtility.ParseQueryString("");
                        queryString.Add("sBarcode", sSSCC);
                        queryString.Add("bShowMessage", "false");


                        string urlPath = "api/ShareSource/SSCCDon?" + queryString.ToString();
                        MyAPIResult responseSSCC = await this.apiService.GetDataAsync(urlPath, true);
                        sSSCC = JsonConvert.DeserializeObject<string>(responseSSCC.data.ToString());
                        if (sSSCC == string.Empty)
                        {
                            sSSCC = edtPaletNo.Text;
                           
                        }

                        if (await shareSource.nLookUpNorm("Count(1)", "PAL_ACTIVE with (nolock)", "TPALETK=" + Quote(sSSCC) + " and TSIRKD=" + Quote(Common.Company)) > 0)
                        {
                            ShowErrorMessage(getMessage("errHHPaletKayitli"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                    }

                    // Finds the pallet number of the open row for this SSCC: same company and
                    // movement type, PGORED=0 and PGIPTK=0. No row means the scan is rejected
                    // below.
                    sBarcode = await shareSource.sLookUp("PGPNUM", "PAL_GIRIS with (nolock)", "PGSKOD=" + Quote(Common.Company) + " and PGPETK=" + Quote(sSSCC) + " and PGHTIP=" + Quote(sHarTip) + " and PGORED=0 and PGIPTK=0");

                    if(sBarcode == string.Empty)
                    {
                        ShowErrorMessage(getMessage("errHHPal1"));
                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }


                    NameValueCollection queryString2 = HttpUtility.ParseQueryString("");
                    queryString2.Add("nPaletNo", Convert.ToDouble(sBarcode).ToString());


                    string urlPath2 = "api/ShareSource/CreatePalletBarcode?" + queryString2.ToString();
                    MyAPIResult responseCreateBarcode = await this.apiService.GetDataAsync(urlPath2, true);
                    sBarcode = JsonConvert.DeserializeObject<string>(responseCreateBarcode.data.ToString());

                }


                // CheckPalletBarcode gets the last say on the label format before it is parsed.
                this.edtPaletNo.Text = sBarcode;
                if (!shareSource.CheckPalletBarcode(this.edtPaletNo.Text))
                {
                    this.edtPaletNo.Text = string.Empty;
                    this.edtPaletNo.Focus();
                    return;
                }

                // nPaletNo comes from the label. A replacement pallet below can still change it,
                // while edtPaletNo keeps the scanned label until the renumbering step.
                nPaletNo = Convert.ToDouble(shareSource.ParsePalletLabel(this.edtPaletNo.Text));

                // A pallet already referenced in PAL_ACTIVE through TRPALN with TPSTAT=1 is
                // refused.
                if (await shareSource.nLookUp("COUNT(1)", "PAL_ACTIVE with (nolock)", "TPSTAT=1 AND TRPALN=" + nPaletNo.ToString()) > 0)
                {
                    ShowErrorMessage(getMessage("errHHPaletKayitli"));
                    this.edtPaletNo.Text = string.Empty;
                    this.edtPaletNo.Focus();
                    return;
                }

                // A pallet that is already active is refused. Only under usage code 36 may the
                // user scan a replacement label instead, and that one must be positive and not
                // active either. bPaletDegisti then makes the later step renumber the records to
                // it.
                if (await shareSource.nLookUp("COUNT(1)", "PAL_ACTIVE with (nolock)", "TPALET=" + nPaletNo.ToString()) > 0)
                {
                    ShowErrorMessage(getMessage("errHHPaletKayitli"));
                    if (Common.nUsageKod == 36)
                    {
                        if (await shareSource.ShowConfirmation("Yeni palet okutmak istiyor musunuz ?", false))
                        {
                            nOtherPal = await shareSource.PaletEtiketiOkut(false, true, true);

                            if (nOtherPal <= 0 || await shareSource.nLookUp("COUNT(1)", "PAL_ACTIVE with (nolock)", "TPALET=" + nOtherPal.ToString()) > 0)
                            {
                                ShowErrorMessage(getMessage("errHHPaletKayitli"));
                                this.edtPaletNo.Text = string.Empty;
                                this.edtPaletNo.Focus();
                                return;
                            }

                            bPaletDegisti = true;
                            nPaletNo = nOtherPal;
                        }
                        else
                        {
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }
                    }
                    else
                    {
                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }
                }

                // The lookup uses the number parsed from the label still in edtPaletNo, not
                // nPaletNo. That way the record of the scanned pallet is found even when a
                // replacement number has been chosen.
                nUrtNum = await shareSource.eLookUp("PGUTKN", "PAL_GIRIS with (nolock)", "PGSKOD=" + Quote(Common.Company) + " AND PGIPTK=0 AND PGHTIP=" + Quote(sHarTip) + " AND PGORED=0 AND PGPNUM=" + shareSource.ParsePalletLabel(this.edtPaletNo.Text));

                // No open record exists. Usage code 36 builds one, 55 copies an existing one, and
                // any other code rejects the scan.
                if (nUrtNum <= 0)
                {
                    if (Common.nUsageKod == 36) //_nUsageKod = 36 "Üretimden Giriş"
                    {
                        // Builds a PAL_GIRIS row from the first matching source row for the
                        // scanned pallet number, stored under nPaletNo with PGIPTK=0. With no
                        // source row nothing is inserted, and the re-read below rejects the scan.
                        string sTempCmd = $"INSERT INTO PAL_GIRIS ([PGSKOD],[PGPNUM],[PGANUM],[PGSATK],[PGHTIP], [PGPTIP] ,[PGUTAR],[PGUZMN] ,[PGPMIK] ,[PGPMK2] ,[PGPTAR] ,[PGPZMN] ,[PGIPTK])  " +
                                          $"SELECT Top 1 {Quote(Common.Company)} , {nPaletNo.ToString()} ,  0 , S11MALK , {Quote(sHarTip)} , '' , S11UTAR , S11USAA , S11MIKT "+
                                          $", S11TMIK, S11ITAR , S11IZMN ,0  " +
                                          $"FROM [elleVel_Test].[dbo].[ENT011] M1  " +
                                          $"where S11SIRK='BZ' AND S11HKD1 = 'AZ4' " +
                                          $"AND S11PALN = {shareSource.ParsePalletLabel(this.edtPaletNo.Text)}";

                        await shareSource.ExecuteSQL(sTempCmd);

                        // Re-reads the key by nPaletNo, because that is the PGPNUM the insert just
                        // used.
                        nUrtNum = await shareSource.eLookUp("PGUTKN", "PAL_GIRIS with (nolock)", "PGSKOD=" + Quote(Common.Company) + " AND PGIPTK=0 AND PGHTIP=" + Quote(sHarTip) + " AND PGORED=0 AND PGPNUM=" + nPaletNo.ToString());

                        if (nUrtNum <= 0)
                        {
                            ShowErrorMessage(getMessage("errHHPal1"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        // Copies the detail rows for the scanned pallet into PAL_GIRIS_DETAIL
                        // under nPaletNo, linked by PGDUNO to the new key and with PGSTAT=0.
                        // Grouping by SKU and the three serials collapses duplicate rows into one,
                        // taking the Max of the other columns.
                        sTempCmd = $"INSERT INTO PAL_GIRIS_DETAIL ([PGDPALNO],[PGDSERI],[PGDSKOD],[PGDSKU],[PGDLOTN],[PGDUTAR],[PGDUZMN],[PGDUNO] ," +
                                   $"[PGDAGR],[PGDSIM],[PGSTAT],[PGDSERI2],[PGDSERI3],[PGCDAT]) " +
                                   $"SELECT {nPaletNo.ToString()}," +
                                   $"[PGDSERI],'01',[PGDSKU],Max([PGDLOTN]),Max([PGDUTAR]),Max([PGDUZMN])," +
                                   $"{nUrtNum.ToString()}" +
                                   $",Max([PGDAGR]), Max([PGDSIM]),0,[PGDSERI2],[PGDSERI3],Max([PGCDAT]) " +
                                   $"FROM [elleVel_TEST].[dbo].[PAL_GIRIS_DETAIL]  WHERE PGDSKOD='BZ' and PGDPALNO = " +
                                   $"{shareSource.ParsePalletLabel(this.edtPaletNo.Text)}" +
                                   $" Group By [PGDPALNO],[PGDSKU],[PGDSERI],[PGDSERI2],[PGDSERI3]";

                        await shareSource.ExecuteSQL(sTempCmd);
                    }
                    else if (Common.nUsageKod == 55) //_nUsageKod = 55 "Üretimden Palet İade"
                    {
                        // For usage code 55 the source is the newest row with PGORED=1 for this
                        // pallet. With none, the scan is rejected.
                        nUrtNum = await shareSource.eLookUp("Max(PGUTKN)", "PAL_GIRIS", "PGSKOD=" + Quote(Common.Company) + " and PGORED=1 and PGIPTK=0 and PGHTIP=" + Quote(sHarTip) + " and PGPNUM=" + shareSource.ParsePalletLabel(this.edtPaletNo.Text));

                        if (nUrtNum <= 0)
                        {
                            ShowErrorMessage(getMessage("errHHPal1"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        // The pallet's latest STOKHAREKET row in the user's depot (highest CSISNO)
                        // must have CSHTIP equal to "XXX". Otherwise the scan is rejected.
                        if (await shareSource.sLookUp("CSHTIP", "STOKHAREKET with (nolock)", "CSSKOD=" + Quote(Common.Company) + " and CSHAMB=" + Quote(Common.UserDepo) + " and CSPALN=" + shareSource.ParsePalletLabel(this.edtPaletNo.Text) + " Order By CSISNO Desc") != "XXX")
                        {
                            ShowErrorMessage(getMessage("errHHPal1"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        // The copy is made only after the user confirms it.
                        if (!await shareSource.ShowConfirmation("Palet üretimden iade geldi. Stoklara almak istiyor musunuz ?", false))
                        {
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        // Duplicates the found row with PGAKOD empty and PGFISYIL and PGFISNO set
                        // to 0. PGUTKN and PGORED are not in the column list, and the lookup that
                        // follows only finds the copy under PGORED=0.
                        string sTempCmd = "Insert Into PAL_GIRIS (PGSKOD, PGAKOD, PGPNUM, PGANUM, PGSATK, PGHTIP, PGFISYIL, " +
                                          "PGFISNO, PGLOTN, PGLOT2, PGLOT3, PGFIRM, PGBELN, PGBELT, PGPLKA, PGMAKN, PGTESS, PGUYER, " +
                                          "PGPTIP, PGUTAR, PGUZMN, PGPPER, PGPMIK, PGPMK2, PGPTAR, PGPZMN, PGAMBS, PGMALK, PGREFP, " +
                                          "PGPDRM, PGINED, PGPSTT, PGTMID, PGAGR, PGNAGR, PGHAC, PGDESI, PGPETK, PGMAST, PGBLOKE, PGVARD) " +
                                          "Select PGSKOD, '', PGPNUM, PGANUM, PGSATK, PGHTIP, 0, 0, PGLOTN, PGLOT2, PGLOT3, PGFIRM, " +
                                          "PGBELN, PGBELT, PGPLKA, PGMAKN, PGTESS, PGUYER, PGPTIP, PGUTAR, PGUZMN, PGPPER, PGPMIK, " +
                                          "PGPMK2, PGPTAR, PGPZMN, PGAMBS, PGMALK, PGREFP, PGPDRM, PGINED, PGPSTT, PGTMID, PGAGR, " +
                                          "PGNAGR, PGHAC, PGDESI, PGPETK, PGMAST, PGBLOKE, PGVARD " +
                                          "from PAL_GIRIS with (nolock) Where PGUTKN=" +
                                          nUrtNum.ToString();

                        await shareSource.ExecuteSQLNorm(sTempCmd);

                        nUrtNum = await shareSource.eLookUp("PGUTKN", "PAL_GIRIS with (nolock)", "PGSKOD=" + Quote(Common.Company) + " AND PGIPTK=0 AND PGHTIP=" + Quote(sHarTip) + " AND PGORED=0 AND PGPNUM=" + nPaletNo.ToString());

                        if (nUrtNum <= 0)
                        {
                            ShowErrorMessage(getMessage("errHHPal1"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        // Runs exsp_UretimTeslim on the new copy's key before the usual checks go
                        // on.
                        await shareSource.exsp_UretimTeslim(nUrtNum);
                    }
                    else
                    {
                        ShowErrorMessage(getMessage("errHHPal1"));
                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }
                }

                // Moves the header and detail rows to the replacement number and shows the
                // replacement's label, so everything after this point works on the new pallet.
                if (Common.nUsageKod == 36 & bPaletDegisti)
                {
                    string sUpdatePallGiris = "Update PAL_GIRIS Set PGPNUM=" + nPaletNo.ToString() + " Where PGUTKN=" + nUrtNum.ToString();

                    await shareSource.ExecuteSQLNorm(sUpdatePallGiris);

                    string sUpdateDetail = "Update PAL_GIRIS_DETAIL Set PGDPALNO=" + nPaletNo.ToString() + " Where PGDUNO=" + nUrtNum.ToString();

                    await shareSource.ExecuteSQLNorm(sUpdateDetail);

                    this.edtPaletNo.Text = await shareSource.CreatePalletBarcode(nPaletNo);

                }

                // The inner join with SKUPALP leaves SPalTip empty when the record's pallet type
                // is not defined for its SKU. An empty type makes edtMamul_Enter ask
                // GetPalletStandart for one.
                this.SPalTip = await shareSource.sLookUp("PGPTIP", "PAL_GIRIS with (nolock) Inner Join SKUPALP with (nolock) On SPSKOD=PGSKOD and SPMKOD=PGSATK and SPPKOD=PGPTIP", "PGUTKN=" + nUrtNum.ToString());

                this.PalTip = SPalTip;

                // The firm code and the control barcode are cached for the firm checks and for the
                // nPrm490 prompt in the SKU step.
                this.sSatFirma = await shareSource.sLookUp("PGMALK", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString());
                this.sExBarcode = await shareSource.sLookUp("PGEXBARCODE", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString());



                // For usage code 66 with the fixed company and depot codes, and pallet type 10 or
                // 40, the firm gets a special case. Having no URT_FIRKISIT row for depot "02"
                // routes the pallet to WMS; having one for the user's depot rejects it. In both
                // cases the general check below is skipped.
                if (bSatfirKontrol)
                {
                    bool bFirmaKontrol = true;

                    if (Common.nUsageKod == 66 && this.sSatFirma != string.Empty && Common.Company == "09" && Common.UserDepo == "05") //_nUsageKod = 66 "Palet Konsinye Çıkış"
                    {
                        if (this.SPalTip == "10" || this.SPalTip == "40")
                        {
                            if (await shareSource.nLookUpNorm("COUNT(1)", "URT_FIRKISIT with (nolock)", "UKSIRKOD=" + Quote(Common.Company) + " AND UKDEPO=" + Quote("02") + " AND UKFIRKOD=" + Quote(this.sSatFirma)) == 0)
                            {
                                ShowInfoMessage("WMS depoya yönlendirildi..!");
                                nWMSYonlendirildi = 1;
                            }
                            else if (await shareSource.nLookUpNorm("COUNT(1)", "URT_FIRKISIT with (nolock)", "UKSIRKOD=" + Quote(Common.Company) + " AND UKDEPO=" + Quote(Common.UserDepo) + " AND UKFIRKOD=" + Quote(this.sSatFirma)) > 0)
                            {
                                ShowErrorMessage(this.sSatFirma + " - " + getMessage("errUGEngelli"));
                                this.edtPaletNo.Text = string.Empty;
                                this.edtPaletNo.Focus();
                                return;
                            }

                            bFirmaKontrol = false;
                        }
                    }

                    // General rule: a URT_FIRKISIT row for this company, the user's depot and the
                    // firm blocks the entry. A record with no firm is never blocked.
                    if (bFirmaKontrol && this.sSatFirma != string.Empty)
                    {
                        if (await shareSource.nLookUpNorm("COUNT(1)", "URT_FIRKISIT with (nolock)", "UKSIRKOD=" + Quote(Common.Company) + " AND UKDEPO=" + Quote(Common.UserDepo) + " AND UKFIRKOD=" + Quote(this.sSatFirma)) > 0)
                        {
                            ShowErrorMessage(this.sSatFirma + " - " + getMessage("errUGEngelli"));
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // When the firm check is off, the fixed company with depot "02" under usage
                    // code 66 always takes the WMS route.
                    if (Common.nUsageKod == 66 && Common.Company == "09" && Common.UserDepo == "02")
                    {
                        this.nWMSYonlendirildi = 1;
                    }
                }

                // A record tied to another entry depot is refused. An empty PGAKOD is accepted.
                string sTemp = await shareSource.sLookUp("PGAKOD", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString());
                if (sTemp != string.Empty && sTemp != Common.UserDepo)
                {
                    ShowErrorMessage(getMessage("errGirisDepoFarkli"));
                    this.edtPaletNo.Text = string.Empty;
                    this.edtPaletNo.Focus();
                    return;
                }

                // When enabled, a record whose PGREDN is 0 is refused.
                if (bUrtTesKontrol)
                {
                    if (await shareSource.nLookUp("PGREDN", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString()) == 0)
                    {
                        ShowErrorMessage(getMessage("errPalTeslimEdilmemis"));
                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }
                }

                // Under this usage code the typed code must exactly equal the first two characters
                // of CMALIK on the linked GSIPMASTER order. A missing order gives an empty string,
                // so any typed code fails.
                if (Common.nUsageKodNew == 49)
                {
                    string sTemp3 = await shareSource.InputBox("Ülke kodu giriniz", "", "", 2, 1, false);

                    string sTemp2 = await shareSource.sLookUp("Left(CMALIK,2)", "PAL_GIRIS with (nolock) Inner join GSIPMASTER On CSSKOD=PGSKOD and PGREFHTIP=CSHARK and CSBNUM=PGREFSIP and CSKALN=PGREFKAL", "PGUTKN=" + nUrtNum.ToString());
                    if (sTemp3 != sTemp2)
                    {
                        ShowErrorMessage("Ülke kodu hatalý..!");

                        this.edtPaletNo.Text = string.Empty;
                        this.edtPaletNo.Focus();
                        return;
                    }
                }

                // When PGUTAR is 0 but PGEXPDATE is set, PGUTAR is derived on the server as the
                // expiry date minus the SKU's MRAFOM value, converted back through the database
                // date functions.
                if (await shareSource.nLookUpNorm("PGUTAR", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString()) == 0)
                {
                    if (await shareSource.nLookUpNorm("PGEXPDATE", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString()) > 0)
                    {
                        sTemp = "Update PAL_GIRIS Set PGUTAR=dbo.ex_func_ConvertDateToStr(dbo.ex_func_ConvertDate(PGEXPDATE, 0)-MRAFOM) " +
                                    "from PAL_GIRIS with (nolock)  Inner join SKUMASTER with (nolock) On MSIRKD=PGSKOD And MARGFK=PGSATK " +
                                    "Where PGUTKN=" + nUrtNum.ToString();

                        await shareSource.ExecuteSQLNorm(sTemp);
                    }
                }

                // Convert.ToDateTime parses with the current culture. A value it cannot parse
                // throws into the catch, and the pallet scan stays unfinished.
                string sDate = await shareSource.vLookUp("dbo.ex_func_ConvertDate(PGUTAR,0)", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString());
                DateTime dDate = Convert.ToDateTime(sDate);



                this.sMamul = await shareSource.sLookUp("PGSATK", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString());

                // Each GeteXenParameterValue call reads a setting for this movement type and
                // depot. Its value decides whether a date check runs. These first two checks
                // cannot stop the flow here, because their results are not tested.
                if (await shareSource.GeteXenParameterValue(sHarTip, "011", Common.UserDepo, 0) == 1) { await shareSource.CheckGirisSkuTarihKontrol(sMamul, dDate.ToString("yyyyMMdd")); }

                if (await shareSource.GeteXenParameterValue(sHarTip, "141", Common.UserDepo, 0) == 1) { await shareSource.CheckGirisSkuTarihKontrol_EnYeni(sMamul, dDate.ToString("yyyyMMdd"), await shareSource.GetSKUValueAsStr(sMamul, "MCYED1")); }

                // A value of 1 makes a failed shelf-life check clear the scan, leaving the focus
                // and the message to the check itself.
                if (await shareSource.GeteXenParameterValue(sHarTip, "017", Common.UserDepo, 0) == 1)
                {
                    if (!await shareSource.CheckGirisSkuTarihKontrol_Omur(sMamul, dDate.ToString("yyyyMMdd"), sHarTip, Common.UserDepo, this.edtPaletNo))
                    {
                        this.edtPaletNo.Text = string.Empty;
                        return;
                    }
                }

                // A value of 2 also re-enables the pallet panel and hides the SKU panel when the
                // check fails.
                if (await shareSource.GeteXenParameterValue(sHarTip, "017", Common.UserDepo, 0) == 2)
                {
                    if (!await shareSource.CheckGirisSkuTarihKontrol_Omur(sMamul, dDate.ToString("yyyyMMdd"), sHarTip, Common.UserDepo, this.edtPaletNo))
                    {
                        PnlPaletEnabled = true;
                        PnlSKUVisible = false;
                        this.edtPaletNo.Clear();
                        await Task.Delay(100);
                        return;
                    }
                }

                // A value of 1 stops on failure and shows the returned message, focusing
                // edtPaletNo. A value of 2 only runs the check and goes on whatever it returns.
                if (await shareSource.GeteXenParameterValue(sHarTip, "046", Common.UserDepo, 0) == 1)
                {
                    InfoMessageModel responseTarihKontrol = await shareSource.CheckGirisSkuTarihKontrol_SS(sMamul, dDate.ToString("yyyyMMdd"), sHarTip, Common.UserDepo);
                    if (!responseTarihKontrol.result)
                    {
                        this.edtPaletNo.Text = string.Empty;
                        await ShowInfoMessage(responseTarihKontrol.message, this.edtPaletNo);
                        return;
                    }
                }


                if (await shareSource.GeteXenParameterValue(sHarTip, "046", Common.UserDepo, 0) == 2)
                {
                    await shareSource.CheckGirisSkuTarihKontrol_SS(sMamul, dDate.ToString("yyyyMMdd"), sHarTip, Common.UserDepo);
                }

                // The pallet passed: its panel is locked and the SKU step opens empty.
                this.btnEksikler.IsVisible = false;

                PnlPaletEnabled = false;
                PnlSKUEnabled = true;
                PnlSKUVisible = true;
                this.edtMamul.Text = string.Empty;
                this.edtMamul.Focus();

                // A SKU carried by the label is filled in, and the method returns. When
                // pageData.bPrmSKUSor is off, the record's SKU barcode is filled in instead.
                // Either way the user still confirms the SKU step with Enter.
                if (sParSKU != string.Empty || !pageData.bPrmSKUSor)
                {
                    if (sParSKU != string.Empty)
                    {
                        this.edtMamul.Text = sParSKU;
                        return;
                    }


                    this.edtMamul.Text = await shareSource.GetSKUBarcode(sMamul);

                }
            }
            catch (System.Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
                this.edtPaletNo.Focus();
                return;
            }
        }

        /// <summary>
        /// Opens the SKU help popup seeded with the current text. The choice does not come back as
        /// a return value; it arrives later as a "SKUHELP" message in OnMessageReceived.
        /// </summary>
        public async Task CallSkuHelpPage()
        {
           
            SKUHelp_Page helppage = new SKUHelp_Page(new SKUHelp_Page_VM(this.edtMamul.Text, this.apiService, this.resources, this.popupNav));

            await popupNav.PushAsync(helppage);
            
        }

        public async Task RegisterMessageService()
        {
            // The lambda unwraps MessageItemModel into its Value. Because the messenger holds this
            // recipient weakly, the registration does not keep the view model alive.
            WeakReferenceMessenger.Default.Register<MessageItemModel>(this, async (r, m) =>
            {
                await OnMessageReceived(m.Value);
            });

        }
        /// <summary>
        /// Handles results from the popups this page opens, told apart by sourceName.
        /// </summary>
        public async Task OnMessageReceived(MessageModel message)
        {
            if (message.sourceName == "SKUHELP")
            {
                // The short delay before Focus gives the popup time to close before the entry
                // takes focus.
                this.edtMamul.Text = message.value.ToString();
                await Task.Delay(100);
                this.edtMamul.Focus();
            }

            // Result of the refusal list opened from edtMamul_Enter. A positive result posts
            // Exsp_UretimRed with the chosen reason code, quantity 0 and nUrtNum converted to int,
            // then resets the screen to the pallet step. A negative result only clears the SKU.
            if (message.sourceName == "REDLIST")
            {
                if (message.msgResult)
                {
                    var content = new StringContent(JsonConvert.SerializeObject(
                        new ExSpParameterModel { nRetNedeni = Convert.ToInt32(message.value.ToString()), nMiktar = 0, nUrtNum = Convert.ToInt32(this.nUrtNum) }),
                        Encoding.UTF8, "application/json");

                    string urlPath = "api/DBProcedures/Exsp_UretimRed";
                    MyAPIResult response = await this.apiService.PostDataAsync(urlPath, content, true);

                    this.PnlSKUVisible = false;
                    this.PnlDetayVisible = false;
                    this.PnlPaletEnabled = true;
                    this.edtPaletNo.Text = string.Empty;
                    this.edtPaletNo.Focus();
                }
                else
                {
                    this.edtMamul.Text = string.Empty;
                    this.edtMamul.Focus();
                }
            }
        }

        /// <summary>
        /// Resolves the SKU entry, checks that it matches the pallet's record, and fills in the
        /// details: lots, date, quantity defaults and the pallet type list. It then sends focus to
        /// a quantity box.
        /// </summary>
        public async Task edtMamul_Enter()
        {
            try
            {
                // The help popup does not block. With empty text the main block below is skipped,
                // and the chosen SKU comes back through the "SKUHELP" message.
                if (string.IsNullOrEmpty(this.edtMamul.Text))
                {
                    await CallSkuHelpPage();
                }

                lblOneriAdres.Text = "";

                // Under usage code 36 the scan may be a serial. When an unprocessed (PGSTAT=0)
                // detail row of this pallet has that serial, the text is replaced by its SKU's
                // barcode.
                if (Common.nUsageKod == 36) //Üretimden Giriş
                {
                    sMamul = await shareSource.sLookUp("PGDSKU", "PAL_GIRIS_DETAIL with (nolock)",
                            $"PGDSKOD={Quote(Common.Company)} and PGDPALNO={this.nPaletNo} and PGDSERI={Quote(this.edtMamul.Text)} and PGSTAT=0");

                    if (!string.IsNullOrEmpty(sMamul))
                    {
                        this.edtMamul.Text = await shareSource.GetSKUBarcode(sMamul);
                    }
                }

                if (!string.IsNullOrEmpty(this.edtMamul.Text))
                {
                    sMamul = this.edtMamul.Text;
                    nQty = 0;
                    // nQty is reset here, so the quantity default below depends only on nRefMik.
                    // BarcodeReturn, called with type "U" and the pallet number, turns the scanned
                    // barcode into a SKU code in B.
                    BarcodeReturnModel skuBarModel = new BarcodeReturnModel { xRec = new SKUBarRec { sTip = "U", nPalNo = nPaletNo }, B = sMamul };
                    


                    sMamul = (await shareSource.BarcodeReturn(skuBarModel)).B;
                    if (string.IsNullOrEmpty(sMamul))
                    {
                        this.edtMamul.Text = string.Empty;
                        ShowErrorMessage(this.resources.GetMessage("errHHSKUNotFound"), this.edtMamul);
                        return;
                    }

                    if (!await shareSource.CheckSKUStatus(sMamul, true))
                    {
                        this.edtMamul.Text = string.Empty;
                        this.edtMamul.Focus();
                        return;
                    }

                    if (!await shareSource.SKUEntryControl(sHarTip, sMamul))
                    {
                        this.edtMamul.Text = string.Empty;
                        this.edtMamul.Focus();
                        return;
                    }


                    // The SKU must equal the record's PGSATK. On a mismatch the user either
                    // abandons the pallet or opens the refusal list, whose choice returns as a
                    // "REDLIST" message.
                    string sTemp = await shareSource.sLookUp("PGSATK", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");

                    if (sMamul != sTemp)
                    {
                        if (!await shareSource.ShowConfirmation(this.resources.GetMessage("confHHPaletRedSKU"), false))
                        {
                            this.PnlSKUVisible = false;
                            this.edtPaletNo.IsEnabled = true;
                            this.btnEksikler.IsVisible = await shareSource.ActionYetkiKontrol("actUretimEksikListe", "EH01001P", false);
                            this.edtPaletNo.Text = string.Empty;
                            this.edtPaletNo.Focus();
                            return;
                        }

                        UretimdenGirisRedList_Page page = new UretimdenGirisRedList_Page(new UretimdenGirisRedList_VM(this.apiService, this.resources, this.popupNav), this.popupNav);
                        await popupNav.PushAsync(page);
                        return;
                    }

                    // When no pallet type is known yet, one is taken from the pallet standard for
                    // the SKU. An empty type or a standard of 0 stops the step; otherwise the type
                    // is stored in PGPTIP.
                    if (string.IsNullOrEmpty(this.SPalTip))
                    {
                        PalletStandartRequest request = new PalletStandartRequest();
                        request.sPalTip = this.SPalTip;
                        request.nPalStd = 0;
                        request.sSKU = sMamul;
                        var response = await shareSource.GetPalletStandart(request);
                        this.PalTip = this.SPalTip = response.sPalTip;


                        if (string.IsNullOrEmpty(this.SPalTip) || response.nPalStd == 0)
                        {
                            this.edtMamul.Text = string.Empty;
                            this.edtMamul.Focus();
                            return;
                        }

                        sTemp = $"UPDATE PAL_GIRIS SET PGPTIP={Quote(response.sPalTip)} Where PGUTKN={this.nUrtNum}";
                        await shareSource.ExecuteSQL(sTemp);

                    }

                    // With nPrm490 on and a control barcode on the record, the typed value must
                    // match it exactly; empty input fails too.
                    if (pageData.nPrm490 && !string.IsNullOrEmpty(sExBarcode))
                    {
                        string sTemp2 = await shareSource.InputBox("Kontrol Barkodu okutmalısınız", resources.GetMessage("Form_Barcode"), "", 50, 0, false);
                        if (string.IsNullOrEmpty(sTemp2) || sTemp2 != sExBarcode)
                        {
                            ShowErrorMessage(resources.GetMessage("errHHWrongBarcode"));
                            this.edtMamul.Text = string.Empty;
                            this.edtMamul.Focus();
                            return;
                        }

                    }

                    this.LBirim = await shareSource.GetCurrentUnit(sMamul);
                    // The second unit comes from a server function selected with an empty table
                    // and filter.
                    this.LBirim2 = await shareSource.sLookUp($"dbo.ex_func_GetSKUUnit({Quote(Common.Company)}, {Quote(sMamul)}, 1)", "", "");

                    // The SKU step is locked and the detail panel opens.
                    this.PnlSKUEnabled = false;
                    PnlSKUVisible = true;
                    PnlDetayVisible = true;
                    PnlDetayEnabled = true;



                    this.lblSKU.Text = sMamul;

                    this.lblSKUTan.Text = await shareSource.GetSKUValueAsStr(sMamul, "MAMADA");

                    // The lot rules are read only when lots may change. Otherwise nLot1..nLot3
                    // keep whatever earlier values they had, starting at 0.
                    if (pageData.bLotDegistir)
                    {
                        this.nLot1 = await shareSource.GetSKUValueAsInt(sMamul, "MKATSN");
                        this.nLot2 = await shareSource.GetSKUValueAsInt(sMamul, "MFLD05");
                        this.nLot3 = await shareSource.GetSKUValueAsInt(sMamul, "MFLD06");
                    }

                    // The lot entries start from the values on the record.
                    this.edtLot1.Text = await shareSource.sLookUp("PGLOTN", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");
                    this.edtLot2.Text = await shareSource.sLookUp("PGLOT2", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");
                    this.edtLot3.Text = await shareSource.sLookUp("PGLOT3", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");



                    string sUtar = await shareSource.sLookUp("PGUTAR", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");
                    string sExpDate = await shareSource.sLookUp("PGEXPDATE", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");

                    // For SKUs where CheckSKUTarTip returns 1, the date box shows the expiry date
                    // when it is present and not "0"; otherwise it shows the production date. The
                    // caption follows the date chosen.
                    if (await shareSource.CheckSKUTarTip(sMamul) == 1)
                    {
                        if (!string.IsNullOrEmpty(sExpDate) && sExpDate != "0")
                        {
                            lUrttar.Text = resources.GetMessage("capHHSKtar");
                            edtUTar.Date = shareSource.StrToDate_Ax(sExpDate);
                        }
                        else
                        {
                            edtUTar.Date = shareSource.StrToDate_Ax(sUtar);
                            lUrttar.Text = resources.GetMessage("capHHUrttar");
                        }
                    }
                    else
                    {
                        lUrttar.Text = resources.GetMessage("capHHUrttar");
                        edtUTar.Date = shareSource.StrToDate_Ax(sUtar);
                    }



                    await shareSource.GetSKUValueAsInt(sMamul, "MPYUK");
                    // Loads the suggestion that edtKatKeyDown may enforce.
                    this.lblOneriAdres.Text = await shareSource.GetOneriAdres(sMamul);

                    // With bDefMiktar off, the label quantity is the default. A positive default
                    // returns at once, so the larger-unit setup and the pallet type list below are
                    // not loaded for that SKU. With bDefMiktar on, the record's PGPMIK is shown.
                    if (!pageData.bDefMiktar)
                    {
                        this.edtMiktar.Text = (this.nRefMik > 0 ? this.nRefMik : Convert.ToDecimal(this.nQty)).ToString();
                        if (Convert.ToDecimal(this.edtMiktar.Text) > 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.edtMiktar.Text = (await shareSource.eLookUp("PGPMIK", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}")).ToString();
                    }

                    PnlMiktar2Visible = false;
                    this.edtMiktar.IsEnabled = true;


                    double nSIMM = await shareSource.GetSKUValueAsDouble(sMamul, "MCORAN");
                    int nCase = await shareSource.GetSKUValueAsInt(sMamul, "MAKTBR");

                    // When larger units are allowed, MCORAN is above 1 and MAKTBR is 0, the base
                    // box is locked and the quantity is shown in the larger unit. For example, 120
                    // with MCORAN 24 shows 5; 100 would show 4.1666… as a decimal string.
                    if (pageData.bBuyukBirim && nSIMM > 1 && nCase == 0)
                    {
                        this.edtMiktar.IsEnabled = false;
                        PnlMiktar2Visible = true;
                        if (Convert.ToDecimal(this.edtMiktar.Text) > 0)
                        {
                            this.edtMiktar2.Text = (Convert.ToDouble(this.edtMiktar.Text) / nSIMM).ToString();
                        }
                        else
                        {
                            this.edtMiktar2.Text = string.Empty;
                        }
                    }



                    if (PnlMiktar2Visible)
                    {
                        this.edtMiktar2.Focus();
                    }
                    else
                    {
                        this.edtMiktar.Focus();
                    }




                    // Fetches the pallet types allowed for the typed SKU and selects the one
                    // matching PalTip. With no match IndexOf gets null and returns -1, which
                    // leaves nothing selected.
                    NameValueCollection queryString = HttpUtility.ParseQueryString("");
                    queryString.Add("sSKU", this.edtMamul.Text);


                    string path = "api/ShareSource/GetPaletTipiSecList?" + queryString.ToString();

                    MyAPIResult res = await this.apiService.GetDataAsync(path, true);
                    this.CmbPaletTipiList = JsonConvert.DeserializeObject<ObservableCollection<PaletTipListModel>>(res.data.ToString());

                    this.cmbPaletTipi.ItemsSource(this.CmbPaletTipiList);

                    int nIndex = this.CmbPaletTipiList.IndexOf(this.CmbPaletTipiList.Where(x => x.SPPKOD == this.PalTip).FirstOrDefault());

                    this.cmbPaletTipi.SelectedIndex(nIndex);



                }
            }
            catch (System.Exception ex)
            {
                await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
                this.edtMamul.Focus();
                return;
            }
        }

        /// <summary>
        /// Both quantity handlers ignore the key only when one box holds exactly "0". Empty text or
        /// "0.0" goes through to the shared check.
        /// </summary>
        public async Task edtMiktar2_Enter()
        {
            if (this.edtMiktar2.Text == "0") { return;}
            if (this.edtMiktar.Text == "0") { return; }
           
            await edtMiktarKeyDown();
        }

        public async Task edtMiktar_Enter()
        {
            if (this.edtMiktar2.Text == "0") { return; }
            if (this.edtMiktar.Text == "0") { return; }
            
            await edtMiktarKeyDown();
        }

        /// <summary>
        /// Turns the larger-unit quantity back into the base unit, checks the lots, and compares
        /// the quantity with the record. It then opens the address step. Each failed check
        /// refocuses the field to correct.
        /// </summary>
        private async Task edtMiktarKeyDown()
        {
            try
            {
                // For example, 5 in edtMiktar2 with MCORAN 24 writes 120 into edtMiktar.
                // Non-numeric text throws into the catch.
                if (PnlMiktar2Visible) this.edtMiktar.Text = (Convert.ToDouble(this.edtMiktar2.Text) * await shareSource.GetSKUValueAsDouble(sMamul, "MCORAN")).ToString();

                if (pageData.bLotDegistir)
                {
                    // A lot rule of 2 makes that lot mandatory; the first missing one stops the
                    // step.
                    if (this.nLot1 == 2 && string.IsNullOrEmpty(this.edtLot1.Text))
                    {
                        ShowErrorMessage(this.resources.GetMessage("errHHLotZorunlu"));
                        this.cxPageControl1SelectedIndex = 1;
                        this.edtLot1.Focus();
                        return;

                    }

                    if (this.nLot2 == 2 && string.IsNullOrEmpty(this.edtLot2.Text))
                    {
                        ShowErrorMessage(this.resources.GetMessage("errHHLotZorunlu"));
                        this.cxPageControl1SelectedIndex = 1;
                        this.edtLot2.Focus();
                        return;
                    }

                    if (this.nLot3 == 2 && string.IsNullOrEmpty(this.edtLot3.Text))
                    {
                        ShowErrorMessage(this.resources.GetMessage("errHHLotZorunlu"));
                        this.cxPageControl1SelectedIndex = 1;
                        this.edtLot3.Focus();
                        return;
                    }

                    // Filled lots are checked by CheckLotNumber only when GetLotGirTip for that
                    // lot position and movement type is not 1.
                    if (!string.IsNullOrEmpty(this.edtLot1.Text) && await shareSource.GetLotGirTip(1, sHarTip) != 1)
                    {
                        if (!await shareSource.CheckLotNumber(1, edtLot1.Text, sHarTip))
                        {
                            this.cxPageControl1SelectedIndex = 1;
                            this.edtLot1.Focus();
                            return;
                        }
                    }

                    if (!string.IsNullOrEmpty(this.edtLot2.Text) && await shareSource.GetLotGirTip(2, sHarTip) != 1)
                    {
                        if (await shareSource.CheckLotNumber(2, edtLot2.Text, sHarTip) == false)
                        {
                            this.cxPageControl1SelectedIndex = 1;
                            this.edtLot2.Focus();
                            return;
                        }
                    }

                    if (!string.IsNullOrEmpty(this.edtLot3.Text) && await shareSource.GetLotGirTip(3, sHarTip) != 1)
                    {
                        if (await shareSource.CheckLotNumber(3, edtLot3.Text, sHarTip) == false)
                        {
                            this.cxPageControl1SelectedIndex = 1;
                            this.edtLot3.Focus();
                            return;
                        }

                    }
                }




                // The comparison is an exact double comparison with PGPMIK. Any difference needs
                // confirmation. Declining clears both boxes and selects the text in whichever box
                // is in use.
                if (await shareSource.eLookUp("PGPMIK", "PAL_GIRIS with (nolock)", "PGUTKN=" + nUrtNum.ToString()) != Convert.ToDouble(this.edtMiktar.Text))
                {
                    if (!await shareSource.ShowConfirmation(this.resources.GetMessage("confHHPaletRedMiktar"), false))
                    {
                        this.edtMiktar2.Text = string.Empty;
                        this.edtMiktar.Text = string.Empty;
                        if (this.PnlMiktar2Visible)
                        {
                            this.edtMiktar2.Focus();
                            this.edtMiktar2.SelectionLength(100);
                            return;
                        }
                        this.edtMiktar.Focus();
                        this.edtMiktar.SelectionLength(100);
                        return;
                    }
                }

                // Opens the address step, clearing the previous address when bAdresTemizle is set.
                // The floor box stays hidden until an address resolves.
                this.PnlAdresVisible = true;

                if (pageData.bAdresTemizle)
                {
                    this.edtAdres.Text = string.Empty;
                }


                this.EdtKatVisible = false;
                this.edtAdres.IsReadOnly = false;
                this.edtAdres.IsEnabled = true;
                this.edtAdres.Focus();

            }
            catch (System.Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        /// <summary>
        /// Resolves the scanned address into the address and floor entries, then hands over to the
        /// floor step, or waits for a floor to be typed.
        /// </summary>
        public async Task edtAdresKeyDown()
        {
            try
            {
                if (string.IsNullOrEmpty(this.edtAdres.Text))
                {
                    return;
                }

                // Typed addresses are refused unless manual address entry is allowed; scanned
                // input is told apart by IsManuelEntry.
                if (!pageData.bManGirisAdres && !edtAdres.IsManuelEntry)
                {
                    this.edtAdres.Text = string.Empty;
                    this.edtAdres.Focus();
                    return;

                }

                // While the floor box is showing and a floor is required, Enter on the address
                // waits for the floor instead.
                if (this.EdtKatVisible && pageData.bKatKon)
                {
                    return;
                }

                // A full cell key is split by position: the first six characters are the address,
                // and the rest, with dashes removed, is the floor. For example, "AB1002-03" gives
                // "AB1002" and "03". A key shorter than six characters throws into the catch.
                string sTemp = await shareSource.ReturnCellKey(Common.UserDepo, this.edtAdres.Text);

                if (!string.IsNullOrEmpty(sTemp))
                {
                    this.edtAdres.Text = sTemp.Substring(0, 6);
                    this.edtKat.Text = sTemp.Substring(6, sTemp.Length - 6).Replace("-", "");
                    this.EdtAdresEnabled = false;
                    this.EdtKatVisible = true;
                    this.EdtKatEnabled = true;
                    this.edtKatKeyDown();
                    return;
                }

                // fnAdresKontrol normalises the text. An empty result means an invalid address,
                // and the step stops.
                this.edtAdres.Text = shareSource.fnAdresKontrol(this.edtAdres.Text, 1);


                if (string.IsNullOrEmpty(this.edtAdres.Text)) { return; }

                // When a floor is required, the address is frozen and the floor box takes focus.
                // Otherwise the floor prefilled by FormShow is used straight away.
                if (pageData.bKatKon)
                {
                    if (pageData.bAdresTemizle) { this.edtKat.Text = string.Empty; }
                    this.EdtKatVisible = true;
                    this.edtKat.IsReadOnly = false;
                    this.edtKat.Focus();
                    this.edtAdres.IsReadOnly = true;
                    return;
                }

                this.edtKatKeyDown();

            }
            catch (System.Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }



        /// <summary>
        /// Checks the chosen cell, records the pallet type and the serial or detail data, and
        /// confirms the entry through the server. It then resets the screen for the next pallet.
        /// </summary>
        public async Task edtKatKeyDown()
        {
            try
            {
                if (string.IsNullOrEmpty(this.edtKat.Text)) { return; }

                // Only numeric floors are accepted, because sKat is later parsed with int.Parse.
                if (!shareSource.CheckNumeric(edtKat.Text))
                {
                    ShowErrorMessage(resources.GetMessage("errHHWrongBarcode"));
                    this.edtKat.Text = string.Empty;
                    this.edtKat.Focus();
                    return;
                }

                // The six-character address is sliced as two characters for sKorid, one for sYon
                // and three for sGoz. For example, "AB1002" gives "AB", "1" and "002", and sGoz
                // parses to 2.
                string sKorid = this.edtAdres.Text.Substring(0, 2);
                string sYon = this.edtAdres.Text.Substring(2, 1);
                string sKat = this.edtKat.Text;
                string sGoz = this.edtAdres.Text.Substring(3, 3);

                bool bControlLocation = true;
                string sTemp;

                // When the suggestion is mandatory, the entered cell is formatted on the server
                // and compared with lblOneriAdres as text. A match turns off the location test in
                // CheckInputCell, since the cell is already the suggested one.
                if (pageData.bGirisAdresiZorunlu && !string.IsNullOrEmpty(this.lblOneriAdres.Text))
                {

                    sTemp = this.lblOneriAdres.Text;

                    string sTemp2 = await shareSource.sLookUpNorm($"dbo.ex_func_FormatCell({Quote(sKorid)}, {Quote(sYon)}, {int.Parse(sKat)}, {int.Parse(sGoz)}, '')", "", "");

                    if (sTemp != sTemp2)
                    {
                        ShowErrorMessage(this.resources.GetMessage("errWrongEntryLocation"));
                        if (this.EdtKatVisible)
                        {
                            this.edtKat.Text = string.Empty;
                            this.edtKat.Focus();
                            return;
                        }
                        else
                        {
                            this.edtAdres.Clear();
                            this.edtAdres.Focus();
                            return;
                        }
                    }

                    bControlLocation = false;
                }



                // CheckInputCell checks the cell against the SKU and lots. On failure only the
                // field in use is cleared: the floor when it is visible, otherwise the address.
                if (!await shareSource.CheckInputCell(sKorid, sYon, sKat, sGoz, sMamul, this.edtLot1.Text, this.edtLot2.Text, this.edtLot3.Text, true, true, false, bControlLocation, true))
                {
                    if (this.EdtKatVisible)
                    {
                        this.edtKat.Clear();
                        this.edtKat.Focus();
                        return;
                    }
                    else
                    {
                        this.edtAdres.Clear();
                        this.edtAdres.Focus();
                        return;
                    }
                }

                // The cell record supplies nCellID for the server check and nCellType for the
                // pick-area step after confirmation.
                TCellMaster clsCell = await shareSource.FillCellClass(sKorid, sYon, int.Parse(sKat), int.Parse(sGoz));



                NameValueCollection queryString = HttpUtility.ParseQueryString("");
                queryString.Add("nUrtNo", this.nUrtNum.ToString());
                queryString.Add("nCellID", clsCell.nCellID.ToString());


               

                var response = await this.apiService.GetDataAsync("api/DBProcedures/Exspc_csp_URETIMDEN_GIRIS_KONTROL?" + queryString.ToString(), true);


                // The server check returns a boolean payload. False sends the user back to the
                // floor or address field, as above.
                if (!Convert.ToBoolean(response.data) )
                {
                    if (this.EdtKatVisible)
                    {
                        this.edtKat.Clear();
                        this.edtKat.Focus();
                        return;
                    }
                    else
                    {
                        this.edtAdres.Clear();
                        this.edtAdres.Focus();
                        return;
                    }
                }


                // SelectedItem is null when nothing is picked. In that case PGPTIP keeps its
                // earlier value and sxPalTip stays null for GetTahtaPaletSKU.
                this.sxPalTip = (this.cmbPaletTipi.SelectedItem as PaletTipListModel)?.SPPKOD;
                string sPalSKU = await shareSource.GetTahtaPaletSKU(this.sMamul, this.sxPalTip);

                if (!string.IsNullOrEmpty(this.sxPalTip))
                {
                    sTemp = "Update PAL_GIRIS Set PGPTIP=" + Quote(this.sxPalTip) + " where PGUTKN=" + this.nUrtNum.ToString();
                    await shareSource.ExecuteSQLNorm(sTemp);
                }

                this.nSeri1Okut = await shareSource.SeriOkutmaKontrol(sMamul, 1);
                this.nSeri2Okut = await shareSource.SeriOkutmaKontrol(sMamul, 2);
                this.nSeri3Okut = await shareSource.SeriOkutmaKontrol(sMamul, 3);
                this.nMPYUK = await shareSource.GetSKUValueAsInt(sMamul, "MPYUK");

                // When any serial level must be scanned, existing detail rows are copied into
                // PAL_DETAIL with quantity 1 each, after deleting the pallet's old PAL_DETAIL
                // rows. The copied rows are then marked PGSTAT=1, so they are not copied twice.
                if (this.nSeri1Okut == 1 || this.nSeri2Okut == 1 || this.nSeri3Okut == 1)
                {
                    if (await shareSource.nLookUp("COUNT(1)", "PAL_GIRIS_DETAIL with (nolock)", "PGDPALNO=" + this.nPaletNo.ToString()) > 0)
                    {
                        sTemp = "DELETE FROM PAL_DETAIL WHERE PDPALNO=" + this.nPaletNo.ToString();
                        await shareSource.ExecuteSQL(sTemp);

                        sTemp = "INSERT INTO PAL_DETAIL (PDPALNO, PDSKOD, PDSKU, PDLOTN, PDLOTN2, PDLOTN3, PDSERI, PDSERI2, PDSERI3, " +
                        "PDSEVIYE1, PDSEVIYE2, PDSEVIYE3, PDSEVIYE4, PDSEVIYE5, PDUNO, PDMIK)" +
                        "SELECT PGDPALNO, PGDSKOD, PGDSKU, PGDLOTN, PGDLOTN2, PGDLOTN3, PGDSERI, PGDSERI2, PGDSERI3, " +
                        "PGDSEVIYE1, PGDSEVIYE2, PGDSEVIYE3, PGDSEVIYE4, PGDSEVIYE5, PGDUNO, 1 " +
                        "FROM PAL_GIRIS_DETAIL with (nolock)" +
                        "WHERE PGDPALNO=" + this.nPaletNo.ToString() + " AND PGSTAT=0";

                        await shareSource.ExecuteSQL(sTemp);

                        sTemp = "UPDATE PAL_GIRIS_DETAIL SET PGSTAT=1 WHERE PGDPALNO=" + this.nPaletNo.ToString() + " AND PGSTAT=0";
                        await shareSource.ExecuteSQL(sTemp);
                    }
                    else
                    {

                        // Without detail rows, the serial scan popup opens with nTip 0. The method
                        // waits on the TaskCompletionSource the page completes before it confirms.
                        await ShowInfoMessage(resources.GetMessage("infHHSeriOkut"));

                        GirisPaletOkut_VM vm = new GirisPaletOkut_VM(this.apiService, this.resources, this.popupNav);
                        vm.edtPaletNo.Text = this.edtPaletNo.Text;
                        vm.lblSKUKod = sMamul;
                        vm.sMamul = sMamul;
                        vm.lblSKUTan = lblSKUTan.Text;
                        vm.edtToplam.Text = this.edtMiktar.Text;
                        vm.nTip = 0;

                        TaskCompletionSource<bool> isComplete = new TaskCompletionSource<bool>();
                        var page = new GirisPaletOkut_Page(vm, ref isComplete);
                        await popupNav.PushAsync(page);

                        await isComplete.Task;
                    }
                }
                else
                {
                    // With MPYUK 1 and no serial scanning, the same copy is made using PGDAGR as
                    // the quantity. Without detail rows, the popup opens with nTip 1.
                    if (this.nMPYUK == 1)
                    {
                        if (await shareSource.nLookUp("COUNT(1)", "PAL_GIRIS_DETAIL", $"PGDPALNO={nPaletNo}") > 0)
                        {
                            sTemp = $"DELETE FROM PAL_DETAIL WHERE PDPALNO={nPaletNo}";
                            await shareSource.ExecuteSQL(sTemp);

                            sTemp = $"INSERT INTO PAL_DETAIL (PDPALNO, PDSKOD, PDSKU, PDSERI, PDMIK)\r\n\t\t\t\t\t\tSELECT PGDPALNO, PGDSKOD, PGDSKU, PGDSERI, PGDAGR\r\n\t\t\t\t\t\tFROM PAL_GIRIS_DETAIL with (nolock)\r\n\t\t\t\t\t\tWHERE PGDPALNO={nPaletNo} AND PGSTAT=0";
                            await shareSource.ExecuteSQL(sTemp);

                            sTemp = $"UPDATE PAL_GIRIS_DETAIL SET PGSTAT=1 WHERE PGDPALNO={nPaletNo} AND PGSTAT=0";
                            await shareSource.ExecuteSQL(sTemp);
                        }
                        else
                        {
                           
                            await ShowInfoMessage(resources.GetMessage("infHHAgrOkut"));
                            GirisPaletOkut_VM vm = new GirisPaletOkut_VM(this.apiService, this.resources, this.popupNav);
                            vm.edtPaletNo.Text = edtPaletNo.Text;
                            vm.LblSKUKod = sMamul;
                            vm.sMamul = sMamul;
                            vm.LblSKUTan = lblSKUTan.Text;
                            vm.edtToplam.Text = this.edtMiktar.Text;
                            vm.nTip = 1;

                            TaskCompletionSource<bool> isComplete = new TaskCompletionSource<bool>();
                            var page = new GirisPaletOkut_Page(vm, ref isComplete);
                            await popupNav.PushAsync(page);
                            await isComplete.Task;

                        }
                    }
                }



                // With MPYUK 2 the user picks a value in SIMSec_Page, and it is written to PGPMK2.
                // Text that does not parse leaves nSIM at 0, and 0 is written.
                if (nMPYUK == 2)
                {
                    var simVm = new SIMSec_VM(sMamul, this.apiService, this.resources, this.popupNav);
                    await popupNav.PushAsync(new SIMSec_Page(simVm));
                    double.TryParse(await simVm.isComplete.Task, out nSIM);
                    sTemp = $"Update PAL_GIRIS set PGPMK2={nSIM} Where PGUTKN={nUrtNum}";
                    await shareSource.ExecuteSQL(sTemp);
                }

                // For usage codes 9 and 66 and a fixed set of firm codes, the lot is set from the
                // firm code PGMALK.
                if (Common.nUsageKod == 9 || Common.nUsageKod == 66)
                {
                    if (sSatFirma == "MDMG" || sSatFirma == "EGAL" || sSatFirma == "TRYG" || sSatFirma == "BSKT" || sSatFirma == "1128" || sSatFirma == "1177")
                    {
                        sTemp = $"Update PAL_GIRIS set PGLOTN=PGMALK Where PGUTKN={nUrtNum}";
                        await shareSource.ExecuteSQL(sTemp);
                    }
                }


                // With a work order selected, the order number is saved on the record. In
                // WO_MASTER, WMSTAT moves from 0 to 1, WMPMIK grows by 1 and WMOMIK grows by the
                // entered quantity, all in one batch.
                if (pageData.bIsEmriSec && !string.IsNullOrEmpty(sIsEmriNo))
                {
                    sTemp = $"Update PAL_GIRIS Set PGBELN={Quote(sIsEmriNo)} Where PGUTKN={nUrtNum}" + Environment.NewLine +
                        $" Update WO_MASTER Set WMSTAT=(Case WMSTAT When 0 Then 1 Else WMSTAT End), " +
                        $" WMPMIK = IsNull(WMPMIK,0) + 1, WMOMIK = IsNull(WMOMIK,0)+{QuoteF(edtMiktar.Text)} " +
                        $" Where WMSKOD={Quote(Common.Company)} and WMISNO={Quote(sIsEmriNo)}";

                    await shareSource.ExecuteSQLNorm(sTemp);
                }

                // Runs after the firm lot copy, so when lots may change the typed Lot1 overwrites
                // that copy.
                if (pageData.bLotDegistir)
                {
                    sTemp = $"Update PAL_GIRIS Set PGLOTN={Quote(this.edtLot1.Text)}, PGLOT2={Quote(this.edtLot2.Text)}, " +
                            $"PGLOT3={Quote(this.edtLot3.Text)} " +
                            $" Where PGUTKN={nUrtNum}";

                    await shareSource.ExecuteSQLNorm(sTemp);
                }

                // Repeats the routing check with the pallet type as now stored, which the picker
                // may have changed since the pallet scan.
                if (bSatfirKontrol && Common.nUsageKod == 66 && !string.IsNullOrEmpty(this.sSatFirma) && Common.Company == "09" && Common.UserDepo == "05")
                {
                    this.sxPalTip = await shareSource.sLookUpNorm("PGPTIP", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");

                    if (this.sxPalTip == "10" || this.sxPalTip == "40")
                    {
                        if (await shareSource.nLookUpNorm("COUNT(1)", "URT_FIRKISIT with (nolock)", $"UKSIRKOD={Quote(Common.Company)} AND UKDEPO={Quote("02")} AND UKFIRKOD={Quote(this.sSatFirma)}") == 0)
                        {
                            await ShowInfoMessage("WMS depoya yönlendirildi..!");
                            this.nWMSYonlendirildi = 1;
                        }
                    }
                }

                // WMS route: only pallet types 10 and 40 may be confirmed with nYonlendir 1. Any
                // other type stops with an error and leaves the address step open.
                if (this.nWMSYonlendirildi == 1)
                {
                    this.sxPalTip = await shareSource.sLookUpNorm("PGPTIP", "PAL_GIRIS with (nolock)", $"PGUTKN={this.nUrtNum}");

                    if (this.sxPalTip == "10" || this.sxPalTip == "40")
                    {
                        UretimOnayRequest request = new UretimOnayRequest();
                        request.sKorid = sKorid;
                        request.sYon = sYon;
                        request.sPalSKU = sPalSKU;
                        request.sTreeXML = "";
                        request.sTreeHartip = "";
                        request.nKat = int.Parse(sKat);
                        request.nGoz = int.Parse(sGoz);
                        request.nYonlendir = 1;
                        request.nPaletNo = this.nPaletNo;
                        request.nMiktar = Convert.ToDecimal(this.edtMiktar.Text);

                        await shareSource.Exsp_UretimOnay(request);
                        await ShowInfoMessage($"{this.edtPaletNo.Text} {resources.GetMessage("infHHPaletGiris")}{Environment.NewLine}WMS e yönlendirildi..!");
                    }
                    else
                    {
                        ShowErrorMessage("Palet tipi uygun değil..!");
                        return;
                    }
                }
                else
                {
                    // Normal route: the tree fields are sent empty and nYonlendir is 0. With
                    // bPrm429 set, a SKUREFP entry for the SKU only adds an informational message.
                    this.sTreeHartip = "";
                    this.sTreeXML = "";


                    if (pageData.bPrm429 && (await shareSource.nLookUpNorm("Count(1)", "SKUREFP with (nolock)", $"SSSKOD={Quote(Common.Company)} AND SSSKU1={Quote(sMamul)}") > 0)) 
                    {
                        ShowInfoMessage(resources.GetMessage("inf_ProductTreeEntry"));
                    }

                    UretimOnayRequest request = new UretimOnayRequest();
                    request.sKorid = sKorid;
                    request.sYon = sYon;
                    request.sPalSKU = sPalSKU;
                    request.sTreeXML = this.sTreeXML;
                    request.sTreeHartip = this.sTreeHartip;
                    request.nKat = int.Parse(sKat);
                    request.nGoz = int.Parse(sGoz);
                    request.nYonlendir = 0;
                    request.nPaletNo = this.nPaletNo;
                    request.nMiktar = Convert.ToDecimal(this.edtMiktar.Text);

                    await shareSource.Exsp_UretimOnay(request);


                    await ShowInfoMessage(this.edtPaletNo.Text + " " + this.resources.GetMessage("infHHPaletGiris"));

                    // After a normal confirmation, a cell of type 3 also receives the whole pallet
                    // through Exsp_AddPallettoPickAreaKomple.
                    if (clsCell.nCellType == 3)
                    {

                        UretimOnayRequest request2 = new UretimOnayRequest();
                        request2.nPaletNo = this.nPaletNo;
                        request2.sKorid = sKorid;
                        request2.sYon = sYon;
                        request2.nKat = Convert.ToInt32(sKat);
                        request2.nGoz = Convert.ToInt32(sGoz);

                        await shareSource.Exsp_AddPallettoPickAreaKomple(request2);
                    }

                }

                // Resets the screen to the pallet step. The short delay lets the entry clear
                // before it takes focus again.
                PnlAdresVisible = false;
                PnlDetayVisible = false;
                PnlSKUVisible = false;

                PnlPaletEnabled = true;
                this.btnEksikler.IsVisible = await shareSource.ActionYetkiKontrol("actUretimEksikListe", "EH01001P", false);

                this.edtPaletNo.Clear();
                await Task.Delay(100);
                this.edtPaletNo.Focus();

            }
            catch (System.Exception ex)
            {
                await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        /// <summary>
        /// Steps back according to which entry has focus: from the pallet or an unknown field it
        /// leaves the page; from SKU it returns to the pallet; from quantity it returns to the SKU;
        /// from the address it returns to quantity.
        /// </summary>
        [RelayCommand]
        public async void Back()
        {
            if (edtPaletNo.IsFocused)
            {
                await Shell.Current.GoToAsync("..");

            }
            else if (edtMamul.IsFocused)
            {
                edtPaletNo.Text = string.Empty;
                edtPaletNo.Focus();
                PnlPaletEnabled = true;
                PnlSKUVisible = false;
                PnlDetayVisible = false;
            }
            else if (edtMiktar2.IsFocused || edtMiktar.IsFocused)
            {
                edtMamul.Text = string.Empty;
                PnlSKUEnabled = true;
                edtMamul.Focus();
                PnlDetayVisible = false;
            }
            else if (edtAdres.IsFocused)
            {
                edtAdres.Text = string.Empty;
                PnlAdresVisible = false;
                // Both quantity boxes are checked, so when both are visible the larger-unit box
                // ends up with focus.
                if (edtMiktar.IsVisible) edtMiktar.Focus();
                if (edtMiktar2.IsVisible) edtMiktar2.Focus();
            }
            else
            {
                await Shell.Current.GoToAsync("..");
            }
        }
        #endregion




    }
}
