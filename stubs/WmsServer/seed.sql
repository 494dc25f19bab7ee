-- Stand-in for the WMS server's SQL Server database: seed rows that let every job of the app run,
-- with two or more rows wherever a list is shown and one case of each error path the app checks.
-- Dates are relative to the day the server starts.
INSERT INTO COMPANY VALUES ('01', 'Anadolu Gıda Sanayi A.Ş.');
INSERT INTO WHMASTER VALUES ('01', '10', 'Merkez Depo', 0), ('01', '20', 'Fabrika Depo', 0);
-- 1001/1234 and 1002/abcd sign in; 1003 is passive (not found like an unknown number, e.g. 9999).
INSERT INTO PERSONEL VALUES ('01', 1001, 'Ahmet Yılmaz', '1234', 0, ''), ('01', 1002, 'Ayşe Demir', 'abcd', 0, ''), ('01', 1003, 'Mehmet Kaya', '1111', 1, '');
INSERT INTO PER_AUTH_ACTION VALUES ('01', 1001, 'EH01001P', 'actUretimEksikListe', 1), ('01', 1002, 'EH01001P', 'actUretimEksikListe', 0);
INSERT INTO CTHNDMENUS VALUES ('MNU01', 0, 1, 0, 1), ('EH09001P', 0, 0, 1, 2), ('EH01001P', 1, 0, 1, 1), ('EH01002P', 1, 0, 1, 2);
INSERT INTO STOKHARTIP VALUES ('101', 'Üretimden Giriş', 0), ('201', 'Siparişe Bağlı Giriş', 0), ('202', 'Serbest Giriş', 0), ('203', 'İade Girişi', 0), ('501', 'Sevkiyat', 1);
INSERT INTO BARKODTIP VALUES (1, 'Palet', 1), (2, 'Ürün', 1), (3, 'Adres', 1);
INSERT INTO COUNTERS VALUES ('01', 'PALNO', 2000000);

-- Parameters. General: lot control in pick cells (032-034), lot entry (035-037), and the production
-- receipt screen (301 production delivery check, 302 clear address, 303 quantity from production,
-- 304 work order, 305 big unit, 306 lots editable, 307 put away, 308 address required,
-- 309 suggested address required, 310 ask SKU, 311 SSCC labels; 076, 429, 490 as named by the screen).
INSERT INTO tbl_PARAMETERS (PR_SIRKET, PR_DEPO, PR_HARKOD, PR_PARKOD, PR_PARDEG, PR_VALUE, PR_TEXT) VALUES
 ('01', '', '', '002', 0, 0, ''), ('01', '', '', '032', 0, 0, ''), ('01', '', '', '033', 0, 0, ''), ('01', '', '', '034', 0, 0, ''),
 ('01', '', '', '035', 1, 0, ''), ('01', '', '', '036', 1, 0, ''), ('01', '', '', '037', 1, 0, ''), ('01', '', '', '076', 0, 0, ''),
 ('01', '', '', '429', 0, 0, ''), ('01', '', '', '490', 1, 0, ''),
 ('01', '', '', '301', 0, 0, ''), ('01', '', '', '302', 1, 0, ''), ('01', '', '', '303', 1, 0, ''), ('01', '', '', '304', 0, 0, ''),
 ('01', '', '', '305', 1, 0, ''), ('01', '', '', '306', 1, 0, ''), ('01', '', '', '307', 0, 0, ''), ('01', '', '', '308', 1, 0, ''),
 ('01', '', '', '309', 0, 0, ''), ('01', '', '', '310', 0, 0, ''), ('01', '', '', '311', 1, 0, ''),
-- 101 production receipt: FIFO checks (011, 141), shelf-life check at 100 % (017), lot 1 from the lot list (069).
 ('01', '', '101', '011', 1, 0, ''), ('01', '', '101', '141', 1, 0, ''), ('01', '', '101', '017', 1, 100, ''), ('01', '', '101', '046', 0, 0, ''),
 ('01', '', '101', '069', 0, 0, ''), ('01', '', '101', '070', 1, 0, ''), ('01', '', '101', '071', 1, 0, ''),
-- 201 order-linked: waybill, date, plate and supplier panels shown; document mask (151) in warehouse 10;
-- default address (159: cell 2); contents question (128 and 022).
 ('01', '', '201', '005', 0, 0, ''), ('01', '', '201', '001', 1, 0, ''), ('01', '', '201', '006', 0, 0, ''), ('01', '', '201', '007', 0, 0, ''),
 ('01', '', '201', '008', 0, 0, ''), ('01', '', '201', '020', 0, 0, ''), ('01', '', '201', '158', 1, 0, ''), ('01', '', '201', '197', 1, 0, ''),
 ('01', '', '201', '049', 1, 0, ''), ('01', '10', '201', '151', 1, 0, 'IRS000000'), ('01', '', '201', '159', 1, 2, ''), ('01', '', '201', '097', 1, 0, ''),
 ('01', '', '201', '128', 1, 0, ''), ('01', '', '201', '022', 1, 0, ''),
-- 202 free receipt: ASY mode (007 and 020), no contents question (022 = 0).
 ('01', '', '202', '007', 1, 0, ''), ('01', '', '202', '020', 1, 0, ''), ('01', '', '202', '005', 1, 0, ''), ('01', '', '202', '006', 1, 0, ''),
 ('01', '', '202', '008', 1, 0, ''), ('01', '', '202', '128', 1, 0, ''), ('01', '', '202', '022', 0, 0, ''),
-- 203 returns: waybill and supplier hidden, date and plate shown (hidden too in warehouse 20),
-- default address (159: cell 1), no contents question.
 ('01', '', '203', '005', 1, 0, ''), ('01', '', '203', '001', 0, 0, ''), ('01', '', '203', '006', 0, 0, ''), ('01', '', '203', '007', 0, 0, ''),
 ('01', '', '203', '008', 1, 0, ''), ('01', '', '203', '020', 0, 0, ''), ('01', '', '203', '128', 0, 0, ''), ('01', '', '203', '159', 1, 1, ''),
 ('01', '20', '203', '006', 1, 0, ''), ('01', '20', '203', '007', 1, 0, '');

-- SKUs: 1001 plain (lot 1, 12 in a case, pick cell), 1002 two pallet types, 1003 serial numbers,
-- 1004 weighed, 1005 on hold for entry, 1006 case size (SIM) chosen per pallet; P-EU/P-US wooden pallets (type US takes either). Unknown barcode: 8690000099999.
INSERT INTO SKUMASTER (MSIRKD, MARGFK, MAMADA, MKISAD, MBIRIM, MISKOD, MRAFOM, MPLTIP, MPYGRP, MPYUK, MKATSN, MCORAN) VALUES
 ('01', '1001', 'Ayçiçek Yağı 1 L', 'AYCYAG1L', 'AD', 0, 365, 'EU', 0, 0, 1, 12),
 ('01', '1002', 'Zeytinyağı 5 L', 'ZEYYAG5L', 'AD', 0, 540, 'EU', 0, 0, 0, 4),
 ('01', '1003', 'Televizyon 55"', 'TV55', 'AD', 0, 0, 'EU', 1, 0, 0, 1),
 ('01', '1004', 'Beyaz Peynir (kg)', 'PEYNIR', 'KG', 0, 180, 'EU', 0, 1, 0, 1),
 ('01', '1005', 'Eski Etiketli Yağ', 'ESKIYAG', 'AD', 1, 365, 'EU', 0, 0, 0, 1),
 ('01', '1006', 'Mısır Yağı 2 L', 'MISYAG2L', 'AD', 0, 365, 'EU', 0, 2, 0, 6),
 ('01', 'P-EU', 'Euro Palet (tahta)', 'PALEU', 'AD', 0, 0, '', 0, 0, 0, 1),
 ('01', 'P-US', 'Amerikan Palet (tahta)', 'PALUS', 'AD', 0, 0, '', 0, 0, 0, 1);
INSERT INTO SKUBARCODE VALUES ('01', '1001', '8690000010013', 1), ('01', '1002', '8690000010020', 1), ('01', '1003', '8690000010037', 1),
 ('01', '1004', '8690000010044', 1), ('01', '1005', '8690000010051', 1), ('01', '1006', '8690000010068', 1);
INSERT INTO SKUUNIT VALUES ('01', '1001', 0, 'AD', 1, 1), ('01', '1001', 1, 'KL', 12, 0), ('01', '1001', 2, 'PK', 6, 0),
 ('01', '1002', 0, 'AD', 1, 1), ('01', '1002', 1, 'KL', 4, 0), ('01', '1002', 2, 'PK', 2, 0),
 ('01', '1003', 0, 'AD', 1, 1), ('01', '1004', 0, 'KG', 1, 1), ('01', '1005', 0, 'AD', 1, 1),
 ('01', '1006', 0, 'AD', 1, 1), ('01', '1006', 1, 'KL', 6, 0), ('01', '1006', 2, 'PK', 3, 0);
INSERT INTO SKUDETAIL VALUES ('01', '1001', '10', 0, 2);
INSERT INTO SKUREFP VALUES ('01', '1002', '1001');
INSERT INTO PALTIP VALUES ('EU', 'Euro Palet 80x120'), ('US', 'Amerikan Palet 100x120');
INSERT INTO SKUPALP (SPSKOD, SPMKOD, SPPKOD, SPDEPO, SPPMIK, SPDEF) VALUES ('01', '1001', 'EU', '', 480, 1), ('01', '1002', 'EU', '', 100, 1),
 ('01', '1002', 'US', '', 120, 0), ('01', '1003', 'EU', '', 20, 1), ('01', '1004', 'EU', '', 40, 1), ('01', '1005', 'EU', '', 480, 1), ('01', '1006', 'EU', '', 120, 1);
INSERT INTO PALSKU VALUES ('01', 'EU', 'P-EU'), ('01', 'US', 'P-US'), ('01', 'US', 'P-EU');
INSERT INTO LOTMASTER VALUES ('01', 1, 'L2401', 'Ocak partisi'), ('01', 1, 'L2402', 'Şubat partisi');

INSERT INTO BOLGEMASTER VALUES ('01', '10', 'GI', 'Giriş Alanı', 'I'), ('01', '10', 'GC', 'Cross-dock', 'C'), ('01', '10', 'RF', 'Raf Alanı', 'S'),
 ('01', '10', 'TP', 'Toplama Alanı', 'P'), ('01', '20', 'GI', 'Giriş Alanı', 'I'), ('01', '20', 'RF', 'Raf Alanı', 'S');
-- Address = aisle (2) + side (1) + slot (3), floor apart; YLABEL is the scanned cell label.
INSERT INTO CELL (YID, YSIRKD, YDEPO, YBOLGE, YKORID, YYON, YKAT, YGOZ, YLABEL, YTIP, YKULTIP, YSKU, YSTAT, YSAYREZ, YBUL, YMAX) VALUES
 (1, '01', '10', 'GI', '01', 'A', 1, 1, 'GI01A00101', 1, '', '', 0, 0, 0, 10),
 (2, '01', '10', 'GI', '01', 'A', 1, 2, 'GI01A00201', 1, '', '', 0, 0, 0, 10),
 (3, '01', '10', 'GI', '01', 'A', 2, 2, 'GI01A00202', 1, '', '', 0, 0, 0, 10),
 (4, '01', '10', 'GI', '01', 'A', 1, 3, 'GI01A00301', 1, '', '1001', 2, 0, 1, 1),
 (5, '01', '10', 'GC', '02', 'A', 1, 1, 'GC02A00101', 1, '', '', 0, 0, 0, 10),
 (6, '01', '10', 'RF', '03', 'A', 1, 1, 'RF03A00101', 1, '', '', 0, 0, 0, 1),
 (7, '01', '10', 'GI', '01', 'A', 1, 4, 'GI01A00401', 1, '', '', 9, 0, 0, 10),
 (8, '01', '10', 'GI', '01', 'A', 1, 5, 'GI01A00501', 1, '', '', 0, 1, 0, 10),
 (9, '01', '10', 'TP', '04', 'A', 1, 1, 'TP04A00101', 3, 'P', '1001', 0, 0, 0, 99),
 (13, '01', '10', 'TP', '04', 'A', 1, 2, 'TP04A00201', 3, 'F', '', 0, 0, 0, 99),
 (10, '01', '20', 'GI', '01', 'A', 1, 1, 'GI01A00101', 1, '', '', 0, 0, 0, 10),
 (11, '01', '20', 'GI', '01', 'A', 1, 2, 'GI01A00201', 1, '', '', 0, 0, 0, 10),
 (12, '01', '20', 'RF', '03', 'A', 1, 1, 'RF03A00101', 1, '', '', 0, 0, 0, 1);
INSERT INTO SKUPICKAREA (SPSKOD, SPDEPO, SPSKU, SPKOR, SPYON, SPKAT, SPGOZ, SPMIK) VALUES ('01', '10', '1001', '04', 'A', 1, 1, 0), ('01', '10', '1006', '04', 'A', 1, 2, 0);

-- Production pallets (movement type 101); PGUTKN follows the order below (1..14).
INSERT INTO PAL_GIRIS (PGSKOD, PGAKOD, PGPNUM, PGSATK, PGHTIP, PGPTIP, PGUTAR, PGUZMN, PGPMIK, PGLOTN, PGPETK, PGMALK, PGORED, PGEXPDATE) VALUES
 ('01', '10', 1000001, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-2 days'), 83000, 480, 'L2401', '', '', 0, 0),      -- ready
 ('01', '10', 1000002, '1002', '101', '', strftime('%Y%m%d', 'now', '-2 days'), 90000, 100, '', '', '', 0, 0),           -- ready, no pallet type: type popup
 ('01', '10', 1000003, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-30 days'), 80000, 480, 'L2401', '', '', 1, 0),    -- already active
 ('01', '20', 1000004, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-2 days'), 81000, 480, 'L2402', '', '', 0, 0),     -- for warehouse 20 only
 ('01', '10', 1000005, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 82000, 480, 'L2402', '386900000000000051', '', 0, 0), -- SSCC label
 ('01', '10', 1000006, '1003', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 83000, 2, '', '', '', 0, 0),            -- serials on file
 ('01', '10', 1000007, '1003', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 84000, 2, '', '', '', 0, 0),            -- serials to read
 ('01', '10', 1000008, '1004', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 85000, 20, '', '', '', 0, 0),           -- weights to read
 ('01', '10', 1000009, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 86000, 480, 'L2401', '', 'F003', 0, 0), -- barred owner
 ('01', '10', 1000010, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-400 days'), 87000, 480, 'L2401', '', '', 0, 0),   -- shelf life over
 ('01', '10', 1000011, '1001', '101', 'EU', 0, 88000, 480, 'L2402', '', '', 0, strftime('%Y%m%d', 'now', '+345 days')),   -- date from expiry
 ('01', '10', 1000012, '1002', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 89000, 100, '', '', '', 0, 0);          -- ready
-- 1000013: control barcode to read (490); 1000014: ready.
INSERT INTO PAL_GIRIS (PGSKOD, PGAKOD, PGPNUM, PGSATK, PGHTIP, PGPTIP, PGUTAR, PGUZMN, PGPMIK, PGLOTN, PGEXBARCODE) VALUES
 ('01', '10', 1000013, '1001', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 90000, 480, 'L2401', 'KB1000013'),
 ('01', '10', 1000014, '1006', '101', 'EU', strftime('%Y%m%d', 'now', '-1 days'), 91000, 120, '', '');
INSERT INTO PAL_GIRIS_DETAIL (PGDPALNO, PGDSERI, PGDSKOD, PGDSKU, PGDUTAR, PGDUNO, PGDAGR, PGSTAT) VALUES
 (1000006, 'SN-0001', '01', '1003', strftime('%Y%m%d', 'now', '-1 days'), 6, 0, 0), (1000006, 'SN-0002', '01', '1003', strftime('%Y%m%d', 'now', '-1 days'), 6, 0, 0);
INSERT INTO PAL_ACTIVE VALUES (1000003, '01', '10', '1001', 480, 'L2401', '', '', 'EU', 'P-EU', 'GI', '01', 'A', 1, 3, 4, 1,
 strftime('%Y%m%d', 'now', '-30 days'), 0, '', 0, 3, 0, strftime('%Y%m%d', 'now', '-30 days'));
INSERT INTO STOKHAREKET (CSSKOD, CSHAMB, CSHTIP, CSPALN, CSSKU, CSMIKT, CSTARIH, CSPERS) VALUES ('01', '10', '101', 1000003, '1001', 480, strftime('%Y%m%d', 'now', '-30 days'), 1001);
INSERT INTO ENT011 VALUES ('BZ', 'AZ4', 1000020, '1001', strftime('%Y%m%d', 'now', '-1 days'), 100000, 480, 40, strftime('%Y%m%d', 'now', '-1 days'), 110000),
 ('BZ', 'AZ4', 1000003, '1002', strftime('%Y%m%d', 'now', '-1 days'), 100500, 100, 25, strftime('%Y%m%d', 'now', '-1 days'), 110500);   -- number of an active pallet, labelled anew
INSERT INTO URT_FIRKISIT VALUES ('01', '10', 'F003');
INSERT INTO URT_REDNEDEN VALUES ('01', 1, 'Hasarlı ürün'), ('01', 2, 'Yanlış ürün'), ('01', 3, 'Eksik miktar');
INSERT INTO WO_MASTER (WMSKOD, WMISNO) VALUES ('01', 'IE0001');

INSERT INTO FIRMASTER VALUES ('01', 'F001', 'Anadolu Gıda A.Ş.', 'AG', 1, 'TR', '34'), ('01', 'F002', 'Ege Yağ Sanayi Ltd.', 'EY', 2, 'TR', '35'),
 ('01', 'F003', 'Karadeniz Tarım Koop.', 'KT', 1, 'TR', '61'), ('01', 'F004', 'Marmara Market A.Ş.', 'MM', 0, 'TR', '16');
INSERT INTO ILMASTER VALUES ('TR', '34', 'İstanbul'), ('TR', '35', 'İzmir'), ('TR', '61', 'Trabzon'), ('TR', '16', 'Bursa');
INSERT INTO GSIPMASTER (CSSKOD, CSHARK, CSBNUM, CSKALN, CSSATK, CSAKOD, CSIMIK, CSAMIK, CMALIK) VALUES ('01', '201', 'S24001', 1, 'F001', '', 100, 20, 'TR-F001'),
 ('01', '201', 'S24002', 1, 'F002', '10', 50, 0, 'TR-F002'), ('01', '202', 'S24003', 1, 'F003', '', 30, 0, 'TR-F003'), ('01', '201', 'S24004', 1, 'F003', '', 10, 10, 'TR-F003');
INSERT INTO tbl_GSIPMASTER_PlanMst VALUES (1, 'F001', '201', 'IRS000123', strftime('%Y%m%d', 'now'), '7', '34ABC123');
INSERT INTO ARACMST VALUES ('06GHI789'), ('34ABC123'), ('35DEF456');

INSERT INTO tbl_MESSAGES (Kod, Lang, Value) VALUES
 ('Form_Barcode', 'TRK', 'Barkod'), ('Form_Barcode', 'ENG', 'Barcode'),
 ('Form_CargoLabel', 'TRK', 'Kargo Etiketi'), ('Form_CargoLabel', 'ENG', 'Cargo Label'),
 ('actBack', 'TRK', 'Geri'), ('actBack', 'ENG', 'Back'),
 ('actProperty', 'TRK', 'Özellikler'), ('actProperty', 'ENG', 'Properties'),
 ('btnCancel', 'TRK', 'Vazgeç'), ('btnCancel', 'ENG', 'Cancel'),
 ('btnOk', 'TRK', 'Tamam'), ('btnOk', 'ENG', 'OK'),
 ('capFirma', 'TRK', 'Firma'), ('capFirma', 'ENG', 'Company'),
 ('capFirmaAdi', 'TRK', 'Firma Adı'), ('capFirmaAdi', 'ENG', 'Company Name'),
 ('capHHAdres', 'TRK', 'Adres'), ('capHHAdres', 'ENG', 'Address'),
 ('capHHBeltar', 'TRK', 'Belge Tarihi'), ('capHHBeltar', 'ENG', 'Document Date'),
 ('capHHDetay1', 'TRK', 'Miktar'), ('capHHDetay1', 'ENG', 'Quantity'),
 ('capHHDetay2', 'TRK', 'Lotlar'), ('capHHDetay2', 'ENG', 'Lots'),
 ('capHHDetay3', 'TRK', 'Tarihler'), ('capHHDetay3', 'ENG', 'Dates'),
 ('capHHIrsaliyeNo', 'TRK', 'İrsaliye No'), ('capHHIrsaliyeNo', 'ENG', 'Waybill No'),
 ('capHHLot', 'TRK', 'Lot'), ('capHHLot', 'ENG', 'Lot'),
 ('capHHLot2', 'TRK', 'Lot 2'), ('capHHLot2', 'ENG', 'Lot 2'),
 ('capHHLot3', 'TRK', 'Lot 3'), ('capHHLot3', 'ENG', 'Lot 3'),
 ('capHHMiktar', 'TRK', 'Miktar'), ('capHHMiktar', 'ENG', 'Quantity'),
 ('capHHPaletNo', 'TRK', 'Palet No'), ('capHHPaletNo', 'ENG', 'Pallet No'),
 ('capHHPaletTipi', 'TRK', 'Palet Tipi'), ('capHHPaletTipi', 'ENG', 'Pallet Type'),
 ('capHHPlaka', 'TRK', 'Plaka'), ('capHHPlaka', 'ENG', 'Plate'),
 ('capHHSKUCode', 'TRK', 'Ürün Kodu'), ('capHHSKUCode', 'ENG', 'SKU Code'),
 ('capHHSKtar', 'TRK', 'Son Kullanma Tarihi'), ('capHHSKtar', 'ENG', 'Expiry Date'),
 ('capHHSiparisNo', 'TRK', 'Sipariş No'), ('capHHSiparisNo', 'ENG', 'Order No'),
 ('capHHTedarikci', 'TRK', 'Tedarikçi'), ('capHHTedarikci', 'ENG', 'Supplier'),
 ('capHHUrttar', 'TRK', 'Üretim Tarihi'), ('capHHUrttar', 'ENG', 'Production Date'),
 ('capIl', 'TRK', 'İl'), ('capIl', 'ENG', 'City'),
 ('capOwnerFirm', 'TRK', 'Sahip Firma'), ('capOwnerFirm', 'ENG', 'Owner Company'),
 ('capOzelKod', 'TRK', 'Özel Kod'), ('capOzelKod', 'ENG', 'Special Code'),
 ('capPass', 'TRK', 'Şifre'), ('capPass', 'ENG', 'Password'),
 ('capPersonel', 'TRK', 'Personel'), ('capPersonel', 'ENG', 'Personnel'),
 ('confContentsControl', 'TRK', 'İçerik kontrolü yapılsın mı?'), ('confContentsControl', 'ENG', 'Check the contents?'),
 ('confHHPaletRedMiktar', 'TRK', 'Miktar üretim miktarından farklı. Devam edilsin mi?'), ('confHHPaletRedMiktar', 'ENG', 'The quantity differs from the produced quantity. Continue?'),
 ('confHHPaletRedSKU', 'TRK', 'Ürün paletteki üründen farklı. Palet reddedilsin mi?'), ('confHHPaletRedSKU', 'ENG', 'The SKU differs from the pallet''s SKU. Reject the pallet?'),
 ('errGirisDepoFarkli', 'TRK', 'Palet başka bir depoya giriş için üretildi.'), ('errGirisDepoFarkli', 'ENG', 'The pallet was produced for another warehouse.'),
 ('errHHAdrCikisaKapali', 'TRK', 'Adres çıkışa kapalı.'), ('errHHAdrCikisaKapali', 'ENG', 'The address is closed to issues.'),
 ('errHHAdresDolu', 'TRK', 'Adres dolu.'), ('errHHAdresDolu', 'ENG', 'The address is full.'),
 ('errHHAdresFarkli', 'TRK', 'Adres bu ürünün toplama adresi değil.'), ('errHHAdresFarkli', 'ENG', 'The address is not this SKU''s pick address.'),
 ('errHHAdresGirisDegil', 'TRK', 'Adres bir giriş adresi değil.'), ('errHHAdresGirisDegil', 'ENG', 'The address is not an entry address.'),
 ('errHHAdresHataliTip', 'TRK', 'Adres tipi hatalı.'), ('errHHAdresHataliTip', 'ENG', 'Wrong address type.'),
 ('errHHAdresKullanimDisi', 'TRK', 'Adres kullanım dışı.'), ('errHHAdresKullanimDisi', 'ENG', 'The address is out of use.'),
 ('errHHAdresPickPaletBlokeKrn', 'TRK', 'Karantinalı veya kalite kontrollü ürün toplama adresine girilemez.'), ('errHHAdresPickPaletBlokeKrn', 'ENG', 'A quarantined or quality-checked SKU cannot go into a pick address.'),
 ('errHHAdresSBT', 'TRK', 'Toplama adresine giriş yapılamaz.'), ('errHHAdresSBT', 'ENG', 'No entry into a pick address.'),
 ('errHHAdresSayimda', 'TRK', 'Adres sayımda.'), ('errHHAdresSayimda', 'ENG', 'The address is being counted.'),
 ('errHHCellNotFound', 'TRK', 'Adres bulunamadı.'), ('errHHCellNotFound', 'ENG', 'Address not found.'),
 ('errHHFIFOHata_1', 'TRK', 'Ürünün raf ömrü aşılmış.'), ('errHHFIFOHata_1', 'ENG', 'The SKU''s shelf life is over.'),
 ('errHHFIFOHata_2', 'TRK', 'Kalan raf ömrü sevk süresinden kısa.'), ('errHHFIFOHata_2', 'ENG', 'The shelf life left is shorter than the shipping time.'),
 ('errHHLotZorunlu', 'TRK', 'Lot girilmeli.'), ('errHHLotZorunlu', 'ENG', 'The lot is required.'),
 ('errHHPal1', 'TRK', 'Palet bulunamadı.'), ('errHHPal1', 'ENG', 'Pallet not found.'),
 ('errHHPaletKayitli', 'TRK', 'Palet zaten kayıtlı.'), ('errHHPaletKayitli', 'ENG', 'The pallet is already registered.'),
 ('errHHPaletStdYok', 'TRK', 'Ürünün palet standardı yok.'), ('errHHPaletStdYok', 'ENG', 'The SKU has no pallet standard.'),
 ('errHHPersonelNotFound', 'TRK', 'Personel bulunamadı.'), ('errHHPersonelNotFound', 'ENG', 'Personnel not found.'),
 ('errHHRafOmruYok', 'TRK', 'Ürünün raf ömrü tanımlı değil.'), ('errHHRafOmruYok', 'ENG', 'The SKU has no shelf life.'),
 ('errHHSKUAski', 'TRK', 'Ürün askıda.'), ('errHHSKUAski', 'ENG', 'The SKU is on hold.'),
 ('errHHSKUNotFound', 'TRK', 'Ürün bulunamadı.'), ('errHHSKUNotFound', 'ENG', 'SKU not found.'),
 ('errHHWrongBarcode', 'TRK', 'Hatalı barkod.'), ('errHHWrongBarcode', 'ENG', 'Wrong barcode.'),
 ('errPalTeslimEdilmemis', 'TRK', 'Palet üretimden teslim edilmemiş.'), ('errPalTeslimEdilmemis', 'ENG', 'Production has not delivered the pallet.'),
 ('errSSCCMustBeScanned', 'TRK', 'SSCC okutulmalı.'), ('errSSCCMustBeScanned', 'ENG', 'Scan the SSCC.'),
 ('errUGEngelli', 'TRK', 'Bu firmanın ürünleri bu depoya girilemez.'), ('errUGEngelli', 'ENG', 'This company''s goods may not enter this warehouse.'),
 ('errWrongEntryLocation', 'TRK', 'Hatalı giriş adresi.'), ('errWrongEntryLocation', 'ENG', 'Wrong entry address.'),
 ('infHHAgrOkut', 'TRK', 'Ağırlıkları okutunuz.'), ('infHHAgrOkut', 'ENG', 'Scan the weights.'),
 ('infHHFEFOHata', 'TRK', 'Stokta daha geç son kullanma tarihli ürün var (FEFO).'), ('infHHFEFOHata', 'ENG', 'Stock holds a later expiry date (FEFO).'),
 ('infHHFIFOHata', 'TRK', 'Stokta daha yeni üretim tarihli ürün var (FIFO).'), ('infHHFIFOHata', 'ENG', 'Stock holds a later production date (FIFO).'),
 ('infHHPaletGiris', 'TRK', 'palet girişi yapıldı.'), ('infHHPaletGiris', 'ENG', 'pallet entered.'),
 ('infHHSeriOkut', 'TRK', 'Seri numaralarını okutunuz.'), ('infHHSeriOkut', 'ENG', 'Scan the serial numbers.'),
 ('inf_ProductTreeEntry', 'TRK', 'Ürün ağacı girişi yapılacak.'), ('inf_ProductTreeEntry', 'ENG', 'The product tree will be entered.'),
 ('itmReportType9', 'TRK', 'Eksikler'), ('itmReportType9', 'ENG', 'Missing'),
 ('errLisansGecersiz', 'TRK', 'Lisans doğrulanamadı: bu sunucu bir test yedeğidir ve lisans vermez.'), ('errLisansGecersiz', 'ENG', 'Licence not verified: this server is a test stand-in and grants no licence.'),
 ('errHHSifreHatali', 'TRK', 'Şifre hatalı.'), ('errHHSifreHatali', 'ENG', 'Wrong password.'),
 ('errOturumYok', 'TRK', 'Oturum yok: önce giriş yapınız.'), ('errOturumYok', 'ENG', 'No session: log in first.'),
 ('errHHLotYok', 'TRK', 'Lot numarası bulunamadı.'), ('errHHLotYok', 'ENG', 'Lot number not found.'),
 ('errHHRedNedeniYok', 'TRK', 'Red nedeni bulunamadı.'), ('errHHRedNedeniYok', 'ENG', 'Reject reason not found.'),
 ('errHHSirketYok', 'TRK', 'Şirket bulunamadı.'), ('errHHSirketYok', 'ENG', 'Company not found.'),
 ('errHHPaletAktifDegil', 'TRK', 'Palet stokta aktif değil.'), ('errHHPaletAktifDegil', 'ENG', 'The pallet is not active in stock.'),
 ('errHHPickAdresDegil', 'TRK', 'Adres bir toplama adresi değil.'), ('errHHPickAdresDegil', 'ENG', 'The address is not a pick address.'),
 ('errHHHareketTipiYok', 'TRK', 'Hareket tipi bulunamadı.'), ('errHHHareketTipiYok', 'ENG', 'Movement type not found.'),
 ('MNU01', 'TRK', 'Giriş İşlemleri'), ('MNU01', 'ENG', 'Receiving'),
 ('EH01001P', 'TRK', 'Üretimden Giriş'), ('EH01001P', 'ENG', 'Receipt from Production'),
 ('EH01002P', 'TRK', 'Siparişe Bağlı Serbest Giriş'), ('EH01002P', 'ENG', 'Order-Linked Free Receipt'),
 ('EH09001P', 'TRK', 'Stok Sorgulama'), ('EH09001P', 'ENG', 'Stock Inquiry');
