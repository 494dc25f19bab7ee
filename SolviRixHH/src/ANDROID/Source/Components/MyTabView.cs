/*
 * Builds a tab control: a grid with a 42-unit header row of buttons above a content area that
 * shows one page at a time. The constructor pairs names[i] with pages[i] in a MyTabButton and
 * sends each click to SelectedTab. SelectedTab puts that button's page into the content area and
 * restyles every header button, so only the tapped one looks selected. SelectTab does the same by
 * 1-based position for selection from code. Nothing is shown until one of these is called, so the
 * content area starts empty.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
using System;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Layouts;
using SolviRix.HH.ANDROID.Resources;

namespace SolviRix.HH.ANDROID.Source.Components
{
    public class MyTabView : ContentView
    {
        /// <summary>
        /// activeContent is the row-1 host whose Content is replaced on each selection, and pages
        /// is kept so SelectTab can look a page up by position.
        /// </summary>
        ContentView activeContent;
        FlexLayout headerLay;
        ContentView[] pages;
        public MyTabView(string[] names, ContentView[] pages, double Width, double Height)
        {
            // The names and pages must pair one to one, otherwise the constructor throws before
            // building anything.
            if (names.Length != pages.Length)
            {
                throw new Exception("TabView daheader name ve page adetleri farklı!..");
            }
            this.pages = pages;
           
            var mainLay = new Grid()
            .RowDefinitions(e => { e.Absolute(42).Star(1); })
            .ColumnDefinitions(e => { e.Star(1); })
            .WidthRequest(Width)
            .HeightRequest(Height);

            activeContent = new ContentView()
            .WidthRequest(Width)
            .BackgroundColor(Colors.LightGray)
            .Row(1);

            headerLay = new FlexLayout()
                .Padding(2, 0, 10, 0)
                .Row(0)
                .Direction(FlexDirection.Row)
                .BackgroundColor(Colors.WhiteSmoke)
                .WidthRequest(Width);

            // Each button gets an equal share of the width less 16. For example, Width 400 with 3
            // pages gives 384 / 3 = 128 per button, each 36 high. With no pages the loop and its
            // division never run.
            for (int i = 0; i < pages.Length; i++)
                headerLay.Children.Add(new MyTabButton(names[i],(Width-16) / pages.Length, 36, pages[i]).OnClicked((sender, args) => { SelectedTab(sender); }));

            mainLay.Children.Add(headerLay);
            mainLay.Children.Add(activeContent);

            this.Content = mainLay;
        }
        public void SelectTab(int index)
        {
            // index is 1-based: SelectTab(1) shows pages[0], and 0 or a value above the page count
            // throws on the array access. X counts header buttons in the order the constructor
            // added them, so the X-th button matches pages[index-1]. The page is stretched to fill
            // the content area with no margin.
            activeContent.Content = pages[index-1].FillBothDirections().Margin(0);
            int X = 0;
            foreach (MyTabButton v in headerLay.Children)
            {
                X++;
                if(X == index)
                {
                    v.BackgroundColor = Colors.LightGrey;
                    v.TextColor = Colors.Black;
                    v.FontAttributes = FontAttributes.Bold;
                    v.BorderColor = Colors.Gray;
                }
                else
                {
                    v.BackgroundColor = Colors.WhiteSmoke;
                    v.TextColor = Colors.Gray;
                    v.FontAttributes = FontAttributes.None;
                    v.BorderColor = Colors.LightGray;
                }
            }
        }
        /// <summary>
        /// Tap handler: sender is the button that was tapped, and its View is the page paired with
        /// it in the constructor.
        /// </summary>
        private void SelectedTab(object? sender)
        {
            activeContent.Content = ((MyTabButton)sender).View.FillBothDirections().Margin(0);
            foreach (MyTabButton v in headerLay.Children)
            {
                // A reference comparison picks out the tapped button, and every other button gets
                // the unselected style.
                if(sender == v)
                {
                    v.BackgroundColor = Colors.LightGrey;
                    v.TextColor = Colors.Black;
                    v.FontAttributes = FontAttributes.Bold;
                    v.BorderColor = Colors.Gray;
                }
                else
                {
                    v.BackgroundColor = Colors.WhiteSmoke;
                    v.TextColor = Colors.Gray;
                    v.FontAttributes = FontAttributes.None;
                    v.BorderColor = Colors.LightGray;
                }
            }
        }
    }
}
