namespace SolviRix.HH.ANDROID.Source.Models;

/// <summary>
/// What the entry-check popup (GirisKontrol) is opened with.
/// </summary>
public class GirisKontrolParameterModel
{
    public string sHartip { get; set; }
    public bool bSipSor { get; set; }
    public bool bSipKont { get; set; }
    public string sPnlCaption { get; set; }
    public string sExPlaka { get; set; }
    public int nGirisTipi { get; set; }
}
