/*
 * Carries TPERSONELClass values as integer, string and boolean properties with no defaults, so
 * unset strings stay null, numbers stay zero and bPERISLOCK stays false.
 */
namespace SolviRix.HH.Core.Models.Pages
{
    public class TPERSONELClass
    {
        public int nPERSNO { get; set; }
        public string sPERADI { get; set; }
        public int nPERSTS { get; set; }
        public string sPERYD1 { get; set; }
        public string sPERPIC { get; set; }
        public bool bPERISLOCK { get; set; }
        public string sPYYKOD { get; set; }
        public int nPERACT { get; set; }
        public string sLASTWINUSER { get; set; }
        public string sSalt { get; set; }
        public string sPERSFR { get; set; }
    }
}
