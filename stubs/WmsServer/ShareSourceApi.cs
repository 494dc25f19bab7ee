// Stand-in for the WMS REST server and its SQL Server database: the ShareSource, DataModule, Help
// and Giris endpoints. Company, warehouse and user come from the bearer token of api/Auth/GetToken.
using System.Text.RegularExpressions;
using SolviRix.HH.Core.Helpers;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;

namespace WmsServer;

public static class ShareSourceApi
{
    public const int PalletDigits = 10;   // pallet label: "P" and 10 digits

    public static void Map(WebApplication app)
    {
        const string ss = "api/ShareSource/";

        app.Get(ss + "GetMenu", r => r.Db.Rows(
            "SELECT m.KOD, ifnull(g.Value, m.KOD) CAPTION, m.MENU, m.FOLDER FROM CTHNDMENUS m LEFT JOIN tbl_MESSAGES g ON g.Kod=m.KOD AND g.Lang=@p0 WHERE m.PARENT=@p1 ORDER BY m.SIRA",
            r.Q("lang"), r.QD("folder")));
        app.Get(ss + "FillSTOKHARTIP", r =>
            r.Db.Row("SELECT CSTTIP, CSTTAN FROM STOKHARTIP WHERE CSTTIP=@p0", r.Q("sTip")) ?? throw r.Err("errHHHareketTipiYok"));
        app.Get(ss + "GetMovementCodes", r => r.Db.Rows("SELECT CSTTIP Kod, CSTTAN Value FROM STOKHARTIP WHERE CSTYON=@p0 ORDER BY CSTTIP", r.QI("nTip")));
        app.Get(ss + "GeteXenParameterValue", r =>
            Param(r, r.Q("sHarkod"), r.Q("sParkod"), r.Q("sDepo")) is { } p ? Convert.ToInt16(p["PR_PARDEG"]) : (short)r.QI("nDefDeg"));
        app.Get(ss + "GeteXenParameterValue_PR_VALUE", r =>
            Db.Str(Param(r, r.Q("sHarkod"), r.Q("sParkod"), r.Q("sDepo")) is { } p ? p["PR_VALUE"] : r.QD("nValue")));

        // Lookups: "SELECT field FROM table WHERE where" in the SQL Server dialect, first value of the first row.
        foreach (var name in new[] { "sLookup", "nLookup", "nLookupNorm", "eLookup", "vLookup" })
            app.Post(ss + name, r =>
            {
                var q = r.Body<LookUpRequest>();
                var v = r.Db.Scalar(Select(r, q.sField, q.sTable, q.sWhere));
                return name[0] switch
                {
                    's' => Db.Str(v),
                    'n' => v == null ? 0 : (int)Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture),
                    'e' => Db.Str(v == null ? 0d : Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture)),
                    _ => v ?? "",
                };
            });
        app.Get(ss + "slLookUp", r =>
            r.Db.Rows(Select(r, r.Q("sFields"), r.Q("sTable"), r.Q("sWhere"))).FirstOrDefault()?.Values.Select(Db.Str).ToList() ?? []);
        app.Post(ss + "RunListQuery", r => { _ = r.S; return r.Db.Rows(Db.Rewrite(r.Decrypted())); });

        app.Get(ss + "CheckBarcodeManuelEntry", r =>
            Convert.ToInt64(r.Db.Scalar("SELECT ifnull(MAX(BTMANGIRIS),0) FROM BARKODTIP WHERE BTKOD=@p0", r.QI("nBarcodeType"))) == 1);

        // A pallet label comes back as it is; anything else is left to the SSCC path, with the SKU and quantity a GS1 code carries.
        app.Get(ss + "PaletBarkodDon", r =>
        {
            _ = r.S;
            var b = r.Q("sBarcode").Trim();
            if (Regex.IsMatch(b, @"^P\d+$")) return new PaletBarkodDon_Response { sBarcode = b, sSKU = r.Q("sSKU"), nMiktar = (decimal)r.QD("nMiktar") };
            var ai = Gs1(b);
            return new PaletBarkodDon_Response
            {
                sBarcode = "",
                sSKU = ai.TryGetValue("02", out var g) || ai.TryGetValue("01", out g) ? SkuCode(r, g) ?? "" : r.Q("sSKU"),
                nMiktar = ai.TryGetValue("37", out var m) && decimal.TryParse(m, out var n) ? n : (decimal)r.QD("nMiktar"),
            };
        });
        app.Get(ss + "SSCCDon", r => Api.JsonText(Sscc(r.Q("sBarcode"))));
        app.Get(ss + "GetPalletNo", r => Api.JsonText(Db.Str(NextPallet(r))));
        app.Get(ss + "CreatePalletBarcode", r =>
        {
            var no = (long)r.QD("nPaletNo");
            return Api.JsonText("P" + (no > 0 ? no : NextPallet(r)).ToString(new string('0', PalletDigits)));
        });

        app.Get(ss + "GetSKUValueAsStr", r =>
        {
            var field = r.Q("sField");
            if (!r.Db.Rows("SELECT name FROM pragma_table_info('SKUMASTER')").Any(c => string.Equals((string)c["name"], field, StringComparison.OrdinalIgnoreCase)))
                throw new ApiError("SKUMASTER has no column " + field);
            return Api.JsonText(Db.Str(r.Db.Scalar($"SELECT {field} FROM SKUMASTER WHERE MSIRKD=@p0 AND MARGFK=@p1", r.S.Company, SkuCode(r, r.Q("sSKU")))));
        });
        app.Get(ss + "FillSKUClass", r => Sku(r, r.Q("sSKU")));
        app.Get(ss + "FillCellClass", r =>
        {
            var c = r.Db.Row("SELECT CELL.*, BLYED1, ex_func_FormatCell(YKORID, YYON, YKAT, YGOZ, '') LBL FROM CELL LEFT JOIN BOLGEMASTER ON BLSKOD=YSIRKD AND BLAKOD=YDEPO AND BLBKOD=YBOLGE " +
                "WHERE YSIRKD=@p0 AND YDEPO=@p1 AND YKORID=@p2 AND YYON=@p3 AND YKAT=@p4 AND YGOZ=@p5", r.S.Company, r.S.Depo, r.Q("sKorid"), r.Q("sYon"), r.QI("sKat"), r.QI("sGoz"));
            if (c == null) return new TCellMaster();
            int I(string k) => Convert.ToInt32(c[k] ?? 0);
            return new TCellMaster
            {
                nCellID = Convert.ToInt64(c["YID"]), nCellType = I("YTIP"), sRegion = Db.Str(c["YBOLGE"]), sAisle = Db.Str(c["YKORID"]), sDirection = Db.Str(c["YYON"]),
                nFloor = I("YKAT"), nSlot = I("YGOZ"), sCellUsageType = Db.Str(c["YKULTIP"]), nCellUsageType2 = I("YKULTIP2"), sItemCode = Db.Str(c["YSKU"]),
                nStatus = I("YSTAT"), nCountRez = I("YSAYREZ"), nManIzin = I("YMANIZ"), nDigIzin = I("YDIGIZ"), nYMANCK = I("YMANCK"), nCountNumber = I("YSAYNO"),
                nYBUL = Convert.ToDecimal(c["YBUL"] ?? 0), nYREZ = Convert.ToDecimal(c["YREZ"] ?? 0), nYMAX = Convert.ToDecimal(c["YMAX"] ?? 0),
                sBLYED1 = Db.Str(c["BLYED1"]), sFormattedLabel = Db.Str(c["LBL"]), nZone = I("YZONE"),
            };
        });

        // B is resolved to the SKU code ("" when unknown); the GS1 parts fill lot, dates, serial and quantity.
        app.Post(ss + "BarcodeReturn", r =>
        {
            var q = r.Body<BarcodeReturnModel>();
            var ai = Gs1(q.B ?? "");
            q.B = SkuCode(r, ai.GetValueOrDefault("02") ?? ai.GetValueOrDefault("01") ?? q.B ?? "") ?? "";
            q.L1 = ai.GetValueOrDefault("10") ?? q.L1;
            q.T = ai.GetValueOrDefault("11") is { } t ? "20" + t : q.T;
            q.dT = ai.GetValueOrDefault("17") is { } d ? "20" + d : q.dT;
            q.TS = ai.GetValueOrDefault("21") ?? q.TS;
            if (decimal.TryParse(ai.GetValueOrDefault("37") ?? ai.GetValueOrDefault("30"), out var qt)) q.QT = qt;
            return q;
        });
        app.Get(ss + "SKUEntryControl", r => Convert.ToInt32(r.Db.Scalar("SELECT MSTAT FROM SKUMASTER WHERE MSIRKD=@p0 AND MARGFK=@p1", r.S.Company, SkuCode(r, r.Q("sSKU")))
            ?? throw r.Err("errHHSKUNotFound")) == 0);
        app.Get(ss + "ActionYetkiKontrol", r =>
            r.Db.Scalar("SELECT PAYETKI FROM PER_AUTH_ACTION WHERE PASKOD=@p0 AND PAPERS=@p1 AND PAMENU=@p2 AND PAACTION=@p3", r.S.Company, r.S.Personel, r.Q("sMenuCode"), r.Q("sName")) is { } y
                ? Convert.ToInt32(y) == 1 : bool.TryParse(r.Q("bSetDefTrue"), out var def) && def);
        app.Get(ss + "UretimdenGirisRedList", r => r.Db.Rows("SELECT CAST(RNKOD AS TEXT) Kod, RNTAN Value FROM URT_REDNEDEN WHERE RNSKOD=@p0 ORDER BY RNKOD", r.S.Company));
        // Read both as KodValueModel (ShareSource) and as PaletTipListModel (production receipt screen).
        app.Get(ss + "GetPaletTipiSecList", r => r.Db.Rows("SELECT SPPKOD Kod, ifnull(PTACK, SPPKOD) Value, PTACK, SPPKOD, SPDEPO FROM SKUPALP LEFT JOIN PALTIP ON PTKOD=SPPKOD " +
            "WHERE SPSKOD=@p0 AND SPMKOD=@p1 AND ifnull(SPDEPO,'') IN ('',@p2) AND ifnull(SPSTAT,0)=0 ORDER BY SPDEF DESC, SPPKOD", r.S.Company, SkuCode(r, r.Q("sSKU")), r.S.Depo));
        app.Get(ss + "GetSIMSecList", r => r.Db.Rows("SELECT DISTINCT CAST(SUCARP AS INTEGER) N FROM SKUUNIT WHERE SUSKOD=@p0 AND SUSKU=@p1 AND SUCARP>1 ORDER BY 1",
            r.S.Company, SkuCode(r, r.Q("sSKU"))).Select(x => x["N"]).ToList());
        app.Get(ss + "GetCurrentUnit", r =>
        {
            var sku = SkuCode(r, r.Q("sSKU")) ?? throw r.Err("errHHSKUNotFound");
            return Db.Str(r.Db.Scalar("SELECT SUUNIT FROM SKUUNIT WHERE SUSKOD=@p0 AND SUSKU=@p1 ORDER BY SUDEFB DESC, SUSIRA", r.S.Company, sku)
                ?? r.Db.Scalar("SELECT MBIRIM FROM SKUMASTER WHERE MSIRKD=@p0 AND MARGFK=@p1", r.S.Company, sku));
        });
        app.Get(ss + "CheckLotNumber", r =>
            Convert.ToInt64(r.Db.Scalar("SELECT COUNT(1) FROM LOTMASTER WHERE LMSKOD=@p0 AND LMLOTTIP=@p1 AND LMLOTN=@p2", r.S.Company, r.QI("nLot"), r.Q("sLotNo"))) > 0
                ? (object)true : new MyAPIResult { data = false, message = r.Msg("errHHLotYok") });

        // Wooden-pallet SKUs of a pallet type, or of every pallet type the SKU has when none is given.
        app.Get("api/DataModule/qryPalSKUSec", r => r.Db.Rows("SELECT DISTINCT PSSKU, ifnull(MAMADA,'') MAMADA FROM PALSKU LEFT JOIN SKUMASTER ON MSIRKD=PSSKOD AND MARGFK=PSSKU " +
            "WHERE PSSKOD=@p0 AND (PSPKOD=@p2 OR (@p2='' AND PSPKOD IN (SELECT SPPKOD FROM SKUPALP WHERE SPSKOD=@p0 AND SPMKOD=@p1 AND ifnull(SPSTAT,0)=0))) ORDER BY PSSKU",
            r.S.Company, SkuCode(r, r.Q("sSKU")), r.Q("sPaltip")));

        app.Get("api/Help/getSKUHelpList", r => r.Db.Rows("SELECT MARGFK, MAMADA FROM SKUMASTER WHERE MSIRKD=@p0 AND MSTAT=0 AND (MARGFK LIKE @p1||'%' OR MAMADA LIKE '%'||@p1||'%' " +
            "OR MARGFK IN (SELECT SBSKU FROM SKUBARCODE WHERE SBSKOD=@p0 AND SBBARK=@p1)) ORDER BY MARGFK LIMIT 200", r.S.Company, r.Q("Sku").Trim()));

        // Screen settings of the production receipt: tbl_PARAMETERS codes 301-311 (general or per warehouse), 076, 429, 490.
        app.Get("api/Giris/UretimdenGiris/PageInit", r =>
        {
            bool P(string kod) => Param(r, "", kod, r.S.Depo) is { } p && Convert.ToInt32(p["PR_PARDEG"]) == 1;
            const string girisCells = "FROM CELL WHERE YSIRKD=@p0 AND YDEPO=@p1 AND YBOLGE IN (SELECT BLBKOD FROM BOLGEMASTER WHERE BLSKOD=YSIRKD AND BLAKOD=YDEPO AND BLYED1 IN ('I','C'))";
            var katlar = Convert.ToInt32(r.Db.Scalar("SELECT COUNT(DISTINCT YKAT) " + girisCells, r.S.Company, r.S.Depo));
            return new UretimdenGiris_Init
            {
                paletMaxLenght = PalletDigits + 1, nPrm_Srk_076 = P("076"), bUrtTesKontrol = P("301"), bAdresTemizle = P("302"), bDefMiktar = P("303"),
                bIsEmriSec = P("304"), bBuyukBirim = P("305"), bLotDegistir = P("306"), bYerlestir = P("307"), bAdresZorunlu = P("308"), bGirisAdresiZorunlu = P("309"),
                bPrmSKUSor = P("310"), bRefPaletOkut = P("311"), bPrm429 = P("429"), nPrm490 = P("490"),
                bKatKon = katlar != 1, nDefKat = katlar == 1 ? Convert.ToInt32(r.Db.Scalar("SELECT MAX(YKAT) " + girisCells, r.S.Company, r.S.Depo)) : 0,
                bManGirisAdres = Convert.ToInt64(r.Db.Scalar("SELECT ifnull(MAX(BTMANGIRIS),0) FROM BARKODTIP WHERE BTKOD=@p0", r.QI("nBarcodeType"))) == 1,
            };
        });
    }

    static string Select(Req r, string field, string table, string where)
    {
        _ = r.S;
        return Db.Rewrite("SELECT " + field + (string.IsNullOrWhiteSpace(table) ? "" : " FROM " + table) + (string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + where));
    }

    /// <summary>The most specific tbl_PARAMETERS row: movement type and warehouse before the general ones.</summary>
    public static Dictionary<string, object> Param(Req r, string harkod, string parkod, string depo) => r.Db.Row(
        "SELECT PR_PARDEG, PR_VALUE FROM tbl_PARAMETERS WHERE PR_SIRKET=@p0 AND PR_PARKOD=@p1 AND PR_DEPO IN ('',@p2) AND PR_HARKOD IN ('',@p3) ORDER BY PR_HARKOD<>'' DESC, PR_DEPO<>'' DESC",
        r.S.Company, parkod, depo ?? "", harkod ?? "");

    /// <summary>SKU code of a code or a barcode (also as a GTIN-14 with leading zeros); null when unknown.</summary>
    public static string SkuCode(Req r, string text) => r.Db.Scalar(
        "SELECT MARGFK FROM SKUMASTER WHERE MSIRKD=@p0 AND MARGFK=@p1 UNION ALL SELECT SBSKU FROM SKUBARCODE WHERE SBSKOD=@p0 AND SBBARK IN (@p1, ltrim(@p1, '0'))", r.S.Company, text?.Trim()) as string;

    static long NextPallet(Req r) => Convert.ToInt64(r.Db.Scalar("UPDATE COUNTERS SET CNTVAL=CNTVAL+1 WHERE CNTKOD='PALNO' AND CNTSKOD=@p0 RETURNING CNTVAL", r.S.Company));

    /// <summary>GS1 application identifiers of a barcode written with brackets, e.g. (02)08690000010013(37)12.</summary>
    static Dictionary<string, string> Gs1(string b) =>
        Regex.Matches(b, @"\((\d{2,4})\)([^(]+)").GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.First().Groups[2].Value.Trim());

    static string Sscc(string b)
    {
        var m = Regex.Match(b.Trim(), @"^(?:\(00\)|00)?(\d{18})$|\(00\)(\d{18})");
        return m.Success ? m.Groups[1].Value + m.Groups[2].Value : "";
    }

    static TSKUMaster Sku(Req r, string text)
    {
        var code = SkuCode(r, text) ?? throw r.Err("errHHSKUNotFound");
        var m = r.Db.Row("SELECT rowid ID, *, ex_func_GetSKUBarcode(MSIRKD, MARGFK) BARKOD, ex_func_GetSKUUnit(MSIRKD, MARGFK, 1) BIRIM2 FROM SKUMASTER WHERE MSIRKD=@p0 AND MARGFK=@p1", r.S.Company, code);
        int I(string k) => Convert.ToInt32(m[k] ?? 0);
        return new TSKUMaster
        {
            nID = Convert.ToInt64(m["ID"]), code = code, description = Db.Str(m["MAMADA"]), shortDesc = Db.Str(m["MKISAD"]), sBirim = Db.Str(m["MBIRIM"]), sBirim2 = Db.Str(m["BIRIM2"]),
            nSeri1Usage = I("MPYGRP"), nSeri2Usage = I("MFLD08"), nSeri3Usage = I("MFLD10"), nDegiskenAgr = I("MPYUK"), nSIM = Convert.ToDecimal(m["MCORAN"] ?? 1),
            nLot1Usage = I("MKATSN"), nLot2Usage = I("MFLD05"), nLot3Usage = I("MFLD06"), nKaliteKontrol = I("MKALKN"), nKarantinaSuresi = I("MKARSR"),
            sDateType = Db.Str(m["MCYED1"]), nRafOmru = I("MRAFOM"), sBarcode = Db.Str(m["BARKOD"]),
        };
    }
}
