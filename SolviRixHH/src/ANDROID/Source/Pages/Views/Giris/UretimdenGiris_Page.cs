/*
 * Builds the screen for receiving stock from production, entirely in code through
 * FmgLib.MauiMarkup. Build first awaits the view model's Init and FormShow. It then lays out four
 * areas: a pallet and SKU grid, a four-tab detail view, an address panel and a close button.
 * Visibility and enabled state are bound by property path to view-model flags, so the view model
 * decides which step of the flow is on screen. Many entries and labels are instances owned by the
 * view model, so the page places them and the view model can read, clear and focus them directly.
 * Completed handlers on those entries hand control to the view model's step methods, while
 * OnAppearing puts the flags back to the pallet step each time the page is shown.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Pages;
using static SolviRix.HH.ANDROID.Resources.Styles.AppIcons;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;


namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris
{
    /// <summary>
    /// All screen state lives in view-model properties reached through bindings or direct member
    /// access; the page itself keeps only the view-model reference.
    /// </summary>
    public class UretimdenGiris_Page : MyBasePage, IFmgLibHotReload , IPageModel
    {
        /// <summary>
        /// The same instance is also the BindingContext, so direct calls such as edtPaletNo.Focus()
        /// and path bindings act on one object.
        /// </summary>
        private UretimdenGiris_Page_VM viewModel;

        public UretimdenGiris_Page(UretimdenGiris_Page_VM viewModel)
        {
            this.viewModel = viewModel;
            // The binding context is set before InitializeHotReload, so any bindings created
            // afterwards resolve against this view model.
            BindingContext = viewModel;

            this.InitializeHotReload();
        }

        protected override async void OnAppearing()
        {
            // Every appearance resets the screen to the first step: only the pallet entry is
            // enabled and the SKU, detail and address panels are hidden until a pallet is accepted.
            viewModel.PnlSKUVisible = false;
            viewModel.PnlDetayVisible = false;
            viewModel.PnlAdresVisible = false;

            // Clearing the pallet text means a value typed on an earlier visit is not carried into
            // the new pass.
            viewModel.edtPaletNo.Text = string.Empty;
            viewModel.PnlPaletEnabled = true;

            // The short pause lets the page settle before the focus request, because Focus on an
            // entry that is not yet laid out may not take effect.
            await Task.Delay(100);
            viewModel.edtPaletNo.Focus();

            // Because of the await above, the base OnAppearing runs only after the reset and the
            // focus request, not before them.
            base.OnAppearing();
        }

        /// <summary>
        /// Being async void, Build cannot be awaited by its caller. The page content is only
        /// assigned after Init and FormShow have both completed.
        /// </summary>
        public async void Build()
        {
            // Init is awaited before FormShow, so FormShow sees whatever state Init prepared.
            await viewModel.Init();
            await viewModel.FormShow();


            // The top grid has four equal rows: pallet, SKU entry with help button, SKU label and
            // SKU description. The column weights 30:60:14 add up to 104, so the entry column gets
            // 60/104, about 58% of the width.
            Grid topGrid = new Grid
            {
                RowDefinitions = Rows.Define
                            (
                             (10, GridUnitType.Star),
                             (10, GridUnitType.Star),
                             (10, GridUnitType.Star),
                             (10, GridUnitType.Star)
                            ),
                ColumnDefinitions = Columns.Define
                            (
                             (30, GridUnitType.Star),
                             (60, GridUnitType.Star),
                             (14, GridUnitType.Star)
                            ),
                BackgroundColor = Colors.AliceBlue,
                BindingContext = viewModel,
                Children =
                {
                    new MyLabel("lblPaletNo")
                     .Text(e => e.Path("LblPaletNo"))
                        .VerticalOptions(LayoutOptions.Center)
                        .Row(0).Column(0),

                    getEntryBorder(60, 0,1)
                    .Content(
                     viewModel.edtPaletNo
                     .Row(0).Column(1).ColumnSpan(2)
                     .IsEnabled(e => e.Path("PnlPaletEnabled"))
                     .OnCompleted(async (e, args) => 
                      {
                          // The loading popup is pushed before the pallet is processed and removed
                          // by stopLoadingPopup afterwards, so the user cannot act while
                          // edtPaletNo_Enter runs.
                          await viewModel.popupNav.PushAsync(new MyLoadingPopup(), true);

                          await viewModel.edtPaletNo_Enter();

                          await viewModel.stopLoadingPopup();

                          // The focus target depends on the pallet text left after
                          // edtPaletNo_Enter. A non-empty value moves on to the SKU entry, while
                          // an empty string returns focus to the pallet entry. A null value is not
                          // equal to "" and would also move focus to the SKU entry.
                          if (viewModel.edtPaletNo.Text != "")
                              viewModel.edtMamul.Focus();
                          else
                              viewModel.edtPaletNo.Focus();
                      }
                     )),

                    new  MyLabel("lSKU")
                     .Text(e => e.Path("LSKU"))
                     .VerticalOptions(LayoutOptions.Center)
                     .Row(1).Column(0)
                     .IsEnabled(e => e.Path("PnlSKUEnabled"))
                     .IsVisible(e => e.Path("PnlSKUVisible")),

                    getEntryBorder(50,1,1)
                     .IsVisible(e => e.Path("PnlSKUVisible"))
                     .Content(
                     viewModel.edtMamul
                     .Row(1).Column(1)
                     .IsEnabled(e => e.Path("PnlSKUEnabled"))
                     .IsVisible(e => e.Path("PnlSKUVisible"))
                     .OnCompleted(async (e, args) => { await viewModel.edtMamul_Enter(); })),


                     new Button().Text("...")
                     .HeightRequest(30)
                        .VerticalOptions(LayoutOptions.Center)
                        .Row(1).Column(2)
                        .IsEnabled(e => e.Path("PnlSKUEnabled"))
                        .IsVisible(e => e.Path("PnlSKUVisible"))
                        .OnClicked(async (e, args) => { await viewModel.CallSkuHelpPage(); }),

                    viewModel.lblSKU
                        .HorizontalOptions(LayoutOptions.Center)
                        .BackgroundColor(Colors.Wheat)
                        .Row(2).Column(0).ColumnSpan(2)
                        .IsVisible(e => e.Path("PnlDetayVisible")),

                    viewModel.lblSKUTan
                        .HorizontalOptions(LayoutOptions.Start)
                        .Row(3).Column(0).ColumnSpan(2)
                        .IsVisible(e => e.Path("PnlDetayVisible")),

                },

            };

            // The first tab holds the production date, the secondary quantity row, the main
            // quantity row and the suggested-address label. Each quantity row's label, entry and
            // unit label share one visibility flag (PnlMiktar2Visible or PnlMiktarVisible), so a
            // row appears or disappears as a whole.
            ContentView cv0 = new ContentView
            {
                Content = new Grid
                {
                    RowDefinitions = Rows.Define
                            (
                             (1, GridUnitType.Star),
                             (1, GridUnitType.Star),
                             (1, GridUnitType.Star),
                             (1, GridUnitType.Star)
                            ),
                    ColumnDefinitions = Columns.Define
                            (
                             (30, GridUnitType.Star),
                             (50, GridUnitType.Star),
                             (20, GridUnitType.Star)
                            ),
                    RowSpacing = 4,
                    Padding = 4.0,
                    Children =
                    {
                        viewModel.lUrttar.Row(0).Column(0).Text(e=>e.Path("LblUrtTar")),

                        getEntryBorder(40,0,1)
                        .Content(
                        viewModel.edtUTar
                        .Row(0).Column(1).ColumnSpan(2)),


                            new MyLabel("lMiktar2")
                            .IsVisible(e => e.Path("PnlMiktar2Visible"))
                            .Row(1).Column(0)
                            .Text(e => e.Path("LMiktar2")),

                            getEntryBorder(45,1,1)
                            .IsVisible(e => e.Path("PnlMiktar2Visible"))
                            .Content(
                             viewModel.edtMiktar2
                            .Row(1).Column(1)
                            .IsVisible(e => e.Path("PnlMiktar2Visible"))
                            .SelectionLength(100)
                            .OnCompleted(async (e, args) => { await viewModel.edtMiktar2_Enter(); })
                           ),

                            new MyLabel("lBirim2")
                            .IsVisible(e => e.Path("PnlMiktar2Visible"))
                            .Row(1).Column(2)
                            .Text(e => e.Path("LBirim2"))
                            .HorizontalTextAlignment(TextAlignment.End),

                        new MyLabel("lMiktar")
                        .IsVisible(e => e.Path("PnlMiktarVisible"))
                        .Row(2).Column(0)
                        .Text(e => e.Path("LMiktar")),

                        getEntryBorder(45,2,1)
                        .IsVisible(e => e.Path("PnlMiktarVisible"))
                        .Content(
                        viewModel.edtMiktar
                        .Row(2).Column(1)
                        .IsVisible(e => e.Path("PnlMiktarVisible"))
                        .SelectionLength(100)
                        .OnCompleted(async (e, args) => { await viewModel.edtMiktar_Enter(); })
                        ),

                        new MyLabel("lBirim")
                        .IsVisible(e => e.Path("PnlMiktarVisible"))
                        .Row(2).Column(2)
                        .Text(e => e.Path("LBirim")),

                          viewModel.lblOneriAdres
                            .Text(e => e.Path("LblOneriAdres"))
                            .HorizontalOptions(LayoutOptions.Center)
                            .Row(3).Column(0).ColumnSpan(3)

                    }
                }
            };

             // The second tab holds three lot entries, each with a label and a "..." button. Its
             // fixed WidthRequest of 440 sets the width of this tab's content independently of the
             // star columns inside it.
             ContentView cv1 = new ContentView
             {
                 Content = new Grid
                 {
                     RowDefinitions = Rows.Define
                             (
                              (1, GridUnitType.Star),
                              (1, GridUnitType.Star),
                              (1, GridUnitType.Star)
                             ),
                     ColumnDefinitions = Columns.Define
                             (
                              (2, GridUnitType.Star),
                              (3, GridUnitType.Star),
                              (1, GridUnitType.Star)
                             ),
                     RowSpacing = 0, ColumnSpacing = 0,
                     Children =
                     {
                         new MyLabel("lLot1")
                            .Text(e => e.Path("LLot1"))
                            .Row(0).Column(0),
                            getEntryBorder(45,0,1).Content(viewModel.edtLot1.Row(0).Column(1)),

                            new Button().Text("...").HeightRequest(40).WidthRequest(40).Row(0).Column(2),

                             new MyLabel("lLot2")
                            .Text(e => e.Path("LLot2"))
                            .Row(1).Column(0),

                            getEntryBorder(45,1,1).Content(viewModel.edtLot2.Row(1).Column(1)),

                            new Button().Text("...").HeightRequest(40).WidthRequest(40).Row(1).Column(2),

                            new MyLabel("lLot3")
                            .Text(e => e.Path("LLot3"))
                            .Row(2).Column(0),

                            getEntryBorder(45,2,1).Content(viewModel.edtLot3.Row(2).Column(1)),

                            new Button().Text("...").HeightRequest(40).WidthRequest(40).Row(2).Column(2),
                     }
                 },
                 WidthRequest = 440
             };

            // The third tab has a pallet-type picker whose items come from CmbPaletTipiList. Each
            // item is shown by its PTACK property through ItemDisplayBinding.
            ContentView cv2 = new ContentView
            {
                Content = new Grid
                {
                    RowDefinitions = Rows.Define
                            (
                             (1, GridUnitType.Star)
                        ),
                    ColumnDefinitions = Columns.Define
                            (
                             (2, GridUnitType.Star),
                             (3, GridUnitType.Star)
                        ),
                    RowSpacing = 4,
                    Children =
                    {
                        new MyLabel("lPalTipi").Text(e => e.Path("LPalTipi")).Row(0).Column(0),

                        viewModel.cmbPaletTipi.Row(0).Column(1)
                        .WidthRequest(200).HeightRequest(50)
                        .ItemsSource(e => e.Path("CmbPaletTipiList"))
                        .ItemDisplayBinding(new Binding("PTACK")),

                    },
                }
            };

            // An empty label fills the fourth tab, so MyTabView receives four content views to
            // match its four headers.
            ContentView cv3 = new ContentView { Content = new Label().Text("") };

            // The address and floor entries take their text from EdtAdres and EdtKat bindings and
            // are shown or hidden one by one. When the panel is placed in the page grid, IsEnabled
            // is bound again, this time to PnlDetayEnabled; the binding applied last is the one in
            // effect.
            var AdresPanel = new Grid
            {
                RowDefinitions = Rows.Define((1, GridUnitType.Star)),
                ColumnDefinitions = Columns.Define((2, GridUnitType.Star), (4, GridUnitType.Star), (2, GridUnitType.Star)),
                RowSpacing = 10,
                ColumnSpacing = 10,
                Children =
                {
                    new MyLabel("LAdres").Text(e => e.Path("LAdres")).Row(0).Column(0),

                    getEntryBorder(40,0,1)
                    .Content(viewModel.edtAdres
                             .Row(0).Column(1)
                             .IsVisible(e => e.Path("EdtAdresVisible"))
                             .Text(e => e.Path("EdtAdres"))
                             .OnCompleted(async (e, args) =>
                             {
                                 // Confirming the address entry is what runs the address step; the
                                 // floor entry next to it runs the floor step.
                                 await viewModel.edtAdresKeyDown();
                             })
                             ),

                    getEntryBorder(10,0,2)
                    .Content(viewModel.edtKat
                             .Row(0).Column(2)
                             .IsVisible(e => e.Path("EdtKatVisible"))
                             .Text(e => e.Path("EdtKat"))
                             .OnCompleted(async (e, args) => { await viewModel.edtKatKeyDown(); })
                    )
                }
            }.IsEnabled(e => e.Path("PnlAdresEnabled"));

            // The close button draws its icon from the btnBack glyph in the "FAS" font family. Its
            // click calls viewModel.Back synchronously, with no await.
            var closePanel = new StackLayout
            {
                Children =
                {
                    new Button().Text(e=>e.Path("LbtnClose"))
                                .Margin(2.0).Padding(2.0).FillBothDirections()
                                .ImageSource(new FontImageSource
                                {
                                    FontFamily = "FAS",
                                    Glyph = btnBack
                                 })
                                .OnClicked((e, args) => { viewModel.Back();  })
                },
            }.FillBothDirections();

            // The shell navigation bar is hidden, which leaves the close button as the page's own
            // way back.
            this.ShellNavBarIsVisible(false);

            // Headers (LcxPageControl1 to LcxPageControl4) and contents (cv0 to cv3) are paired by
            // position, so both arrays must stay the same length and in the same order.
            var tabView = new MyTabView(
                new[] { viewModel.LcxPageControl1, viewModel.LcxPageControl2, viewModel.LcxPageControl3, viewModel.LcxPageControl4 },
                 new[] { cv0,cv1,cv2,cv3 }, GetWSize(100), GetHSize(50)
                 );

            // The root grid has three star rows weighted 15:30:10 for the top grid, tabs and
            // address panel. It also has an absolute 40-unit row for the close button and a 6-unit
            // spacer. The tab row gets 30/55, about 55% of the space left after the absolute rows.
            // Tabs and address panel carry their own visibility bindings, so before a pallet is
            // accepted only the top grid and close button show.
            this.Title("Üretimden Giriş İşlemi")
                .BackgroundColor(Colors.AliceBlue)
                .BindingContext(viewModel)
                .Content(
                   new ScrollView
                   {
                       Content = new Grid
                       {
                           Children =
                           {
                               topGrid.Row(0).Column(0),

                               tabView.Row(1).Column(0).IsVisible(e => e.Path("PnlDetayVisible")).IsEnabled(e => e.Path("PnlDetayEnabled")),

                               AdresPanel.Row(2).Column(0).IsVisible(e => e.Path("PnlAdresVisible")).IsEnabled(e => e.Path("PnlDetayEnabled")),
                               closePanel.Row(3).Column(0),
                           },
                           RowDefinitions = Rows.Define(
                           (15, GridUnitType.Star),
                           (30, GridUnitType.Star),
                           (10, GridUnitType.Star),
                           (40, GridUnitType.Absolute),
                           (6, GridUnitType.Absolute)),
                           ColumnDefinitions = Columns.Define((1, GridUnitType.Star)),
                       }.BackgroundColor(Colors.AliceBlue).Margin(2)
                   }.Margin(4.0)
                );

            // Focus is requested once the content has been assigned, so the pallet entry is ready
            // for scanner or keyboard input when the build finishes.
            viewModel.edtPaletNo.Focus();

            // This call comes last, after the tab view has become part of the page content, so the
            // selection applies to the view now on screen.
            tabView.SelectTab(1);
        }
    }
}
