/*
 * Holds static glyph strings for buttons, each a single code point from the Unicode private use
 * range, which shows as an icon only in a font that defines it; the fields are static, so no
 * instance is needed.
 */
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Layouts;

namespace SolviRix.HH.ANDROID.Resources.Styles
{
    public class AppIcons
    {
        public AppIcons()
        {
        }

        public static readonly string btnOk = "\uF00C";
        public static readonly string btnCancel = "\uF00D";
        public static readonly string btnSave = "\uF0C7";
        public static readonly string btnBack = "\uF060";
    }
}
