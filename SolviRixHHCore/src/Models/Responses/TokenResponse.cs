/*
 * Starts with AuthenticateResult false and a null message, token and expiry date.
 */
using System;

namespace SolviRix.HH.Core.Models.Responses;
public class TokenResponse
{
    public bool AuthenticateResult { set; get; } = false;
    public string? Message { set; get; }
    public string? Token { set; get; }
    public DateTime? TokenExpireDate { set; get; }
}
