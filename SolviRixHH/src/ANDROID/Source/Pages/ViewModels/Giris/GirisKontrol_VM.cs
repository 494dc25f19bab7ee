/*
 * Prepares a goods-entry check form: on construction it copies the caller's entry settings, and
 * Init registers for messages once and loads the captions. FormShow, run after the view has
 * assigned the entry controls, reads depot parameters for the movement type. It also looks up a
 * default cell and any plan record, then decides which panels and fields are visible, read-only or
 * pre-filled. Firm and plate choices made in other popups come back as messages, and
 * OnMessageReceived writes them into the matching fields. Every failure is shown as an alert, and
 * FormShow also closes its loading popup.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using FmgLib.MauiMarkup;
using Mopups.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris
{
    public partial class GirisKontrol_VM : MyBasePage_VM
    {
        /// <summary>
        /// Gates the firm panel: FormShow shows that panel only while this is true and parameter
        /// 008 is 0.
        /// </summary>
        [ObservableProperty]
        public bool bFirma = true;

        /// <summary>
        /// The panels start visible; FormShow then sets each one from the depot parameters.
        /// </summary>
        [ObservableProperty]
        public bool pnlSiparis_Visible = true;

        [ObservableProperty]
        public bool pnlMain_Visible = true;

        [ObservableProperty]
        public bool pnlFirmaGonderen_Visible = true;

        [ObservableProperty]
        public bool pnlnASY_Visible = true;

        [ObservableProperty]
        public bool pnlASY_Visible = true;

        [ObservableProperty]
        public bool pnlBeltar_Visible = true;

        [ObservableProperty]
        public bool pnlPlaka_Visible = true;

        [ObservableProperty]
        public bool pnlFirma_Visible = true;

        /// <summary>
        /// Captions are filled in Init from the resource service, so they stay null until Init has
        /// run.
        /// </summary>
        [ObservableProperty] public string pnlCaption;
        [ObservableProperty] public string btnClose_Caption;
        [ObservableProperty] public string lAdres_Caption;
        [ObservableProperty] public string lFirma_Caption;
        [ObservableProperty] public string lFirma2_Caption;
        [ObservableProperty] public string lIrsaliyeNo_Caption;
        [ObservableProperty] public string lPlaka_Caption;
        [ObservableProperty] public string lBeltar_Caption;
        [ObservableProperty] public string lSiparisNo_Caption;
        [ObservableProperty] public string lKargo_Caption;
        [ObservableProperty] public string sBelgeMask;
        [ObservableProperty] public string sDefAdres;
        [ObservableProperty] public string sHarTip;
        [ObservableProperty] public string sKorid;
        [ObservableProperty] public string sYon;
        [ObservableProperty] public string sKat;
        [ObservableProperty] public string sGoz;
        [ObservableProperty] public string sSipNo;
        [ObservableProperty] public string sFirma;
        [ObservableProperty] public string sFirma2;
        [ObservableProperty] public string sIrsNo;
        [ObservableProperty] public string sPlaka;
        [ObservableProperty] public string sExPlaka;
        [ObservableProperty] public string lblFirmaAdi_Text;
        [ObservableProperty] public string lblFirmaGonderenAdi_Text;
        [ObservableProperty] public string edtBelgeNo_EditMask;
        [ObservableProperty] public string edtFirmaKod_Text;
        [ObservableProperty] public string edtBelgeNo_Text;
        [ObservableProperty] public string edtPlaka_Text;
        [ObservableProperty] public string sSQL;
        [ObservableProperty] public string edtKat_Text;
        /// <summary>
        /// Holds the plan row columns in the order they were requested: firm code, movement code,
        /// waybill number, waybill date, truck id and plate.
        /// </summary>
        [ObservableProperty] public List<string> slListe;
        [ObservableProperty] public List<SolviRix.HH.Core.Models.Pages.TPERSONELClass> persYetkiliList;

        [ObservableProperty] public bool bKatKon;
        [ObservableProperty] public bool bASY;
        [ObservableProperty] public bool bAdrManGiris;
        [ObservableProperty] public bool bIndirmePersSec;
        [ObservableProperty] public bool bFirmaKisit;
        [ObservableProperty] public bool bFazlaGiriseIzinVer;
        [ObservableProperty] public bool bBelgeMask;
        [ObservableProperty] public bool bPrm158;
        [ObservableProperty] public bool bPrm159;
        [ObservableProperty] public bool bPrm163;
        [ObservableProperty] public bool bPrm197;
        [ObservableProperty] public bool bPrm012;
        [ObservableProperty] public bool bPrm203;
        [ObservableProperty] public bool bSipSor;
        [ObservableProperty] public bool bSipKont;
        [ObservableProperty] public bool pnlIrsaliye_Visible;
        [ObservableProperty] public bool pnlKargoNo_Visible;
        [ObservableProperty] public bool pnlYuklemeSec;

        /// <summary>
        /// Cell id read from the value of parameter 159; a default address is looked up only when
        /// it is positive.
        /// </summary>
        [ObservableProperty] public double nID;
        [ObservableProperty] public double nPrm203Val;
        [ObservableProperty] public double nTransID;
        [ObservableProperty] public double nPlanID;

        /// <summary>
        /// Set to the single floor number when all eligible cells share one floor, otherwise 0.
        /// </summary>
        [ObservableProperty] public short nDefKat;

        [ObservableProperty] public int nGirisTipi;

        [ObservableProperty] public DateTime dBeltar;
        [ObservableProperty] public DateTime edtBeltar_Value;
        [ObservableProperty]
        public List<string> plakaList = new List<string>();

        /// <summary>
        /// Prevents a second Register call for the same recipient and message type, which
        /// WeakReferenceMessenger rejects by throwing.
        /// </summary>
        private bool isWeakMessageRegistered = false;

        /// <summary>
        /// The view assigns these controls; FormShow and OnMessageReceived call methods on them, so
        /// a missing control raises an exception that ends in the alert.
        /// </summary>
        public MyEntry edtAdres;
        public MyEntry edtKat;
        public MyEntry edtBelgeNo;
        public MyEntry edtPlaka;
        public MyEntry edtFirmaKod;
        public MyDatePicker edtBeltar;

        /// <summary>
        /// Only copies the entry settings from the parameter model; no lookups happen until Init
        /// and FormShow are called.
        /// </summary>
        public GirisKontrol_VM(GirisKontrolParameterModel parameter, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav)
            : base(apiService, resources, popupNav)
        {
            PnlCaption = parameter.sPnlCaption;
            SHarTip = parameter.sHartip;
            BSipSor = parameter.bSipSor;
            BSipKont = parameter.bSipKont;
            SExPlaka = parameter.sExPlaka;
            NGirisTipi = parameter.nGirisTipi;
        }

        /// <summary>
        /// Registers the message handler on the first call only, then reloads every caption, so
        /// calling it again just refreshes the texts.
        /// </summary>
        public async Task Init()
        {
            try
            {
                if (isWeakMessageRegistered == false)
                {
                    await RegisterMessageService();
                    isWeakMessageRegistered = true;
                }

                //***************textleri resye göre değiştir

                BtnClose_Caption = resources.GetMessage("actBack");
                LAdres_Caption = resources.GetMessage("capHHAdres");
                LFirma_Caption = resources.GetMessage("capHHTedarikci");
                LFirma2_Caption = resources.GetMessage("capOwnerFirm");
                LIrsaliyeNo_Caption = resources.GetMessage("capHHIrsaliyeNo");
                LPlaka_Caption = resources.GetMessage("capHHPlaka");
                LBeltar_Caption = resources.GetMessage("capHHBeltar");
                LSiparisNo_Caption = resources.GetMessage("capHHSiparisNo");

                LKargo_Caption = shareSource.Fnc_GetMessageVal("Form_CargoLabel", true);

            }
            catch (Exception ex)
            {
                // Any failure, including one in registration, is reported as an alert instead of
                // being thrown to the caller.
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        public async Task FormShow()
        {
            try
            {
                // The loading popup is closed through stopLoadingPopup on both the success and the
                // error path.
                MyLoadingPopup loadingPopup = new MyLoadingPopup();
                await popupNav.PushAsync(loadingPopup);

                // Each flag is true only when the parameter value equals exactly 1; 0, 2 or any
                // other value leaves it false.
                short nValue = await shareSource.GeteXenParameterValue(SHarTip, "086", Common.UserDepo);
                BFirmaKisit = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "049", Common.UserDepo);
                BFazlaGiriseIzinVer = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "151", Common.UserDepo);
                BBelgeMask = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "158", Common.UserDepo);
                BPrm158 = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "159", Common.UserDepo);
                BPrm159 = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "163", Common.UserDepo);
                BPrm163 = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "197", Common.UserDepo);
                BPrm197 = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "203", Common.UserDepo);
                BPrm203 = nValue == 1;

                nValue = await shareSource.GeteXenParameterValue(SHarTip, "012", Common.UserDepo);
                BPrm012 = nValue == 1;

                // Cleared first so that, when parameter 159 is off or gives no cell id, no default
                // address from an earlier show remains.
                SDefAdres = "";
                NPrm203Val = 0;

                if (BPrm159 == true)
                {
                    NID = await shareSource.GeteXenParameterValue_PR_VALUE(SHarTip, "159", Common.UserDepo, 1);

                    // For example, a value of 0 from parameter 159 skips the lookup and SDefAdres
                    // stays empty.
                    if (NID > 0)
                        SDefAdres = await shareSource.sLookUpNorm("dbo.ex_func_FormatCell(YKORID, YYON, YKAT, YGOZ, '''')", "CELL with (nolock)", "YID='" + NID + "'");
                }

                // Reformats the address from SKorid, SYon, SKat and SGoz when a default was found
                // and SKorid is set; SKat and SGoz must parse as integers or Convert.ToInt32
                // throws into the catch.
                if (!string.IsNullOrEmpty(SDefAdres) == true && !string.IsNullOrEmpty(SKorid) == true)
                    SDefAdres = await shareSource.sLookUpNorm("dbo.ex_func_FormatCell(" + shareSource.Quote(SKorid) + ", " + shareSource.Quote(SYon) + ", " + Convert.ToInt32(SKat) + ", " + Convert.ToInt32(SGoz) + ", '''')", "", "");

                if (BPrm203 == true)
                    NPrm203Val = await shareSource.GeteXenParameterValue_PR_VALUE(SHarTip, "203", Common.UserDepo, 1);

                LblFirmaAdi_Text = "";
                LblFirmaGonderenAdi_Text = "";
                SBelgeMask = "";

                if (BBelgeMask == true)
                    SBelgeMask = await shareSource.sLookUpNorm("PR_TEXT", "tbl_PARAMETERS with (nolock)", "PR_SIRKET=" + shareSource.Quote(Common.Company) +
                                " and PR_DEPO=" + shareSource.Quote(Common.UserDepo) + " and PR_HARKOD=" + shareSource.Quote(SHarTip) +
                                " and PR_PARKOD=" + shareSource.Quote("151"));
                // Assigned even when empty, so turning parameter 151 off clears any earlier mask.
                EdtBelgeNo_EditMask = SBelgeMask;

                // When a plan id is set, the form is filled from the plan row; SlListe must hold
                // at least six items, or the indexing throws into the catch.
                if (NPlanID > 0)
                {
                    SlListe = await shareSource.slLookUp("firm_code, movement_code, waybill_number, waybill_date, truck_id, numberplate", "tbl_GSIPMASTER_PlanMst with (nolock)", "id=" + nPlanID);
                    EdtFirmaKod_Text = SlListe[0];
                    SHarTip = SlListe[1];
                    EdtBelgeNo_Text = SlListe[2];
                    EdtBeltar_Value = shareSource.StrToDate_Ax(SlListe[3]);
                    NTransID = Convert.ToDouble(SlListe[4]);

                    if (SlListe[5] != "")
                        EdtPlaka_Text = SlListe[5];

                    LblFirmaAdi_Text = await shareSource.sLookUpNorm("CMMUNV", "FIRMASTER with (nolock)", "CMSKOD=" + shareSource.Quote(Common.Company) + " and CMMKOD=" + shareSource.Quote(EdtFirmaKod_Text));
                }

                PnlSiparis_Visible = BSipSor;
                // The address field is cleared on each show and receives focus only when the main
                // panel is visible.
                edtAdres.Clear();

                if (PnlMain_Visible)
                    edtAdres.Focus();

                BAdrManGiris = await shareSource.CheckBarcodeManuelEntry(3);

                sSQL = "YSIRKD=" + shareSource.Quote(Common.Company) + " AND YDEPO=" + shareSource.Quote(Common.UserDepo) + " AND YBOLGE IN (SELECT BLBKOD FROM BOLGEMASTER with (nolock) WHERE BLSKOD=YSIRKD AND BLAKOD=YDEPO  AND BLYED1 IN ('I', 'C')) ";

                // Example: if every eligible cell is on floor 2, the count is 1, MAX gives 2, and
                // the floor field is hidden and holds "2". A count of 0 or more than 1 falls into
                // the else branch, which clears the field and shows it.
                if (await shareSource.nLookUp("COUNT(DISTINCT(YKAT))", "CELL With (Nolock)", sSQL) == 1)
                {
                    BKatKon = false;
                    int nMaxKat = await shareSource.nLookUp("MAX(YKAT)", "CELL With (Nolock)", sSQL);

                    NDefKat = Convert.ToInt16(nMaxKat);

                    edtKat.Visible(false);

                    EdtKat_Text = NDefKat.ToString();
                }
                else
                {
                    edtKat.Clear();
                    edtKat.Visible(true);

                    BKatKon = true;
                    NDefKat = 0;
                }

                // The sending-firm panel needs parameter 158 and an entry type of 3 or 6.
                PnlFirmaGonderen_Visible = BPrm158 && (NGirisTipi == 3 || NGirisTipi == 6);

                // ASY mode needs both parameter 007 and parameter 020 to equal 1; if 007 is 0,
                // parameter 020 is never read.
                bool bASYMod = await shareSource.GeteXenParameterValue(SHarTip, "007", Common.UserDepo) == 1;

                if (bASYMod == true)
                    bASYMod = await shareSource.GeteXenParameterValue(SHarTip, "020", Common.UserDepo) == 1;

                if (bASYMod == true)
                {
                    // In ASY mode only the ASY panel is shown, and the waybill, date, plate and
                    // firm settings below are left as they were.
                    BASY = true;

                    PnlnASY_Visible = false;
                    PnlASY_Visible = true;
                }
                else
                {
                    BASY = false;

                    PnlnASY_Visible = true;
                    PnlASY_Visible = false;

                    // Parameter 005 at 0 shows the waybill panel, and the document number becomes
                    // read-only when it came from a plan.
                    if (await shareSource.GeteXenParameterValue(SHarTip, "005", Common.UserDepo) == 0)
                    {
                        PnlIrsaliye_Visible = true;

                        edtBelgeNo.ReadOnly(NPlanID > 0);
                    }
                    else
                        PnlIrsaliye_Visible = false;


                    // With parameter 001 at 0, the date is cleared unless a plan supplied it, and
                    // the picker is enabled only when there is a plan. Any other value sets the
                    // date to today.
                    if (await shareSource.GeteXenParameterValue(SHarTip, "001", Common.UserDepo) == 0)
                    {
                        if (NPlanID == 0)
                            edtBeltar.Clear();

                        edtBeltar.IsEnabled(NPlanID > 0);
                    }
                    else
                        edtBeltar.Date = DateTime.Today;

                    if (await shareSource.GeteXenParameterValue(SHarTip, "006", Common.UserDepo) == 0)
                        PnlBeltar_Visible = true;
                    else
                        PnlBeltar_Visible = false;

                    // Reads parameter 007 again: reaching here with 007 at 1 means 020 was not 1,
                    // so the plate panel is hidden.
                    if (await shareSource.GeteXenParameterValue(sHarTip, "007", Common.UserDepo) == 0)
                    {
                        PnlPlaka_Visible = true;
                        // The plate becomes read-only only when a plan exists and the plate field
                        // is not empty.
                        edtPlaka.ReadOnly(NPlanID > 0 && edtPlaka.Text != "");
                    }
                    else
                        PnlPlaka_Visible = false;

                    // Hidden first, so the firm panel appears only when BFirma is true and
                    // parameter 008 is 0.
                    PnlFirma_Visible = false;

                    if (BFirma)
                    {
                        if (await shareSource.GeteXenParameterValue(sHarTip, "008", Common.UserDepo) == 0)
                        {
                            PnlFirma_Visible = true;
                            edtFirmaKod.ReadOnly(nPlanID > 0);
                        }
                    }
                }

                // Takes characters 1 to 6 as the address and 8 to 9 as the floor; a default
                // address shorter than 10 characters throws into the catch.
                if (SDefAdres != "")
                {
                    edtAdres.Text = SDefAdres.Substring(1, 6);
                    edtKat.Text = SDefAdres.Substring(8, 2);
                }

                // Recalculated only while the cargo panel is hidden. It appears when parameter 197
                // is on and the entry type is 1, or type 2 with SExPlaka other than "" (a null
                // value also counts). Showing it forces BPrm012 to true.
                if (PnlKargoNo_Visible == false)
                {

                    PnlKargoNo_Visible = BPrm197 == true && (NGirisTipi == 1 || (NGirisTipi == 2 && SExPlaka != ""));

                    if (PnlKargoNo_Visible == true)
                        BPrm012 = true;
                }

                await stopLoadingPopup();
            }
            catch (Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
                await stopLoadingPopup();
            }
        }

        /// <summary>
        /// Closes the topmost popup.
        /// </summary>
        [RelayCommand]
        public async Task Back()
        {
            await popupNav.PopAsync();
        }
        /// <summary>
        /// With order checking on, the firm help gets the movement type as a filter; otherwise it
        /// gets an empty string. A FIRMHELP message, handled in OnMessageReceived, fills the firm
        /// code.
        /// </summary>
        [RelayCommand]
        public async Task Open_FirmaSearch()
        {
            try
            {
                if (BSipKont == true)
                    shareSource.GetFirmaHelp(edtFirmaKod.Text, SHarTip, "G", "");
                else
                    shareSource.GetFirmaHelp(edtFirmaKod.Text, "", "G", "");
            }
            catch (Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }


        [RelayCommand]
        public async Task Open_PlakaSec()
        {
            try
            {
                // The plate chosen on this page is applied when a PLATENO message reaches
                // OnMessageReceived.
                PlakaSec_Page page = new PlakaSec_Page(new ViewModels.General.PlakaSec_VM(apiService, resources, popupNav));
                await popupNav.PushAsync(page);
            }
            catch (Exception ex)
            {
                // Other popups are closed before the alert is shown.
                stopOtherPopup();
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        public async Task RegisterMessageService()
        {
            // The messenger keeps only a weak reference to this view model, and every
            // MessageItemModel received is passed on to OnMessageReceived.
            WeakReferenceMessenger.Default.Register<MessageItemModel>(this, async (r, m) =>
            {
                await OnMessageReceived(m.Value);
            });
        }

        /// <summary>
        /// Routes by source name; both handled sources expect the message value to be a
        /// KodValueModel.
        /// </summary>
        public async Task OnMessageReceived(MessageModel message)
        {
            if (message.sourceName == "FIRMHELP")
            {
                // The code goes into the firm code field, and the name goes into the sending-firm
                // label, not the firm name label.
                edtFirmaKod.Text = ((KodValueModel)message.value).Kod;
                LblFirmaGonderenAdi_Text = ((KodValueModel)message.value).Value;

                // The firm code field receives focus after a 100 ms pause.
                await Task.Delay(100);

                edtFirmaKod.Focus();
            }

            if (message.sourceName == "PLATENO")
            {
                // Only the Value part of the pair becomes the plate text, and the plate field is
                // focused after a 100 ms pause.
                EdtPlaka_Text = ((KodValueModel)message.value).Value;
                await Task.Delay(100);
                edtPlaka.Focus();
            }
        }
    }
}
