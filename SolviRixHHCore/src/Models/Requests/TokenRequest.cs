/*
 * Token request values; only connWMS defaults to empty, so other strings start null and personelno
 * zero.
 */
namespace SolviRix.HH.Core.Models.Requests
{
    public class TokenRequest
    {
        public int personelno { get; set; }
        public string password { get; set; }
        public string language { get; set; }
        public string company { get; set; }
        public string warehouse { get; set; }
        public string connWMS { get; set; } = "";
    }
}
