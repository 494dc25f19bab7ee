/*
 * Declares an empty class with only a parameterless constructor, and no base type, fields or
 * layout, so creating an instance has no effect.
 */
using System.Runtime.CompilerServices;
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class ListeSearchGirisPlaka_Page 
{
    public ListeSearchGirisPlaka_Page()
    {
    }
}
