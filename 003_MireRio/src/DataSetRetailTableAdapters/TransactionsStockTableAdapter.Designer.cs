#pragma warning disable 1591

namespace MireRio.DataSetRetailTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class TransactionsStockTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.OleDb.OleDbDataAdapter _adapter;
        
        private global::System.Data.OleDb.OleDbConnection _connection;
        
        private global::System.Data.OleDb.OleDbTransaction _transaction;
        
        private global::System.Data.OleDb.OleDbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public TransactionsStockTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.OleDb.OleDbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.OleDb.OleDbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.OleDb.OleDbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.OleDb.OleDbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.OleDb.OleDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.OleDb.OleDbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "TransactionsStock";
            tableMapping.ColumnMappings.Add("record_type", "record_type");
            tableMapping.ColumnMappings.Add("prod_code", "prod_code");
            tableMapping.ColumnMappings.Add("bar_code", "bar_code");
            tableMapping.ColumnMappings.Add("company_name", "company_name");
            tableMapping.ColumnMappings.Add("product_name", "product_name");
            tableMapping.ColumnMappings.Add("opening_stock", "opening_stock");
            tableMapping.ColumnMappings.Add("goods_received", "goods_received");
            tableMapping.ColumnMappings.Add("goods_received_free", "goods_received_free");
            tableMapping.ColumnMappings.Add("sales_return", "sales_return");
            tableMapping.ColumnMappings.Add("sales_return_free", "sales_return_free");
            tableMapping.ColumnMappings.Add("purchase_return", "purchase_return");
            tableMapping.ColumnMappings.Add("purchase_return_free", "purchase_return_free");
            tableMapping.ColumnMappings.Add("sales_qty", "sales_qty");
            tableMapping.ColumnMappings.Add("sales_free_qty", "sales_free_qty");
            tableMapping.ColumnMappings.Add("adjustments", "adjustments");
            tableMapping.ColumnMappings.Add("closing_stock", "closing_stock");
            tableMapping.ColumnMappings.Add("conversion", "conversion");
            tableMapping.ColumnMappings.Add("uom", "uom");
            tableMapping.ColumnMappings.Add("pur_rate", "pur_rate");
            tableMapping.ColumnMappings.Add("mrp", "mrp");
            tableMapping.ColumnMappings.Add("expired", "expired");
            tableMapping.ColumnMappings.Add("exp_upto_90", "exp_upto_90");
            tableMapping.ColumnMappings.Add("remark", "remark");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.OleDb.OleDbConnection();
            this._connection.ConnectionString = global::MireRio.Properties.Settings.Default.ConnectionStringData;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[1];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, SUM(OPENING_STOCK) AS OPENING_STOCK, SUM(GOODS_RECEIVED) AS GOODS_RECEIVED, SUM(GOODS_RECEIVED_FREE) 
                  AS GOODS_RECEIVED_FREE, SUM(SALES_RETURN) AS SALES_RETURN, SUM(SALES_RETURN_FREE) AS SALES_RETURN_FREE, SUM(PURCHASE_RETURN) AS PURCHASE_RETURN, SUM(PURCHASE_RETURN_FREE) 
                  AS PURCHASE_RETURN_FREE, SUM(SALES_QTY) AS SALES_QTY, SUM(SALES_FREE_QTY) AS SALES_FREE_QTY, SUM(ADJUSTMENTS) AS ADJUSTMENTS, SUM(CLOSING_STOCK) AS CLOSING_STOCK, CONVERSION, UOM, 
                  PUR_RATE, MRP, SUM(EXPIRED) AS EXPIRED, SUM(EXP_UPTO_90) AS EXP_UPTO_90, REMARK
FROM     (SELECT 'T' AS RECORD_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501.com_nm AS COMPANY_NAME, fams0301.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 
                                    0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, 
                                    '' AS REMARK
                  FROM      fams0301, fams0501
                  WHERE   fams0301.com_cd = fams0501.com_cd
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_9.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_9.com_nm AS COMPANY_NAME, fams0301_9.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 
                                    fatr0402.qty_p AS GOODS_RECEIVED, fatr0402.qty_fre AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 
                                    0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_9.pack AS CONVERSION, fams0301_9.unit AS UOM, fams0301_9.purc_rt AS PUR_RATE, fams0301_9.sale_rt AS MRP, 
                                    0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_9, fams0301 fams0301_9, fatr0402, fatr0401
                  WHERE  fams0501_9.com_cd = fams0301_9.com_cd AND fams0301_9.item_cd = fatr0402.item_cd AND fatr0402.trn_id + fatr0402.rec_no = fatr0401.trn_id + fatr0401.rec_no AND (fatr0401.trn_id = '07') AND (fatr0402.goods_tp = 'P') AND 
                                    (DTOS(fatr0401.recd_dt) >= '20210501') AND (DTOS(fatr0401.recd_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_8.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_8.com_nm AS COMPANY_NAME, fams0301_8.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, fatr0102.qty_p AS SALES_RETURN, fatr0102.qty_fre AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 
                                    0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_8.pack AS CONVERSION, fams0301_8.unit AS UOM, fams0301_8.purc_rt AS PUR_RATE, fams0301_8.sale_rt AS MRP, 0.00 AS EXPIRED, 
                                    0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_8, fams0301 fams0301_8, fatr0102, fatr0101
                  WHERE  fams0501_8.com_cd = fams0301_8.com_cd AND fams0301_8.item_cd = fatr0102.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND (fatr0102.goods_tp = 'R') AND (DTOS(fatr0101.inv_dt) >= '20210501') AND (DTOS(fatr0101.inv_dt) 
                                    <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_7.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_7.com_nm AS COMPANY_NAME, fams0301_7.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, fatr1502.qty_p AS SALES_RETURN, fatr1502.qty_fre AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 
                                    0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_7.pack AS CONVERSION, fams0301_7.unit AS UOM, fams0301_7.purc_rt AS PUR_RATE, fams0301_7.sale_rt AS MRP, 0.00 AS EXPIRED, 
                                    0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_7, fams0301 fams0301_7, fatr1502, fatr1501
                  WHERE  fams0501_7.com_cd = fams0301_7.com_cd AND fams0301_7.item_cd = fatr1502.item_cd AND fatr1502.acc_no = fatr1501.acc_no AND (fatr1501.note_tp = 'GOODS') AND (LEFT(fatr1501.acc_no, 1) = 'C') AND (fatr1501.acc_tp = 'CUST') 
                                    AND (DTOS(fatr1501.acc_dt) >= '20210501') AND (DTOS(fatr1501.acc_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_6.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_6.com_nm AS COMPANY_NAME, fams0301_6.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, fatr0402_3.qty_p AS PURCHASE_RETURN, fatr0402_3.qty_fre AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 
                                    0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_6.pack AS CONVERSION, fams0301_6.unit AS UOM, fams0301_6.purc_rt AS PUR_RATE, fams0301_6.sale_rt AS MRP, 0.00 AS EXPIRED, 
                                    0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_6, fams0301 fams0301_6, fatr0402 fatr0402_3, fatr0401 fatr0401_1
                  WHERE  fams0501_6.com_cd = fams0301_6.com_cd AND fams0301_6.item_cd = fatr0402_3.item_cd AND fatr0402_3.trn_id + fatr0402_3.rec_no = fatr0401_1.trn_id + fatr0401_1.rec_no AND (fatr0401_1.trn_id = '07') AND 
                                    (fatr0402_3.goods_tp = 'R') AND (DTOS(fatr0401_1.recd_dt) >= '20210501') AND (DTOS(fatr0401_1.recd_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_5.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_5.com_nm AS COMPANY_NAME, fams0301_5.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, fatr1502_1.qty_p AS PURCHASE_RETURN, fatr1502_1.qty_fre AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 
                                    0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_5.pack AS CONVERSION, fams0301_5.unit AS UOM, fams0301_5.purc_rt AS PUR_RATE, fams0301_5.sale_rt AS MRP, 0.00 AS EXPIRED, 
                                    0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_5, fams0301 fams0301_5, fatr1502 fatr1502_1, fatr1501 fatr1501_1
                  WHERE  fams0501_5.com_cd = fams0301_5.com_cd AND fams0301_5.item_cd = fatr1502_1.item_cd AND fatr1502_1.acc_no = fatr1501_1.acc_no AND (fatr1501_1.note_tp = 'GOODS') AND (LEFT(fatr1501_1.acc_no, 1) = 'D') AND 
                                    (fatr1501_1.acc_tp = 'SUPP') AND (DTOS(fatr1501_1.acc_dt) >= '20210501') AND (DTOS(fatr1501_1.acc_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_4.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_4.com_nm AS COMPANY_NAME, fams0301_4.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, fatr0102_1.qty_p AS SALES_QTY, 
                                    fatr0102_1.qty_fre AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_4.pack AS CONVERSION, fams0301_4.unit AS UOM, fams0301_4.purc_rt AS PUR_RATE, fams0301_4.sale_rt AS MRP, 
                                    0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_4, fams0301 fams0301_4, fatr0102 fatr0102_1, fatr0101 fatr0101_1
                  WHERE  fams0501_4.com_cd = fams0301_4.com_cd AND fams0301_4.item_cd = fatr0102_1.item_cd AND fatr0102_1.inv_no = fatr0101_1.inv_no AND (fatr0102_1.goods_tp = 'S') AND (DTOS(fatr0101_1.inv_dt) >= '20210501') AND 
                                    (DTOS(fatr0101_1.inv_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_3.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_3.com_nm AS COMPANY_NAME, fams0301_3.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 
                                    fams0307.op_qty AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_3.pack AS CONVERSION, fams0301_3.unit AS UOM, fams0301_3.purc_rt AS PUR_RATE, fams0301_3.sale_rt AS MRP, 0.00 AS EXPIRED, 
                                    0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0301 fams0301_3, fams0501 fams0501_3, fams0307
                  WHERE  fams0301_3.com_cd = fams0501_3.com_cd AND fams0301_3.item_cd = fams0307.item_cd AND (fams0307.trn_tp = 'ADJU') AND (DTOS(fams0307.trn_dt) >= '20210501') AND (DTOS(fams0307.trn_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_2.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_2.com_nm AS COMPANY_NAME, fams0301_2.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 
                                    fatr0402_2.qty_p + fatr0402_2.qty_fre AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_2.pack AS CONVERSION, fams0301_2.unit AS UOM, fams0301_2.purc_rt AS PUR_RATE, fams0301_2.sale_rt AS MRP, 
                                    0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_2, fams0301 fams0301_2, fatr0402 fatr0402_2
                  WHERE  fams0501_2.com_cd = fams0301_2.com_cd AND fams0301_2.item_cd = fatr0402_2.item_cd AND (fatr0402_2.goods_tp = 'P') AND (fatr0402_2.trn_id = '21' OR
                                    fatr0402_2.trn_id = '25') AND (DTOS(fatr0402_2.recd_dt) >= '20210501') AND (DTOS(fatr0402_2.recd_dt) <= '20210630')
                  UNION ALL
                  SELECT 'T' AS RECORD_TYPE, fams0301_1.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_1.com_nm AS COMPANY_NAME, fams0301_1.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 
                                    0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 
                                    (fatr0402_1.qty_p + fatr0402_1.qty_fre) * - 1.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_1.pack AS CONVERSION, fams0301_1.unit AS UOM, fams0301_1.purc_rt AS PUR_RATE, fams0301_1.sale_rt AS MRP, 
                                    0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK
                  FROM     fams0501 fams0501_1, fams0301 fams0301_1, fatr0402 fatr0402_1
                  WHERE  fams0501_1.com_cd = fams0301_1.com_cd AND fams0301_1.item_cd = fatr0402_1.item_cd AND (fatr0402_1.goods_tp = 'R') AND (fatr0402_1.trn_id = '21' OR
                                    fatr0402_1.trn_id = '25') AND (DTOS(fatr0402_1.recd_dt) >= '20210501') AND (DTOS(fatr0402_1.recd_dt) <= '20210630')) derivedtbl_1
GROUP BY RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, CONVERSION, UOM, PUR_RATE, MRP, REMARK";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSetRetail.TransactionsStockDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DataSetRetail.TransactionsStockDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSetRetail.TransactionsStockDataTable dataTable = new DataSetRetail.TransactionsStockDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
