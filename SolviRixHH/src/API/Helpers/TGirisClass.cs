/*
 * Plain data holder of strings and numbers, with no logic. Most strings are nullable, but sSipno,
 * sYon and sTesis are declared non-nullable and have no initializer, so they are also null on a
 * new instance until set.
 */
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.API.Helpers;
public class TGirisClass
{
    public string? sHartip { get; set; }
    public string sSipno { get; set; }
    public string? sKalem { get; set; }
    public string? sFirma { get; set; }
    public string? sFirma2 { get; set; }
    public string? sPlaka { get; set; }
    public string? sBelgeNo { get; set; }
    public int nBeltar { get; set; }
    public string? sPaletTipi { get; set; }
    public string? sLot1 { get; set; }
    public string? sLot2 { get; set; }
    public string? slot3 { get; set; }
    public string? sKorid { get; set; }
    public string sYon { get; set; }
    public int nKat { get; set; }
    public int nGoz { get; set; }
    public string sTesis { get; set; }
    public string? sMakine { get; set; }
    public string? sUyer { get; set; }
    public string? sMalik { get; set; }
    public string? sIadeNedeni { get; set; }
    public string? sVardiya { get; set; }
    public string? sRefPlaka { get; set; }
    /// <summary>
    /// The integer and decimal properties start at 0, so a value of 0 cannot be told apart from one
    /// that was never set.
    /// </summary>
    public int nUtar { get; set; }
    public int nUsaat { get; set; }
    public int nExpDate { get; set; }
    public int nFisYili { get; set; }

    public int nFisNo { get; set; }
    public int nYerTipi { get; set; }
    public int nGirisTipi { get; set; }
    public int nKarmaPalet { get; set; }
    public int nPalDurum { get; set; }
    public int nDusTip { get; set; }
    public decimal nSIM { get; set; }
    public decimal nAgr { get; set; }
    public decimal nNetAgr { get; set; }
    public decimal nHacim { get; set; }
    public decimal nDesi { get; set; }
    public decimal nPlanID { get; set; }
}
