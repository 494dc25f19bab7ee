/*
 * Response model of sixteen boolean flags and two integers, paletMaxLenght and nDefKat; nothing
 * has a default, so a new instance has every flag false and both numbers zero.
 */
namespace SolviRix.HH.Core.Models.Responses
{
    public class UretimdenGiris_Init
    {
        public int paletMaxLenght { get; set; }
        /// <summary>
        /// nPrm_Srk_076 here, and nPrm490 below, are bool even though they share the n prefix of
        /// the int nDefKat.
        /// </summary>
        public bool nPrm_Srk_076 { get; set; }
        public bool bUrtTesKontrol { get; set; }
        public bool bAdresTemizle { get; set; }
        public bool bDefMiktar { get; set; }
        public bool bIsEmriSec { get; set; }
        public bool bBuyukBirim { get; set; }
        public bool bLotDegistir { get; set; }
        public bool bYerlestir { get; set; }
        public bool bAdresZorunlu { get; set; }
        public bool bGirisAdresiZorunlu { get; set; }
        public bool bPrmSKUSor { get; set; }
        public bool bPrm429 { get; set; }
        public bool nPrm490 { get; set; }
        public bool bRefPaletOkut { get; set; }
        public bool bKatKon { get; set; }
        public int nDefKat { get; set; }
        public bool bManGirisAdres { get; set; }
    }
}
