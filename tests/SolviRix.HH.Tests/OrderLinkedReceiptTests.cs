/*
 * Exercises the order-linked free receipt in menu folder 1. Picking the item asks for a movement
 * type. Type 201 first asks the contents question and type 203 does not. Then the GirisKontrol
 * popup shows the type's caption, default address and panels. Each test closes the popup with a
 * tap before it ends.
 */
using SolviRix.HH.ANDROID.Source.Pages;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;

namespace SolviRix.HH.Tests;

/// <summary>Order-linked free receipt (EH01002P): movement type, contents question, entry-check popup and its pickers.</summary>
public class OrderLinkedReceiptTests(AppFixture app) : AppTest(app)
{
    /// <summary>Picks the menu item, then the movement type of the given row (2: 201 order-linked, 4: 203 returns).</summary>
    async Task<string> PickType(int row)
    {
        await app.BehindLicence(1001, "1234");
        await app.Open("Menu_Page", new Dictionary<string, object> { ["Parameter"] = new ViewParameterModel { menuFolder = 1 } });
        // Row 2 of folder 1 must open the movement type list.
        Assert.Contains("Giriş Tipi Seçiniz", await app.Do("pick 3 2"));
        return await app.Do("pick 1 " + row);
    }

    /// <summary>
    /// BPrm128 on the menu's view model holds the answer to the contents question and is read on
    /// the host's UI run.
    /// </summary>
    Task<bool> ContentsAnswer() => app.Host.RunAsync(() => Task.FromResult(((Menu_Page_VM)Shell.Current.CurrentPage.BindingContext).BPrm128));

    [Fact]
    public async Task Menu_item_opens_the_entry_check_with_the_caption_address_and_panels_of_the_type()
    {
        // 203: no contents question (128 = 0), default address cell 1 (159), waybill and supplier hidden (005, 008), date and plate shown.
        string screen = await PickType(4);
        // Type 203 goes straight to the entry-check popup, with no contents question.
        Assert.Contains("== popup GirisKontrol_Page ==", screen);
        Assert.Contains("İade Girişi", screen);
        Assert.Contains("[1] entry: 01A001", screen);
        Assert.Contains("[2] entry: 01", screen);
        Assert.Contains("Plaka", screen);
        Assert.Contains("Belge Tarihi", screen);
        Assert.DoesNotContain("İrsaliye No", screen);
        Assert.DoesNotContain("Tedarikçi", screen);
        // Tap 6 closes the popup and returns to the menu.
        Assert.Contains("== Menu_Page ==", await app.Do("tap 6"));
    }

    [Fact]
    public async Task Contents_question_and_the_company_and_plate_choices_fill_the_entry_check()
    {
        Assert.Contains("İçerik kontrolü yapılsın mı?", await PickType(2));
        // Tap 1 answers yes, which must set BPrm128 and show the waybill panel.
        string screen = await app.Do("tap 1");
        Assert.True(await ContentsAnswer());
        Assert.Contains("İrsaliye No", screen);

        Assert.Contains("list, 2 rows", await app.Do("tap 4"));
        // Typing İzmir into field 4 filters the two companies down to one. Picking it then fills
        // field 3 with the code and shows the name.
        Assert.Contains("list, 1 rows", await app.Do("type 4 İzmir"));
        screen = await app.Do("pick 5 1");
        Assert.Contains("[3] entry: F002", screen);
        Assert.Contains("Ege Yağ Sanayi Ltd.", screen);

        Assert.Contains("list, 3 rows", await app.Do("tap 7"));
        // Row 2 of the three-row plate list must be written into field 6.
        Assert.Contains("[6] entry: 34ABC123", await app.Do("pick 1 2"));
        await app.Do("tap 9");

        await PickType(2);
        // Tap 2 answers no; the popup still opens, but with BPrm128 false.
        Assert.Contains("== popup GirisKontrol_Page ==", await app.Do("tap 2"));
        Assert.False(await ContentsAnswer());
        await app.Do("tap 9");
    }

    [Fact]
    public async Task A_second_type_selection_before_the_popup_closes_keeps_the_first()
    {
        await app.BehindLicence(1001, "1234");
        await app.Open("Menu_Page", new Dictionary<string, object> { ["Parameter"] = new ViewParameterModel { menuFolder = 1 } });
        await app.Do("pick 3 2");
        int errors = app.Host.Errors.Count;
        await app.Host.RunAsync(() =>
        {
            var list = Mopups.Services.MopupService.Instance.PopupStack.Last().GetVisualTreeDescendants().OfType<ListView>().First();
            var rows = list.ItemsSource.Cast<object>().ToList();
            // Selects row index 3 (type 203), then index 1 (type 201), in one UI run. The popup
            // must show the 203 caption with no new host errors, so the second selection is
            // dropped while the first is handled.
            list.SelectedItem = rows[3];
            list.SelectedItem = rows[1];
            return Task.CompletedTask;
        });
        Assert.Contains("İade Girişi", await app.Do(""));
        Assert.Equal(errors, app.Host.Errors.Count);
        await app.Do("tap 6");
    }
}
