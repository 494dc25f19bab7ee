// Stand-in for FmgLib.MauiMarkup.Core's colour helper: "#RRGGBB" or "#AARRGGBB" text to a Color.
using Microsoft.Maui.Graphics;

namespace FmgLib.MauiMarkup.Core;

public static class ColorExtension
{
    public static Color ToColor(this string hex) => Color.FromArgb(hex);
}
