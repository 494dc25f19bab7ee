/*
 * Drives the production receipt page end to end through the app fixture. Each test opens the page
 * behind a licence, types into its entries and answers popups with scripted commands. It then
 * checks the view model's fields and counts rows in the seeded tables. OpenReceipt must run first
 * in every test, because it sets the shared vm field that Count and the tests read. Enter and
 * DoubleTap do their UI work on the host's thread and then return the screen text from an empty Do
 * command, so assertions see what the page shows after the action has run.
 */
using Mopups.Services;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Pages;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

namespace SolviRix.HH.Tests;

/// <summary>Production receipt (EH01001P) on the seeded pallets of warehouse 10.</summary>
public class ProductionReceiptTests(AppFixture app) : AppTest(app)
{
    /// <summary>
    /// Assigned only by OpenReceipt, so Count or any vm access before it throws on null.
    /// </summary>
    UretimdenGiris_Page_VM vm;

    async Task OpenReceipt()
    {
        await app.BehindLicence(1001, "1234");
        Common.nUsageKod = 36;   // the usage whose production feed (ENT011) the seed holds
        // The stat value travels as the page's Parameter, and the view model is taken from
        // BindingContext, so the cast fails if the page binds another type.
        var page = await app.Open("UretimdenGiris_Page", new Dictionary<string, object> { ["Parameter"] = new ViewParameterModel { stat = 1 } });
        vm = (UretimdenGiris_Page_VM)page.BindingContext;
    }

    /// <summary>Types into one of the page's entries, confirms it and returns the screen.</summary>
    async Task<string> Enter(Entry entry, string text)
    {
        // Setting Text and raising Completed in one RunAsync call puts both on the UI thread, so
        // the entry's completed handler sees the typed text.
        await app.Host.RunAsync(async () => { entry.Text = text; entry.SendCompleted(); });
        // The empty command is used here only to read back the screen after the handler has run.
        return await app.Do("");
    }

    /// <summary>
    /// Counts through the page's own data source with COUNT(1), so it queries the same data the
    /// page wrote to.
    /// </summary>
    Task<int> Count(string table, string where) => app.Host.RunAsync(() => vm.shareSource.nLookUp("COUNT(1)", table, where));

    /// <summary>
    /// Runs on the UI thread, and ToList takes the loading popups on the stack at that moment, so
    /// later popup changes don't alter the result.
    /// </summary>
    Task<List<MyLoadingPopup>> LoadingPopups() => app.Host.RunAsync(() => Task.FromResult(MopupService.Instance.PopupStack.OfType<MyLoadingPopup>().ToList()));

    /// <summary>Taps button n of the top popup twice in one go, as a quick double tap before it has closed.</summary>
    async Task<string> DoubleTap(int n)
    {
        // Error count before the taps; the assertion after the screen read requires the doubled
        // click to add no host error.
        int errors = app.Host.Errors.Count;
        await app.Host.RunAsync(() =>
        {
            // n is 1-based: ElementAt(n - 1) takes the nth Button in tree order of the top popup,
            // which is the last one on the stack.
            var button = (IButtonController)MopupService.Instance.PopupStack.Last().GetVisualTreeDescendants().OfType<Button>().ElementAt(n - 1);
            // Both clicks are sent in one synchronous UI-thread call, so the popup cannot close
            // between them.
            button.SendClicked();
            button.SendClicked();
            return Task.CompletedTask;
        });
        string screen = await app.Do("");
        Assert.Equal(errors, app.Host.Errors.Count);
        return screen;
    }

    [Fact]
    public async Task A_seeded_pallet_goes_from_label_to_confirmed_entry_and_stands_active_in_the_chosen_cell()
    {
        await OpenReceipt();
        // The label alone fills the product barcode from the seed; entering that barcode again
        // confirms the product and fills SKU, lot and both quantities.
        await Enter(vm.edtPaletNo, "P0001000001");
        Assert.Equal("8690000010013", vm.edtMamul.Text);
        await Enter(vm.edtMamul, vm.edtMamul.Text);
        // The seed pairs 40 in the second quantity with 480 in the first.
        Assert.Equal(("1001", "L2401", "40", "480"), (vm.lblSKU.Text, vm.edtLot1.Text, vm.edtMiktar2.Text, vm.edtMiktar.Text));
        // The lot is changed from L2401 to L2402, so the row check below proves the edited lot is
        // stored rather than the seeded one.
        vm.edtLot1.Text = "L2402";
        await Enter(vm.edtMiktar2, "40");
        await app.Do("tap 5");   // Lotlar tab and back to Miktar: the quantities stay
        await app.Do("tap 4");
        await Enter(vm.edtAdres, "01A002");
        // Address 01A002 brings up the level entry, and level 2 completes the entry.
        Assert.True(vm.EdtKatVisible);
        Assert.Contains("P0001000001 palet girişi yapıldı.", await Enter(vm.edtKat, "2"));
        await app.Do("tap 1");

        // Exactly one active row must carry every value: 01A002 appears as TKORID 01, TYON A and
        // TGOZ 2, level 2 as TKAT, and 480 as TMIK01.
        Assert.Equal(1, await Count("PAL_ACTIVE", "TPALET=1000001 AND TPSTAT=1 AND TKORID='01' AND TYON='A' AND TKAT=2 AND TGOZ=2 AND TMIK01=480 AND TLOTN='L2402' AND TPALSKU='P-EU'"));
        // After an entry the page is ready for the next pallet: label cleared, pallet panel
        // enabled, SKU panel hidden.
        Assert.Equal(("", true, false), (vm.edtPaletNo.Text, vm.PnlPaletEnabled, vm.PnlSKUVisible));
    }

    [Fact]
    public async Task The_pallet_label_is_refused_when_malformed_unknown_or_already_active()
    {
        await OpenReceipt();
        Assert.Contains("Hatalı barkod.", await Enter(vm.edtPaletNo, "P12345678901"));
        await app.Do("tap 1");
        Assert.Contains("Palet bulunamadı.", await Enter(vm.edtPaletNo, "P0009999999"));
        await app.Do("tap 1");
        // An already active pallet first asks whether to read a new pallet; answering with the
        // second button reports it as already registered.
        Assert.Contains("Yeni palet okutmak istiyor musunuz ?", await Enter(vm.edtPaletNo, "P0001000003"));
        Assert.Contains("Palet zaten kayıtlı.", await app.Do("tap 2"));
        await app.Do("tap 1");
        Assert.Equal(("", false), (vm.edtPaletNo.Text, vm.PnlSKUVisible));
    }

    [Fact]
    public async Task A_quantity_other_than_the_pallets_is_confirmed_first_and_a_wrong_address_is_refused()
    {
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000012");
        await Enter(vm.edtMamul, vm.edtMamul.Text);
        // 24 differs from the seeded quantity, so confirmation comes first. The second button
        // clears the entry and keeps the address panel hidden, while the first accepts it and
        // gives 96 in the first quantity.
        Assert.Contains("Miktar üretim miktarından farklı. Devam edilsin mi?", await Enter(vm.edtMiktar2, "24"));
        await app.Do("tap 2");
        Assert.Equal(("", false), (vm.edtMiktar2.Text, vm.PnlAdresVisible));
        await Enter(vm.edtMiktar2, "24");
        await app.Do("tap 1");
        Assert.Equal(("96", true), (vm.edtMiktar.Text, vm.PnlAdresVisible));
        await Enter(vm.edtAdres, "03A001");
        // 03A001 is refused at the level step, and the count below shows that nothing reached the
        // active table.
        Assert.Contains("Adres bir giriş adresi değil.", await Enter(vm.edtKat, "1"));
        Assert.Equal(0, await Count("PAL_ACTIVE", "TPALET=1000012"));
    }

    [Fact]
    public async Task The_label_SKU_help_control_barcode_and_reject_reason_popups_hand_their_choice_back()
    {
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000003");
        // Answering the new-pallet question opens an input box, and a label typed there is handed
        // back to the label entry and recorded in PAL_GIRIS.
        await app.Do("tap 1");
        await app.Do("type 1 P0001000021");
        Assert.Equal(("P0001000021", true), (vm.edtPaletNo.Text, vm.PnlSKUVisible));
        Assert.Equal(1, await Count("PAL_GIRIS", "PGPNUM=1000021 AND PGSATK='1002' AND PGORED=0"));
        await app.Do("tap 1");

        // An empty product entry opens the help list.
        Assert.Contains("1. 1001 | Ayçiçek Yağı 1 L", await Enter(vm.edtMamul, ""));
        Common.baseUrl = "http://127.0.0.1:1/";   // the server can't be reached: the help list fails
        Assert.Contains("== popup MyDisplayAlert", await app.Do("type 1 1001"));
        // The URL is restored at once so later steps reach the server; the empty loading-popup
        // check shows the failed request left no spinner open.
        Common.baseUrl = app.Url;
        Assert.Empty(await LoadingPopups());
        await app.Do("tap 1");
        await app.Do("pick 3 2");
        await app.Do("tap 4");
        Assert.Equal("1002", vm.edtMamul.Text);

        // Each part starts over with a fresh page so state from the previous pallet can't carry
        // over.
        await app.Reset();
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000013");
        // This pallet needs a control barcode; once it is typed and confirmed, the detail panel
        // shows.
        Assert.Contains("Kontrol Barkodu okutmalısınız", await Enter(vm.edtMamul, vm.edtMamul.Text));
        await app.Do("type 1 KB1000013");
        await app.Do("tap 2");
        Assert.True(vm.PnlDetayVisible);

        await app.Reset();
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000005");
        // A different product barcode offers to reject the pallet; accepting opens a reason list,
        // and picking the second item must be stored as PGRETN 2.
        Assert.Contains("Palet reddedilsin mi?", await Enter(vm.edtMamul, "8690000010020"));
        await app.Do("tap 1");
        await app.Do("pick 1 2");
        Assert.Equal(1, await Count("PAL_GIRIS", "PGPNUM=1000005 AND PGORED=2 AND PGRETN=2"));
        Assert.Equal(("", true, false), (vm.edtPaletNo.Text, vm.PnlPaletEnabled, vm.PnlSKUVisible));
    }

    [Fact]
    public async Task The_pallet_type_pallet_SKU_and_serial_popups_reach_the_entry()
    {
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000002");
        // This product asks for a pallet type, and picking the second sets TPALTIP US. After the
        // level, the pallet SKU list's second item sets TPALSKU.
        Assert.Contains("2. Amerikan Palet 100x120", await Enter(vm.edtMamul, vm.edtMamul.Text));
        await app.Do("pick 1 2");
        await Enter(vm.edtMiktar2, "25");
        await Enter(vm.edtAdres, "01A001");
        Assert.Contains("2. P-US - Amerikan Palet (tahta)", await Enter(vm.edtKat, "1"));
        await app.Do("pick 1 2");
        await app.Do("tap 1");
        // The 25 entered earlier must be stored as 100 in TMIK01.
        Assert.Equal(1, await Count("PAL_ACTIVE", "TPALET=1000002 AND TPALTIP='US' AND TPALSKU='P-US' AND TMIK01=100"));

        await Enter(vm.edtPaletNo, "P0001000007");
        await Enter(vm.edtMamul, vm.edtMamul.Text);
        // Here the first quantity is typed directly: 2 means two serial numbers are asked, the
        // entry completes after the second, and one PAL_DETAIL row is stored per serial.
        await Enter(vm.edtMiktar, "2");
        await Enter(vm.edtAdres, "01A001");
        Assert.Contains("Seri numaralarını okutunuz.", await Enter(vm.edtKat, "1"));
        await app.Do("tap 1");
        await app.Do("type 4 SN-A");
        Assert.Contains("P0001000007 palet girişi yapıldı.", await app.Do("type 4 SN-B"));
        Assert.Equal(2, await Count("PAL_DETAIL", "PDPALNO=1000007 AND PDSERI IN ('SN-A','SN-B')"));
        Assert.Equal(1, await Count("PAL_ACTIVE", "TPALET=1000007 AND TPSTAT=1"));
    }

    [Fact]
    public async Task A_double_tap_on_the_confirmation_alert_or_input_box_counts_once()
    {
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000003");
        // Each doubled tap must act once: one registered alert, then one return to the page, with
        // no added host error.
        Assert.Contains("Palet zaten kayıtlı.", await DoubleTap(2));
        Assert.Contains("== Uretimden", await DoubleTap(1));

        await Enter(vm.edtPaletNo, "P0001000013");
        Assert.Contains("Kontrol Barkodu okutmalısınız", await Enter(vm.edtMamul, vm.edtMamul.Text));
        // A doubled tap in the control barcode box gives a single malformed-barcode alert; closing
        // it must leave no popup on the stack.
        Assert.Contains("Hatalı barkod.", await DoubleTap(2));
        await app.Do("tap 1");
        Assert.Empty(MopupService.Instance.PopupStack);
    }

    [Fact]
    public async Task A_product_whose_case_size_varies_asks_for_it_and_enters_a_free_top_cell()
    {
        await OpenReceipt();
        await Enter(vm.edtPaletNo, "P0001000014");
        await Enter(vm.edtMamul, vm.edtMamul.Text);
        await Enter(vm.edtMiktar2, "20");
        await Enter(vm.edtAdres, "04A002");
        // The case size list appears after the level. Picking 6 stores PGPMK2 6, and 20 cases × 6
        // gives the 120 expected in TMIK01.
        Assert.Contains("2. 6", await Enter(vm.edtKat, "1"));
        Assert.Contains("P0001000014 palet girişi yapıldı.", await app.Do("pick 1 2"));
        Assert.Equal(1, await Count("PAL_GIRIS", "PGPNUM=1000014 AND PGPMK2=6"));
        Assert.Equal(1, await Count("PAL_ACTIVE", "TPALET=1000014 AND TKORID='04' AND TGOZ=2 AND TMIK01=120"));
    }
}
