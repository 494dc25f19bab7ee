/*
 * Request model whose strings start null; its numbers start at zero and mix types: nKat, nGoz and
 * nMiktar are decimal, nPaletNo is double and nYonlendir is int.
 */
namespace SolviRix.HH.Core.Models.Requests
{
    public class UretimOnayRequest
    {
        public string sKorid { get; set; }
        public string sYon { get; set; }
        public string sPalSKU { get; set; }
        public string sTreeXML { get; set; }
        public string sTreeHartip { get; set; }
        public decimal nKat { get; set; }
        public decimal nGoz { get; set; }
        public int nYonlendir { get; set; }
        public double nPaletNo { get; set; }
        public decimal nMiktar { get; set; }
    }
}
