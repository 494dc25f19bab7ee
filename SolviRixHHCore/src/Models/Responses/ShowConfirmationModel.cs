/*
 * Holds a confirmation message text and separate approve and cancel flags, which are both false by
 * default.
 */
namespace SolviRix.HH.Core.Models.Responses
{
    public class ShowConfirmationModel
    {
        public string ConfirmationMessage { set; get; }
        public bool ApproveState { set; get; }
        public bool CancelState { set; get; }
    }
}
