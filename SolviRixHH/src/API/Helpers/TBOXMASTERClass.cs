/*
 * Plain data holder for one record, with auto-properties only and no logic on get or set.
 * Non-nullable strings without initializers, and clsPersonel, stay null on a new instance until
 * they are filled, so readers cannot assume they are present.
 */
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.API.Helpers;
public class TBOXMASTERClass
{
    public long nBMID { get; set; }
    public decimal nBMKNO { get; set; }
    public string sBMKTIP { get; set; }
    public int nBMSTAT { get; set; }
    public int nBMKDRM { get; set; }
    public int nBMYDRM { get; set; }
    public string sBMAKOD { get; set; }
    public string sKMUSTERI { get; set; }
    public string sCMMUNV { get; set; }
    public string sKAMBAR { get; set; }
    public int nKSEVKYIL { get; set; }
    public int nKSEVKNO { get; set; }
    public string? sKSIPNO { get; set; }
    public string sKSKU { get; set; }
    public decimal nBMPALETNO { get; set; }
    /// <summary>
    /// These explicit zero and false initializers equal the type defaults, so an unset value cannot
    /// be told apart from a real 0 or false.
    /// </summary>
    public int nBMCTSTAT { get; set; } = 0;
    public int nBMCTPER { get; set; } = 0;
    public int nBMCTSTAT2 { get; set; } = 0;
    public int nBMCTPER2 { get; set; } = 0;
    public string? sKPERON { get; set; }
    public string? sHartip { get; set; }

    public string? sWaybillNO { get; set; }

    public bool bBMALLOWWB { get; set; } = false;
    public decimal neWaybillID { get; set; }
    public int nBMLOC { get; set; } = 0;
    public bool bSD_ISBUNDLE { get; set; }
    public string sSD_BUNDLESKU { get; set; }
    public TPERSONELClass clsPersonel { get; set; }

    public bool bBM_DPControlled { get; set; }
}
