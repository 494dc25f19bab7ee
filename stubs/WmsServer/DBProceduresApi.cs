// Stand-in for the WMS REST server and its SQL Server database: the stored procedures the app
// calls, each changing the tables the plain way its name and the app's follow-up reads imply.
// PAL_GIRIS.PGORED: 0 waiting for entry, 1 entered, 2 rejected; PGREDN 1: delivered by production.
using Newtonsoft.Json;
using SolviRix.HH.Core.Models;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;

namespace WmsServer;

public static class DBProceduresApi
{
    const string Open = "FROM PAL_GIRIS WHERE PGSKOD=@p0 AND PGORED=0 AND PGIPTK=0";
    const string CellAt = "SELECT * FROM CELL LEFT JOIN BOLGEMASTER ON BLSKOD=YSIRKD AND BLAKOD=YDEPO AND BLBKOD=YBOLGE WHERE YSIRKD=@p0 AND YDEPO=@p1 ";

    public static void Map(WebApplication app)
    {
        const string dp = "api/DBProcedures/";

        // The production pallet is entered: it stands active in its cell, the entry is closed and a movement is written.
        app.Post(dp + "Exsp_UretimOnay", r =>
        {
            var q = JsonConvert.DeserializeObject<UretimOnayRequest>(r.Decrypted());
            var g = r.Db.Row("SELECT * " + Open + " AND PGPNUM=@p1 ORDER BY PGUTKN DESC", r.S.Company, (long)q.nPaletNo) ?? throw r.Err("errHHPal1");
            var c = r.Db.Row(CellAt + "AND YKORID=@p2 AND YYON=@p3 AND YKAT=@p4 AND YGOZ=@p5", r.S.Company, r.S.Depo, q.sKorid, q.sYon, (int)q.nKat, (int)q.nGoz)
                ?? throw r.Err("errHHCellNotFound");
            if (EntryFault(r, g, c) is { } fault) throw r.Err(fault);
            r.Db.Tran(() =>
            {
                r.Db.Exec("INSERT INTO PAL_ACTIVE (TPALET, TSIRKD, TDEPO, TSKU, TMIK01, TLOTN, TLOT2, TLOT3, TPALTIP, TPALSKU, TBOLGE, TKORID, TYON, TKAT, TGOZ, TCELLID, " +
                    "TPSTAT, TURTAR, TSKT, TPALETK, TRPALN, TUTKN, TWMSYON, TCRDT) SELECT PGPNUM, PGSKOD, YDEPO, PGSATK, @p2, PGLOTN, PGLOT2, PGLOT3, PGPTIP, @p3, YBOLGE, YKORID, YYON, " +
                    "YKAT, YGOZ, YID, 1, PGUTAR, PGEXPDATE, PGPETK, PGREFP, PGUTKN, @p4, strftime('%Y%m%d','now') FROM PAL_GIRIS, CELL WHERE PGUTKN=@p0 AND YID=@p1",
                    g["PGUTKN"], c["YID"], q.nMiktar, q.sPalSKU ?? "", q.nYonlendir);
                r.Db.Exec("UPDATE PAL_GIRIS SET PGORED=1, PGAKOD=@p1, PGONTAR=strftime('%Y%m%d','now') WHERE PGUTKN=@p0", g["PGUTKN"], r.S.Depo);
                r.Db.Exec("UPDATE CELL SET YBUL=YBUL+1, YSKU=@p1, YSTAT=CASE WHEN YBUL+1>=YMAX THEN 2 ELSE 1 END WHERE YID=@p0", c["YID"], g["PGSATK"]);
                r.Db.Exec("INSERT INTO STOKHAREKET (CSSKOD, CSHAMB, CSHTIP, CSPALN, CSSKU, CSMIKT, CSTARIH, CSPERS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, strftime('%Y%m%d','now'), @p6)",
                    r.S.Company, r.S.Depo, g["PGHTIP"], g["PGPNUM"], g["PGSATK"], q.nMiktar, r.S.Personel);
            });
            return true;
        });

        app.Post(dp + "Exsp_UretimRed", r =>
        {
            var q = r.Body<ExSpParameterModel>();
            var id = q.nUrtNum != 0 ? q.nUrtNum : (long)q.nUrtNo;
            if (r.Db.Scalar("SELECT PGUTKN " + Open + " AND PGUTKN=@p1", r.S.Company, id) == null) throw r.Err("errHHPal1");
            if (r.Db.Scalar("SELECT RNKOD FROM URT_REDNEDEN WHERE RNSKOD=@p0 AND RNKOD=@p1", r.S.Company, q.nRetNedeni) == null) throw r.Err("errHHRedNedeniYok");
            r.Db.Exec("UPDATE PAL_GIRIS SET PGORED=2, PGRETN=@p1, PGREDMIK=CASE WHEN @p2>0 THEN @p2 ELSE PGPMIK END WHERE PGUTKN=@p0", id, q.nRetNedeni, q.nMiktar);
            return Api.JsonText("true");
        });

        app.Post(dp + "Exsp_UretimTeslim", r =>
        {
            var q = r.Body<ExSpParameterModel>();
            return Api.JsonText(r.Db.Exec("UPDATE PAL_GIRIS SET PGREDN=1 WHERE PGSKOD=@p0 AND PGUTKN=@p1 AND PGIPTK=0", r.S.Company, q.nUrtNum) > 0
                ? "true" : throw r.Err("errHHPal1"));
        });

        // The whole active pallet goes into the pick stock of the pick cell; the pallet is closed (TPSTAT 0). Answers the pallets moved.
        app.Post(dp + "Exsp_AddPallettoPickAreaKomple", r =>
        {
            var q = JsonConvert.DeserializeObject<UretimOnayRequest>(r.Decrypted());
            var c = r.Db.Row(CellAt + "AND YKORID=@p2 AND YYON=@p3 AND YKAT=@p4 AND YGOZ=@p5", r.S.Company, r.S.Depo, q.sKorid, q.sYon, (int)q.nKat, (int)q.nGoz)
                ?? throw r.Err("errHHCellNotFound");
            if (Convert.ToInt32(c["YTIP"]) != 3) throw r.Err("errHHPickAdresDegil");
            var p = r.Db.Row("SELECT * FROM PAL_ACTIVE WHERE TSIRKD=@p0 AND TPALET=@p1 AND TPSTAT=1", r.S.Company, (long)q.nPaletNo) ?? throw r.Err("errHHPaletAktifDegil");
            r.Db.Tran(() =>
            {
                object[] key = [r.S.Company, r.S.Depo, p["TSKU"], c["YKORID"], c["YYON"], c["YKAT"], c["YGOZ"], p["TMIK01"], p["TLOTN"], p["TLOT2"], p["TLOT3"]];
                if (r.Db.Exec("UPDATE SKUPICKAREA SET SPMIK=SPMIK+@p7 WHERE SPSKOD=@p0 AND SPDEPO=@p1 AND SPSKU=@p2 AND SPKOR=@p3 AND SPYON=@p4 AND SPKAT=@p5 AND SPGOZ=@p6", key) == 0)
                    r.Db.Exec("INSERT INTO SKUPICKAREA (SPSKOD, SPDEPO, SPSKU, SPKOR, SPYON, SPKAT, SPGOZ, SPMIK, SPLOT, SPLOT2, SPLOT3) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", key);
                r.Db.Exec("UPDATE PAL_ACTIVE SET TPSTAT=0 WHERE TSIRKD=@p0 AND TPALET=@p1", r.S.Company, p["TPALET"]);
                r.Db.Exec("UPDATE CELL SET YBUL=max(YBUL-1,0), YSTAT=CASE WHEN YBUL-1>0 THEN 1 ELSE 0 END WHERE YID=@p0", p["TCELLID"]);
            });
            return 1;
        });

        // May this waiting pallet go into this cell? false with the reason in message when not.
        app.Get(dp + "Exspc_csp_URETIMDEN_GIRIS_KONTROL", r =>
        {
            MyAPIResult No(string kod) => new() { data = false, message = r.Msg(kod) };
            var g = r.Db.Row("SELECT * " + Open + " AND PGUTKN=@p1", r.S.Company, (long)r.QD("nUrtNo"));
            if (g == null) return No("errHHPal1");
            var c = r.Db.Row(CellAt + "AND YID=@p2", r.S.Company, r.S.Depo, (long)r.QD("nCellID"));
            if (c == null) return No("errHHCellNotFound");
            return EntryFault(r, g, c) is { } fault ? No(fault) : (object)true;
        });
    }

    static bool Active(Req r, double palet) => Convert.ToInt64(r.Db.Scalar("SELECT COUNT(1) FROM PAL_ACTIVE WHERE TSIRKD=@p0 AND TPALET=@p1", r.S.Company, (long)palet)) > 0;

    /// <summary>Why the waiting pallet g may not go into cell c (a message code), or null.</summary>
    static string EntryFault(Req r, Dictionary<string, object> g, Dictionary<string, object> c)
    {
        if (Active(r, Convert.ToDouble(g["PGPNUM"]))) return "errHHPaletKayitli";
        var pick = Convert.ToInt32(c["YTIP"]) == 3;
        if (Convert.ToInt32(c["YSTAT"]) == 9) return "errHHAdresKullanimDisi";
        if (Convert.ToInt32(c["YSTAT"]) == 2 && !pick) return "errHHAdresDolu";
        if (Convert.ToInt32(c["YSAYREZ"]) > 0) return "errHHAdresSayimda";
        if (pick)
            return Convert.ToInt64(r.Db.Scalar("SELECT COUNT(1) FROM SKUPICKAREA WHERE SPSKOD=@p0 AND SPDEPO=@p1 AND SPSKU=@p2 AND SPKOR=@p3 AND SPYON=@p4 AND SPKAT=@p5 AND SPGOZ=@p6",
                r.S.Company, r.S.Depo, g["PGSATK"], c["YKORID"], c["YYON"], c["YKAT"], c["YGOZ"])) > 0 ? null : "errHHAdresFarkli";
        var cepten = Convert.ToInt32(r.Db.Scalar("SELECT ifnull(CAS074,0) FROM WHMASTER WHERE CASKOD=@p0 AND CADKOD=@p1", r.S.Company, r.S.Depo) ?? 0);
        return Db.Str(c["BLYED1"]) is "I" or "C" || cepten != 0 ? null : "errHHAdresGirisDegil";
    }
}
