/*
 * Holds an authentication outcome: a success flag, a message, a token string and the token's
 * expiry time.
 */
namespace SolviRix.HH.ANDROID.Source.Helpers
{
    public class TokenResultModel
    {
        public bool authenticateResult { get; set; }

        public string message { get; set; }
        public string token { get; set; }

        public DateTime tokenExpireDate { get; set; }
    }
}
