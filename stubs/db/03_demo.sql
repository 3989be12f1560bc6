-- Demo data: retail firms 001 (full quarter Apr-Jun 2021) and 002 (empty) under PKDRUG5, stockist firm 201 under PHARMA5.
SET search_path TO "PKDRUG5";
INSERT INTO firms (firm_code, firm_name, firm_add1, firm_add2, firm_add3, firm_gstin, firm_state_code, firm_year, sale_series, purchase_series) VALUES
  ('001', 'SUNRISE MEDICOS', '12 STATION ROAD', 'NAVRANGPURA', 'AHMEDABAD', '24AAGFS1234K1ZB', '24', '2021-2022', 'AB', 'P'),
  ('002', 'SUNRISE MEDICOS BRANCH', '4 MAIN BAZAR', '', 'RAJKOT', '24AAGFS1234K2ZA', '24', '2021-2022', 'A', 'P');
INSERT INTO states (state_code, state_name) VALUES
  ('24', 'GUJARAT'),
  ('27', 'MAHARASHTRA'),
  ('07', 'DELHI'),
  ('08', 'RAJASTHAN');
SET search_path TO "PHARMA5";
INSERT INTO firms (firm_code, firm_name, firm_add1, firm_add2, firm_add3, firm_gstin, firm_state_code, firm_year, sale_series, purchase_series) VALUES
  ('201', 'PRIME PHARMA DISTRIBUTORS', '88 MARKET YARD', 'GULTEKDI', 'PUNE', '27AAHCP4321M1Z7', '27', '2021-2022', 'S', 'P');
INSERT INTO states (state_code, state_name) VALUES
  ('24', 'GUJARAT'),
  ('27', 'MAHARASHTRA'),
  ('07', 'DELHI'),
  ('08', 'RAJASTHAN');
SET search_path TO "001";
INSERT INTO fams2101 (state_cd, state_nm) VALUES
  ('24', 'GUJARAT'),
  ('27', 'MAHARASHTRA'),
  ('07', 'DELHI'),
  ('08', 'RAJASTHAN');
INSERT INTO fams0501 (com_cd, com_nm) VALUES
  ('C01', 'SUNRISE PHARMA LTD'),
  ('C02', 'NOVA HEALTHCARE'),
  ('C03', 'MEDIQ SURGICALS');
INSERT INTO fams0301 (item_cd, item_nm, com_cd, hsn_cd, gstitem_cd, pack, unit, purc_rt, sale_rt, part_dis, gst_per) VALUES
  ('I0001', 'FEVERNIL 500 TAB', 'C01', '30049099', 'G', 10, '10 TAB', 15.00, 25.00, 'PARACETAMOL 500MG', 12),
  ('I0002', 'AMOXIL-X 250 CAP', 'C01', '30041010', 'G', 10, '10 CAP', 45.00, 70.00, 'AMOXYCILLIN 250MG', 12),
  ('I0003', 'VITA-C CHEW TAB', 'C02', '21069099', 'G', 15, '15 TAB', 20.00, 32.00, 'ASCORBIC ACID', 18),
  ('I0004', 'COTTON ROLL 100G', 'C02', '30052010', 'G', 1, '', 30.00, 45.00, '', 5),
  ('I0005', 'INSULIN SYRINGE 1ML', 'C03', '90183100', 'G', 1, 'NOS', 8.00, 12.00, '', 12),
  ('I0006', 'HAIR COLOUR CREAM', 'C03', '33059090', 'G', 1, 'TUBE', 80.00, 120.00, '', 28),
  ('I0007', 'ORAL PILLS 21S', 'C01', '30066010', 'N', 21, '21 TAB', 10.00, 15.00, 'LEVONORGESTREL', 0);
INSERT INTO fams0401 (cus_cd, cus_nm, cus_add1, cus_add2, cus_city, state, state_cd, cus_gstin, cus_ph, dl_no, dl_no1) VALUES
  ('0001', 'SHREE MEDICAL STORES', '5 RELIEF ROAD', 'NEAR TOWER', 'AHMEDABAD', 'GUJARAT', '24', '24AABFS5678L1ZQ', '0792551234', 'GJ-AHD-20-1111', 'GJ-AHD-21-1111'),
  ('0002', 'CITY HOSPITAL PHARMACY', 'RING ROAD', '', 'SURAT', 'GUJARAT', '24', '24AACCC2468H1ZU', '0261224466', 'GJ-SRT-20-2222', 'GJ-SRT-21-2222'),
  ('0003', 'MUMBAI DRUG HOUSE', '14 PRINCESS STREET', '', 'MUMBAI', 'MAHARASHTRA', '27', '27AADFM1357P1ZW', '0222201234', 'MH-MZ1-20-3333', 'MH-MZ1-21-3333'),
  ('0004', 'CASH', '', '', 'AHMEDABAD', 'GUJARAT', '24', '               ', '', '', ''),
  ('0005', 'RAMESH PATEL', '22 ALKAPURI', '', 'VADODARA', 'GUJARAT', '24', '               ', '9825012345', '', ''),
  ('0006', 'NEW CARE CHEMIST', 'MANEKCHOWK', '', 'AHMEDABAD', 'GUJARAT', '24', '24ABCDE1234X1Z9', '0792145678', 'GJ-AHD-20-6666', 'GJ-AHD-21-6666'),
  ('0007', 'SHARMA CLINIC', 'KAROL BAGH', '', 'NEW DELHI', 'DELHI', '07', '               ', '0112573456', '', '');
INSERT INTO fams0601 (sup_cd, sup_nm, sup_add1, sup_add2, sup_add3, sup_city, state, state_cd, sup_gstin, sup_ph, dl_no, dl_no1) VALUES
  ('0001', 'GUJARAT PHARMA DISTRIBUTORS', '7 DRUG MARKET', 'RELIEF ROAD', '', 'AHMEDABAD', 'GUJARAT', '24', '24AAECG9876D1ZE', '0792200011', 'GJ-AHD-20-9001', 'GJ-AHD-21-9001'),
  ('0002', 'WESTERN MEDI AGENCIES', 'PLOT 9 MIDC', 'ANDHERI EAST', '', 'MUMBAI', 'MAHARASHTRA', '27', '27AAFCW5432Q1ZO', '0222830011', 'MH-MZ2-20-9002', 'MH-MZ2-21-9002'),
  ('0003', 'LOCAL SURGICALS', 'GHEEKANTA', '', '', 'AHMEDABAD', 'GUJARAT', '24', '               ', '9898011111', '', '');
INSERT INTO fams0701 (doc_cd, doc_nm, doc_city, doc_ph, doc_reg) VALUES
  ('0001', 'DR. A. MEHTA', 'AHMEDABAD', '9825098250', 'G-12345'),
  ('0002', 'DR. S. SHAH', 'SURAT', '9824098240', 'G-23456');
INSERT INTO fatr0101 (inv_no, inv_dt, inv_tp, cus_cd, doc_cd, tax_cd, net_amt1) VALUES
  ('A000001', '2021-04-10', 'R', '0001', '', '', 75.00),
  ('A000002', '2021-04-20', 'C', '0004', '', '', 140.00),
  ('A000003', '2021-05-03', 'R', '0001', '0001', '', 184.00),
  ('A000004', '2021-05-07', 'R', '0002', '0002', '', 400.00),
  ('A000005', '2021-05-12', 'R', '0003', '', 'C', 480.00),
  ('B000001', '2021-05-15', 'C', '0004', '0002', '', 105.00),
  ('B000002', '2021-05-20', 'C', '0005', '0001', '', 32.00),
  ('A000006', '2021-05-25', 'R', '0006', '', '', 140.00),
  ('B000003', '2021-05-28', 'C', '0007', '', 'C', 120.00),
  ('A000007', '2021-05-30', 'R', '0001', '', '', 35.00),
  ('A000008', '2021-06-05', 'R', '0002', '', '', 100.00),
  ('B000004', '2021-06-10', 'C', '0004', '', '', 96.00);
INSERT INTO fatr0102 (inv_no, item_cd, goods_tp, qty_p, qty_fre, pack, tot_amt, tot_dis, tot_sale, hc_per, tot_hc, gst_per, sale_rt, batch_no, exp_dt) VALUES
  ('A000001', 'I0001', 'S', 3, 0, 10, 75.00, 0, 66.96, 12, 8.04, 12, 25.00, 'FV2101', '2023-12-31'),
  ('A000002', 'I0002', 'S', 2, 0, 10, 140.00, 0, 125.00, 12, 15.00, 12, 70.00, 'AX2012', '2021-05-20'),
  ('A000003', 'I0001', 'S', 5, 0, 10, 125.00, 5.00, 107.14, 12, 12.86, 12, 25.00, 'FV2101', '2023-12-31'),
  ('A000003', 'I0003', 'S', 2, 0, 15, 64.00, 0, 54.24, 18, 9.76, 18, 32.00, 'VC2103', '2021-07-31'),
  ('A000004', 'I0002', 'S', 4, 1, 10, 280.00, 0, 250.00, 12, 30.00, 12, 70.00, 'AX2012', '2021-05-20'),
  ('A000004', 'I0006', 'S', 1, 0, 1, 120.00, 0, 93.75, 28, 26.25, 28, 120.00, 'HC2011', '2021-09-30'),
  ('A000005', 'I0001', 'S', 10, 0, 10, 250.00, 10.00, 214.29, 12, 25.71, 12, 25.00, 'FV2101', '2023-12-31'),
  ('A000005', 'I0005', 'S', 20, 0, 1, 240.00, 0, 214.29, 12, 25.71, 12, 12.00, 'SY2102', '2021-08-25'),
  ('B000001', 'I0004', 'S', 2, 0, 1, 90.00, 0, 85.71, 5, 4.29, 5, 45.00, 'CR2105', '2025-01-31'),
  ('B000001', 'I0007', 'S', 1, 0, 21, 15.00, 0, 15.00, 0, 0.00, 0, 15.00, 'OP2106', '2021-06-15'),
  ('B000002', 'I0003', 'S', 1, 0, 15, 32.00, 0, 27.12, 18, 4.88, 18, 32.00, 'VC2103', '2021-07-31'),
  ('A000006', 'I0002', 'S', 2, 0, 10, 140.00, 0, 125.00, 12, 15.00, 12, 70.00, 'AX2012', '2021-05-20'),
  ('B000003', 'I0006', 'S', 1, 0, 1, 120.00, 0, 93.75, 28, 26.25, 28, 120.00, 'HC2011', '2021-09-30'),
  ('A000007', 'I0005', 'S', 5, 0, 1, 60.00, 0, 53.57, 12, 6.43, 12, 12.00, 'SY2102', '2021-08-25'),
  ('A000007', 'I0001', 'R', 1, 0, 10, -25.00, -0, -22.32, 12, -2.68, 12, 25.00, 'FV2101', '2023-12-31'),
  ('A000008', 'I0001', 'S', 4, 0, 10, 100.00, 0, 89.29, 12, 10.71, 12, 25.00, 'FV2101', '2023-12-31'),
  ('B000004', 'I0003', 'S', 3, 0, 15, 96.00, 0, 81.36, 18, 14.64, 18, 32.00, 'VC2103', '2021-07-31');
INSERT INTO fatr0401 (trn_id, rec_no, recd_dt, bill_no, bill_dt, sup_cd, tax_cd, net_amt) VALUES
  ('07', 'P00001', '2021-04-05', 'GPD/101', '2021-04-05', '0001', '', 2787.00),
  ('07', 'P00002', '2021-05-02', 'GPD/188', '2021-04-29', '0001', '', 565.28),
  ('07', 'P00003', '2021-05-10', 'WMA/555', '2021-05-08', '0002', 'C', 913.60),
  ('07', 'P00004', '2021-05-18', 'LS/12', '2021-05-18', '0003', '', 157.50),
  ('07', 'P00005', '2021-05-22', 'GPD/230', '2021-05-22', '0001', '', 221.60),
  ('07', 'P00006', '2021-06-08', 'GPD/301', '2021-06-08', '0001', '', 168.00);
INSERT INTO fatr0402 (trn_id, rec_no, recd_dt, item_cd, goods_tp, qty_p, qty_fre, exp_dt, batch_no, purc_rt, psc_per, pack, tot_amt, tot_dis, tot_tax) VALUES
  ('07', 'P00001', '2021-04-05', 'I0001', 'P', 10, 2, '2023-12-31', 'FV2101', 15.00, 12, 10, 150.00, 0, 18.00),
  ('07', 'P00001', '2021-04-05', 'I0002', 'P', 20, 0, '2021-05-20', 'AX2012', 45.00, 12, 10, 900.00, 0, 108.00),
  ('07', 'P00001', '2021-04-05', 'I0003', 'P', 10, 0, '2021-07-31', 'VC2103', 20.00, 18, 15, 200.00, 0, 36.00),
  ('07', 'P00001', '2021-04-05', 'I0004', 'P', 10, 0, '2025-01-31', 'CR2105', 30.00, 5, 1, 300.00, 0, 15.00),
  ('07', 'P00001', '2021-04-05', 'I0005', 'P', 50, 0, '2021-08-25', 'SY2102', 8.00, 12, 1, 400.00, 0, 48.00),
  ('07', 'P00001', '2021-04-05', 'I0006', 'P', 5, 0, '2021-09-30', 'HC2011', 80.00, 28, 1, 400.00, 0, 112.00),
  ('07', 'P00001', '2021-04-05', 'I0007', 'P', 10, 0, '2021-06-15', 'OP2106', 10.00, 0, 21, 100.00, 0, 0.00),
  ('07', 'P00002', '2021-05-02', 'I0001', 'P', 20, 2, '2023-12-31', 'FV2101', 15.00, 12, 10, 300.00, 6.00, 35.28),
  ('07', 'P00002', '2021-05-02', 'I0003', 'P', 10, 0, '2021-07-31', 'VC2103', 20.00, 18, 15, 200.00, 0, 36.00),
  ('07', 'P00003', '2021-05-10', 'I0002', 'P', 10, 0, '2021-05-20', 'AX2012', 45.00, 12, 10, 450.00, 0, 54.00),
  ('07', 'P00003', '2021-05-10', 'I0006', 'P', 4, 0, '2021-09-30', 'HC2011', 80.00, 28, 1, 320.00, 0, 89.60),
  ('07', 'P00004', '2021-05-18', 'I0004', 'P', 5, 0, '2025-01-31', 'CR2105', 30.00, 5, 1, 150.00, 0, 7.50),
  ('07', 'P00005', '2021-05-22', 'I0003', 'R', 2, 0, '2021-07-31', 'VC2103', 20.00, 18, 15, 40.00, 0, 7.20),
  ('07', 'P00005', '2021-05-22', 'I0005', 'P', 30, 0, '2021-08-25', 'SY2102', 8.00, 12, 1, 240.00, 0, 28.80),
  ('07', 'P00006', '2021-06-08', 'I0001', 'P', 10, 0, '2023-12-31', 'FV2101', 15.00, 12, 10, 150.00, 0, 18.00),
  ('21', 'X00001', '2021-04-15', 'I0005', 'P', 2, 0, '2021-08-25', 'SY2102', 8.00, 0, 1, 0, 0, 0),
  ('25', 'X00002', '2021-05-14', 'I0002', 'R', 1, 0, '2021-05-20', 'AX2012', 45.00, 0, 10, 0, 0, 0),
  ('21', 'X00003', '2021-05-16', 'I0004', 'P', 3, 0, '2025-01-31', 'CR2105', 30.00, 0, 1, 0, 0, 0);
INSERT INTO fams0307 (item_cd, trn_tp, trn_dt, op_qty, exp_dt) VALUES
  ('I0001', 'OPEN', '2021-04-01', 5, '2023-12-31'),
  ('I0002', 'OPEN', '2021-04-01', 8, '2021-05-20'),
  ('I0006', 'OPEN', '2021-04-01', 2, '2021-09-30'),
  ('I0003', 'ADJU', '2021-04-25', -1, '2021-07-31'),
  ('I0005', 'ADJU', '2021-05-20', -2, '2021-08-25');
INSERT INTO fatr1501 (acc_no, acc_dt, acc_tp, note_tp, acc_cd, tax_cd, inv_no, inv_dt, reason, net_amt) VALUES
  ('C0001', '2021-05-19', 'CUST', 'Goods', '0002', '', 'A000004', '2021-05-07', '01-Sales Return', 70.00),
  ('C0002', '2021-04-28', 'CUST', 'Goods', '0001', '', 'A000001', '2021-04-10', '01-Sales Return', 32.00),
  ('C0003', '2021-05-26', 'CUST', 'Others', '0003', 'C', 'A000005', '2021-05-12', '04-Correction in Invoice', 22.40),
  ('D0001', '2021-05-21', 'SUPP', 'Goods', '0001', '', 'GPD/101', '2021-04-05', '01-Sales Return', 102.40),
  ('D0002', '2021-06-12', 'SUPP', 'Goods', '0002', 'C', 'WMA/555', '2021-05-08', '01-Sales Return', 50.40);
INSERT INTO fatr1502 (acc_no, item_cd, goods_tp, qty_p, qty_fre, pack, tot_amt, tot_dis, tot_tax, tax_per, exp_dt) VALUES
  ('C0001', 'I0002', 'R', 1, 0, 10, 62.50, 0, 7.50, 12, '2021-05-20'),
  ('C0002', 'I0003', 'R', 1, 0, 15, 27.12, 0, 4.88, 18, '2021-07-31'),
  ('C0003', 'I0001', '', 0, 0, 10, 20.00, 0, 2.40, 12, '2023-12-31'),
  ('D0001', 'I0006', 'R', 1, 0, 1, 80.00, 0, 22.40, 28, '2021-09-30'),
  ('D0002', 'I0002', 'R', 1, 0, 10, 45.00, 0, 5.40, 12, '2021-05-20');
INSERT INTO fams0302 (item_cd, batch_no, exp_dt, bl_qty, ref_dt) VALUES
  ('I0001', 'FV2101', '2023-12-31', 30, '2021-04-05'),
  ('I0002', 'AX2012', '2021-05-20', 3, '2021-04-05'),
  ('I0003', 'VC2103', '2021-07-31', 8, '2021-04-05'),
  ('I0004', 'CR2105', '2025-01-31', 12, '2021-05-18'),
  ('I0005', 'SY2102', '2021-08-25', 40, '2021-04-05'),
  ('I0006', 'HC2011', '2021-09-30', 5, '2021-04-05'),
  ('I0007', 'OP2106', '2021-06-15', 9, '2021-06-01');
INSERT INTO fams0113 (rep_name, rep_fil1, rep_fil2, rep_fil3) VALUES
  ('COMPANY WISE SALE', 'COMPANY', '', ''),
  ('CUSTOMER ITEM SALE', 'CUSTOMER', 'ITEMS', '');
SET search_path TO "201";
INSERT INTO fams2101 (state_cd, state_nm) VALUES
  ('24', 'GUJARAT'),
  ('27', 'MAHARASHTRA'),
  ('07', 'DELHI'),
  ('08', 'RAJASTHAN');
INSERT INTO fams0501 (com_cd, com_nm) VALUES
  ('C01', 'SUNRISE PHARMA LTD'),
  ('C02', 'NOVA HEALTHCARE');
INSERT INTO fams0301 (item_cd, item_nm, com_cd, hsn_cd, gstitem_cd, pack, unit, purc_rt, sale_rt, part_dis, gst_per) VALUES
  ('S0001', 'FEVERNIL 500 TAB', 'C01', '30049099', 'G', 10, '10 TAB', 14.00, 25.00, 'PARACETAMOL 500MG', 12),
  ('S0002', 'VITA-C CHEW TAB', 'C02', '21069099', 'G', 15, '15 TAB', 19.00, 32.00, 'ASCORBIC ACID', 18);
INSERT INTO fams0401 (cus_cd, cus_nm, cus_add1, cus_add2, cus_city, state, state_cd, cus_gstin, cus_ph, dl_no, dl_no1) VALUES
  ('0001', 'PUNE CITY CHEMISTS', 'FC ROAD', '', 'PUNE', 'MAHARASHTRA', '27', '27AAGFP2222R1ZW', '0202551234', 'MH-PZ1-20-1', 'MH-PZ1-21-1'),
  ('0002', 'SURAT MEDICALS', 'RING ROAD', '', 'SURAT', 'GUJARAT', '24', '24AAGFS3333S1ZR', '0261220000', 'GJ-SRT-20-7', 'GJ-SRT-21-7');
INSERT INTO fams0601 (sup_cd, sup_nm, sup_add1, sup_add2, sup_add3, sup_city, state, state_cd, sup_gstin, sup_ph, dl_no, dl_no1) VALUES
  ('0001', 'SUNRISE PHARMA LTD', 'PLOT 1 GIDC', '', '', 'VAPI', 'GUJARAT', '24', '24AAACS7777T1ZD', '0260240000', 'GJ-VLD-20-5', 'GJ-VLD-21-5');
INSERT INTO fatr0101 (inv_no, inv_dt, inv_tp, cus_cd, doc_cd, tax_cd, net_amt1) VALUES
  ('S000001', '2021-05-06', 'R', '0001', '', '', 1250.00),
  ('S000002', '2021-05-21', 'R', '0002', '', 'C', 1460.00);
INSERT INTO fatr0102 (inv_no, item_cd, goods_tp, qty_p, qty_fre, pack, tot_amt, tot_dis, tot_sale, hc_per, tot_hc, gst_per, sale_rt, batch_no, exp_dt) VALUES
  ('S000001', 'S0001', 'S', 50, 5, 10, 1250.00, 0, 1116.07, 12, 133.93, 12, 25.00, 'FV2101', '2023-12-31'),
  ('S000002', 'S0002', 'S', 30, 0, 15, 960.00, 0, 813.56, 18, 146.44, 18, 32.00, 'VC2103', '2022-03-31'),
  ('S000002', 'S0001', 'S', 20, 0, 10, 500.00, 0, 446.43, 12, 53.57, 12, 25.00, 'FV2101', '2023-12-31');
INSERT INTO fatr0401 (trn_id, rec_no, recd_dt, bill_no, bill_dt, sup_cd, tax_cd, net_amt) VALUES
  ('07', 'P00001', '2021-04-02', 'SPL/9001', '2021-04-01', '0001', 'C', 5378.00);
INSERT INTO fatr0402 (trn_id, rec_no, recd_dt, item_cd, goods_tp, qty_p, qty_fre, exp_dt, batch_no, purc_rt, psc_per, pack, tot_amt, tot_dis, tot_tax) VALUES
  ('07', 'P00001', '2021-04-02', 'S0001', 'P', 200, 20, '2023-12-31', 'FV2101', 14.00, 12, 10, 2800.00, 0, 336.00),
  ('07', 'P00001', '2021-04-02', 'S0002', 'P', 100, 0, '2022-03-31', 'VC2103', 19.00, 18, 15, 1900.00, 0, 342.00);
INSERT INTO fams0307 (item_cd, trn_tp, trn_dt, op_qty, exp_dt) VALUES
  ('S0001', 'OPEN', '2021-04-01', 10, '2023-12-31');
INSERT INTO fams0302 (item_cd, batch_no, exp_dt, bl_qty, ref_dt) VALUES
  ('S0001', 'FV2101', '2023-12-31', 150, '2021-04-02'),
  ('S0002', 'VC2103', '2022-03-31', 80, '2021-04-02');
