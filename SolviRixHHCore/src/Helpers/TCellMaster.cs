using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Storage cell (location) record. The location is given by region, aisle, direction, floor and
/// slot. It also holds usage types, the item assigned to the cell, status, count reservation and
/// permission flags. The decimals nYBUL, nYREZ and nYMAX hold the Y values. sBLYED1 is the location
/// format and sFormattedLabel the printable form of the location. nZone defaults to 0 when no zone
/// is given.
/// </summary>
public class TCellMaster
{
    /// <summary>
    /// ID
    /// </summary>
    public Int64 nCellID { get; set; }


    /// <summary>
    /// Cell Type 
    /// </summary>
    public int nCellType { get; set; }


    /// <summary>
    /// Shelf
    /// </summary>
    public string sRegion { get; set; }


    /// <summary>
    /// Aisle
    /// </summary>
    public string sAisle { get; set; }


    /// <summary>
    /// Direction
    /// </summary>
    public string sDirection { get; set; }


    /// <summary>
    /// Floor
    /// </summary>
    public int nFloor { get; set; }


    /// <summary>
    /// Cell
    /// </summary>
    public int nSlot { get; set; }


    /// <summary>
    /// Cell Type
    /// </summary>
    public string sCellUsageType { get; set; }


    /// <summary>
    /// Cell Usage Type 2
    /// </summary>
    public int nCellUsageType2 { get; set; }


    /// <summary>
    /// Item Code
    /// </summary>
    public string sItemCode { get; set; }


    /// <summary>
    /// Status
    /// </summary>
    public int nStatus { get; set; }


    /// <summary>
    /// Count Reservation
    /// </summary>
    public int nCountRez { get; set; }


    /// <summary>
    /// Manuel Giriş izni
    /// </summary>
    public int nManIzin { get; set; }


    /// <summary>
    /// Not Use
    /// </summary>
    public int nDigIzin { get; set; }



    /// <summary>
    /// Y Man Cık
    /// </summary>
    public int nYMANCK { get; set; }


    /// <summary>
    /// Counter Number
    /// </summary>
    public int nCountNumber { get; set; }


    /// <summary>
    /// Y Ful
    /// </summary>
    public decimal nYBUL { get; set; }


    /// <summary>
    /// Y Res
    /// </summary>
    public decimal nYREZ { get; set; }


    /// <summary>
    /// Y Max
    /// </summary>
    public decimal nYMAX { get; set; }


    /// <summary>
    /// Location Format
    /// </summary>
    public string sBLYED1 { get; set; }

    /// <summary>
    /// FormattedLabel
    /// </summary>

    public string sFormattedLabel { get; set; }

    /// <summary>
    /// Depo Zone
    /// </summary>
    public int nZone { get; set; }

}
