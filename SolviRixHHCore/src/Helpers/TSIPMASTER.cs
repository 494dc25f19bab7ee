using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Delivery receipt header: id, receipt number and type, delivery date, departure and arrival
/// locations, status and shipping info. It also carries the dispatch year and number that tie the
/// receipt to a shipment. The delivery date is a string, not a DateTime.
/// </summary>
public class TSIPMASTER
{
    /// <summary>
    /// ID
    /// </summary>

    public Int64 id { get; set; }
    /// <summary>
    /// Direction
    /// </summary>

    public string SMSIRK { get; set; }
    /// <summary>
    /// Delivery Receipt Number 
    /// </summary>

    public string SMSIPN { get; set; }
    /// <summary>
    /// Delivery Receipt Type 
    /// </summary>

    public string SMSIPY { get; set; }
    /// <summary>
    /// Delivery Date
    /// </summary>

    public string SMCHKD { get; set; }
    /// <summary>
    /// Invoke Departure Location
    /// </summary>

    public string SMTESB { get; set; }
    /// <summary>
    /// Invoke Arrival Destination
    /// </summary>

    public string SMBAYK { get; set; }
    /// <summary>
    /// Status
    /// </summary>

    public int SMPST { get; set; }
    /// <summary>
    /// Shipping
    /// </summary>

    public string SMCARGO { get; set; }
    /// <summary>
    /// Dispatch Year
    /// </summary>

    public int nSevkYili { get; set; }

    /// <summary>
    /// Delivery No
    /// </summary>
    public int nSevkNo { get; set; }


    /// <summary>
    /// Document Type
    /// </summary>
    public int SMSTIP { get; set; }
}
