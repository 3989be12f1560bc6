-- The VFP tables: main folders PKDRUG5 (retail) and PHARMA5 (stockist) hold the firm list and state names;
-- each firm folder (schema named after the folder, e.g. "001") holds the firm's tables. C(n) = char(n),
-- N = numeric, D = date; VFP has no NULL in char and numeric fields, so they default to blank and 0.
CREATE SCHEMA "PKDRUG5";
CREATE SCHEMA "PHARMA5";
DO $$
DECLARE s text;
BEGIN
  FOREACH s IN ARRAY ARRAY['PKDRUG5', 'PHARMA5'] LOOP
    EXECUTE format('CREATE TABLE %I.firms (firm_code char(3) NOT NULL DEFAULT '''', firm_name char(40) NOT NULL DEFAULT '''',
      firm_add1 char(30) NOT NULL DEFAULT '''', firm_add2 char(30) NOT NULL DEFAULT '''', firm_add3 char(30) NOT NULL DEFAULT '''',
      firm_gstin char(15) NOT NULL DEFAULT '''', firm_state_code char(2) NOT NULL DEFAULT '''', firm_year char(9) NOT NULL DEFAULT '''',
      sale_series char(5) NOT NULL DEFAULT '''', purchase_series char(2) NOT NULL DEFAULT '''')', s);
    EXECUTE format('CREATE TABLE %I.states (state_code char(2) NOT NULL DEFAULT '''', state_name char(30) NOT NULL DEFAULT '''')', s);
  END LOOP;
  FOREACH s IN ARRAY ARRAY['001', '002', '201'] LOOP
    EXECUTE format('CREATE SCHEMA %I', s);
    EXECUTE format('SET search_path TO %I', s);
    CREATE TABLE fams0113 (rep_name char(60) NOT NULL DEFAULT '', rep_fil1 char(20) NOT NULL DEFAULT '', rep_fil2 char(20) NOT NULL DEFAULT '', rep_fil3 char(20) NOT NULL DEFAULT '');
    CREATE TABLE fams0301 (item_cd char(10) NOT NULL DEFAULT '', item_nm char(40) NOT NULL DEFAULT '', com_cd char(8) NOT NULL DEFAULT '',
      hsn_cd char(8) NOT NULL DEFAULT '', gstitem_cd char(2) NOT NULL DEFAULT '', pack numeric(6) NOT NULL DEFAULT 0, unit char(10) NOT NULL DEFAULT '',
      purc_rt numeric(10,2) NOT NULL DEFAULT 0, sale_rt numeric(10,2) NOT NULL DEFAULT 0, part_dis char(40) NOT NULL DEFAULT '', gst_per numeric(5,2) NOT NULL DEFAULT 0);
    CREATE TABLE fams0302 (item_cd char(10) NOT NULL DEFAULT '', batch_no char(15) NOT NULL DEFAULT '', exp_dt date, bl_qty numeric(10,2) NOT NULL DEFAULT 0, ref_dt date);
    CREATE TABLE fams0307 (item_cd char(10) NOT NULL DEFAULT '', trn_tp char(4) NOT NULL DEFAULT '', trn_dt date, op_qty numeric(10,2) NOT NULL DEFAULT 0, exp_dt date);
    CREATE TABLE fams0401 (cus_cd char(6) NOT NULL DEFAULT '', cus_nm char(40) NOT NULL DEFAULT '', cus_add1 char(30) NOT NULL DEFAULT '', cus_add2 char(30) NOT NULL DEFAULT '',
      cus_city char(20) NOT NULL DEFAULT '', state char(30) NOT NULL DEFAULT '', state_cd char(2) NOT NULL DEFAULT '', cus_gstin char(15) NOT NULL DEFAULT '',
      cus_ph char(15) NOT NULL DEFAULT '', dl_no char(20) NOT NULL DEFAULT '', dl_no1 char(20) NOT NULL DEFAULT '');
    CREATE TABLE fams0501 (com_cd char(8) NOT NULL DEFAULT '', com_nm char(40) NOT NULL DEFAULT '');
    CREATE TABLE fams0601 (sup_cd char(6) NOT NULL DEFAULT '', sup_nm char(40) NOT NULL DEFAULT '', sup_add1 char(30) NOT NULL DEFAULT '', sup_add2 char(30) NOT NULL DEFAULT '',
      sup_add3 char(30) NOT NULL DEFAULT '', sup_city char(20) NOT NULL DEFAULT '', state char(30) NOT NULL DEFAULT '', state_cd char(2) NOT NULL DEFAULT '',
      sup_gstin char(15) NOT NULL DEFAULT '', sup_ph char(15) NOT NULL DEFAULT '', dl_no char(20) NOT NULL DEFAULT '', dl_no1 char(20) NOT NULL DEFAULT '');
    CREATE TABLE fams0701 (doc_cd char(6) NOT NULL DEFAULT '', doc_nm char(40) NOT NULL DEFAULT '', doc_city char(20) NOT NULL DEFAULT '', doc_ph char(15) NOT NULL DEFAULT '', doc_reg char(20) NOT NULL DEFAULT '');
    CREATE TABLE fams2101 (state_cd char(2) NOT NULL DEFAULT '', state_nm char(30) NOT NULL DEFAULT '');
    CREATE TABLE fatr0101 (inv_no char(8) NOT NULL DEFAULT '', inv_dt date, inv_tp char(1) NOT NULL DEFAULT '', cus_cd char(6) NOT NULL DEFAULT '',
      doc_cd char(6) NOT NULL DEFAULT '', tax_cd char(1) NOT NULL DEFAULT '', net_amt1 numeric(12,2) NOT NULL DEFAULT 0);
    CREATE TABLE fatr0102 (inv_no char(8) NOT NULL DEFAULT '', item_cd char(10) NOT NULL DEFAULT '', goods_tp char(1) NOT NULL DEFAULT '',
      qty_p numeric(10,2) NOT NULL DEFAULT 0, qty_fre numeric(10,2) NOT NULL DEFAULT 0, pack numeric(6) NOT NULL DEFAULT 0,
      tot_amt numeric(12,2) NOT NULL DEFAULT 0, tot_dis numeric(12,2) NOT NULL DEFAULT 0, tot_sale numeric(12,2) NOT NULL DEFAULT 0,
      hc_per numeric(5,2) NOT NULL DEFAULT 0, tot_hc numeric(12,2) NOT NULL DEFAULT 0, gst_per numeric(5,2) NOT NULL DEFAULT 0,
      sale_rt numeric(10,2) NOT NULL DEFAULT 0, batch_no char(15) NOT NULL DEFAULT '', exp_dt date);
    CREATE TABLE fatr0401 (trn_id char(2) NOT NULL DEFAULT '', rec_no char(6) NOT NULL DEFAULT '', recd_dt date, bill_no char(15) NOT NULL DEFAULT '',
      bill_dt date, sup_cd char(6) NOT NULL DEFAULT '', tax_cd char(1) NOT NULL DEFAULT '', net_amt numeric(12,2) NOT NULL DEFAULT 0);
    CREATE TABLE fatr0402 (trn_id char(2) NOT NULL DEFAULT '', rec_no char(6) NOT NULL DEFAULT '', recd_dt date, item_cd char(10) NOT NULL DEFAULT '',
      goods_tp char(1) NOT NULL DEFAULT '', qty_p numeric(10,2) NOT NULL DEFAULT 0, qty_fre numeric(10,2) NOT NULL DEFAULT 0, exp_dt date,
      batch_no char(15) NOT NULL DEFAULT '', purc_rt numeric(10,2) NOT NULL DEFAULT 0, psc_per numeric(5,2) NOT NULL DEFAULT 0, pack numeric(6) NOT NULL DEFAULT 0,
      tot_amt numeric(12,2) NOT NULL DEFAULT 0, tot_dis numeric(12,2) NOT NULL DEFAULT 0, tot_tax numeric(12,2) NOT NULL DEFAULT 0);
    CREATE TABLE fatr1501 (acc_no char(8) NOT NULL DEFAULT '', acc_dt date, acc_tp char(4) NOT NULL DEFAULT '', note_tp char(10) NOT NULL DEFAULT '',
      acc_cd char(6) NOT NULL DEFAULT '', tax_cd char(1) NOT NULL DEFAULT '', inv_no char(15) NOT NULL DEFAULT '', inv_dt date,
      reason char(30) NOT NULL DEFAULT '', net_amt numeric(12,2) NOT NULL DEFAULT 0);
    CREATE TABLE fatr1502 (acc_no char(8) NOT NULL DEFAULT '', item_cd char(10) NOT NULL DEFAULT '', goods_tp char(1) NOT NULL DEFAULT '',
      qty_p numeric(10,2) NOT NULL DEFAULT 0, qty_fre numeric(10,2) NOT NULL DEFAULT 0, pack numeric(6) NOT NULL DEFAULT 0,
      tot_amt numeric(12,2) NOT NULL DEFAULT 0, tot_dis numeric(12,2) NOT NULL DEFAULT 0, tot_tax numeric(12,2) NOT NULL DEFAULT 0, tax_per numeric(5,2) NOT NULL DEFAULT 0, exp_dt date);
  END LOOP;
END $$;
