/*
 * Gives pages helpers that turn percentages of the screen into MAUI sizes, and a rounded gray
 * border for entry fields. Width and height are read from the display once, in pixels, and divided
 * by density to get device-independent units. ViewParameterModel holds three observable values for
 * binding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using FmgLib.MauiMarkup;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;


namespace SolviRix.HH.ANDROID.Source.Pages
{
    public partial class ViewParameterModel:ObservableObject
    {
        [ObservableProperty]
        public decimal menuFolder;
        [ObservableProperty]
        public int stat;
        [ObservableProperty]
        public int nTip;
    }
    public class MyBasePage:ContentPage
    {
        /// <summary>
        /// This is read once when the page is created, so later changes to screen size or
        /// orientation are not seen.
        /// </summary>
        DisplayInfo dInfo = DeviceDisplay.MainDisplayInfo;
        public double GetWSize(int dim)
        {
            // Returns dim percent of the screen width. For example, 1080 px at density 2.625 gives
            // 411.43 units, so dim 50 gives about 205.7. A density of zero makes decimal.Divide
            // throw.
            return Convert.ToDouble(decimal.Divide(decimal.Divide((decimal)dInfo.Width, (decimal)dInfo.Density), 100) * dim);
        }
        public double GetHSize(int dim)
        {
            // Takes away Height/Width*100 pixels before the percent is worked out; 2400 by 1080
            // removes about 222.2 px.
            double reservedHeight = Convert.ToDouble(decimal.Divide((decimal)dInfo.Height, (decimal)dInfo.Width)) * 100.0;
            return Convert.ToDouble(decimal.Divide(decimal.Divide((decimal)(dInfo.Height - reservedHeight), (decimal)dInfo.Density), 100) * dim);
        }
        /// <summary>
        /// Font büyüklüğü satırlardan alınabilir
        /// </summary>
        /// <param name="RowSize">Satır büyüklüğü</param>
        public int GetFontSizeFromRow(int RowSize)
        {
            // Row size 10 gives font 44.
            return Convert.ToInt32(RowSize * 4.4);
        }
        /// <summary>
        /// Normal dataEntry border yaratır. Görsel format veren bir işlemdir
        /// </summary>
        /// <param name="dimW">Entry width değeri</param>
        /// <param name="row">gridRow</param>
        /// <param name="col">gridCol</param>
        /// <returns>Border</returns>
        public Border getEntryBorder(int dimW, int? row, int? col)
        {
            Border border = new Border()
                .HorizontalOptions(LayoutOptions.Start)
                .WidthRequest(GetWSize(dimW))
                .HeightRequest(40)
                .StrokeThickness(1)
                .Stroke(Colors.Gray)
                .StrokeShape(new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8) });
            // Grid row and column are set only when given, so a null leaves the grid default.
            if (row.HasValue) border.Row(row.Value);
            if (col.HasValue) border.Column(col.Value);
            return border;
        }
    }
}
