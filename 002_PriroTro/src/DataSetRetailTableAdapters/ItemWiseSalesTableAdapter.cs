using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.ComponentModel;
using PriroTro.DataSetRetailTableAdapters;
using PriroTro;
using System.CodeDom.Compiler;

namespace PriroTro.DataSetRetailTableAdapters {
    [DesignerCategoryAttribute("code")]
    [ToolboxItem(true)]
    [DataObjectAttribute(true)]
    [DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class ItemWiseSalesTableAdapter : global::System.ComponentModel.Component {
        
        private OleDbDataAdapter _adapter;
        
        private OleDbConnection _connection;
        
        private OleDbTransaction _transaction;
        
        private OleDbCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ItemWiseSalesTableAdapter() {
            this.ClearBeforeFill = true;
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.OleDb.OleDbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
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
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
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
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.OleDb.OleDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.OleDb.OleDbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ItemWiseSales";
            tableMapping.ColumnMappings.Add("tax_code", "tax_code");
            tableMapping.ColumnMappings.Add("invoice_no", "invoice_no");
            tableMapping.ColumnMappings.Add("invoice_date", "invoice_date");
            tableMapping.ColumnMappings.Add("invoice_value", "invoice_value");
            tableMapping.ColumnMappings.Add("customer_code", "customer_code");
            tableMapping.ColumnMappings.Add("customer_name", "customer_name");
            tableMapping.ColumnMappings.Add("customer_city", "customer_city");
            tableMapping.ColumnMappings.Add("customer_gstin", "customer_gstin");
            tableMapping.ColumnMappings.Add("item_code", "item_code");
            tableMapping.ColumnMappings.Add("item_name", "item_name");
            tableMapping.ColumnMappings.Add("company_code", "company_code");
            tableMapping.ColumnMappings.Add("company_name", "company_name");
            tableMapping.ColumnMappings.Add("gross_amt", "gross_amt");
            tableMapping.ColumnMappings.Add("tot_discount", "tot_discount");
            tableMapping.ColumnMappings.Add("taxable_amt", "taxable_amt");
            tableMapping.ColumnMappings.Add("gst_rate", "gst_rate");
            tableMapping.ColumnMappings.Add("tax1_percent", "tax1_percent");
            tableMapping.ColumnMappings.Add("tax1_amt", "tax1_amt");
            tableMapping.ColumnMappings.Add("tax2_percent", "tax2_percent");
            tableMapping.ColumnMappings.Add("tax2_amt", "tax2_amt");
            tableMapping.ColumnMappings.Add("net_amt", "net_amt");
            tableMapping.ColumnMappings.Add("hsn", "hsn");
            tableMapping.ColumnMappings.Add("total_qty", "total_qty");
            tableMapping.ColumnMappings.Add("invoice_type", "invoice_type");
            tableMapping.ColumnMappings.Add("customer_state_code", "customer_state_code");
            tableMapping.ColumnMappings.Add("item_gst_type", "item_gst_type");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.OleDb.OleDbConnection();
            this._connection.ConnectionString = global::PriroTro.Properties.Settings.Default.ConnectionStringData;
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[5];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT fatr0101.tax_cd AS tax_code, fatr0101.inv_tp AS invoice_type, fatr0101.inv_no AS invoice_no, fatr0101.inv_dt AS invoice_date, fatr0101.net_amt1 AS invoice_value, fatr0101.cus_cd AS customer_code, fams0401.cus_nm AS customer_name, 
                  fams0401.cus_city AS customer_city, fams0401.cus_gstin AS customer_gstin, fams0401.state_cd AS customer_state_code, fatr0102.item_cd AS item_code, fams0301.hsn_cd AS hsn, fams0301.item_nm AS item_name, 
                  fams0301.com_cd AS company_code, fams0501.com_nm AS company_name, fatr0102.tot_amt AS gross_amt, fatr0102.tot_dis AS tot_discount, fatr0102.tot_sale AS taxable_amt, fatr0102.hc_per AS gst_rate, 
                  fatr0102.hc_per / 2 AS tax1_percent, fatr0102.tot_hc / 2 AS tax1_amt, fatr0102.hc_per / 2 AS tax2_percent, fatr0102.tot_hc / 2 AS tax2_amt, fatr0102.tot_sale + fatr0102.tot_hc AS net_amt, 0.00 AS total_qty, 
                  fams0301.gstitem_cd AS item_gst_type
FROM     fatr0102, fams0301, fams0501, fatr0101, fams0401
WHERE  fatr0102.item_cd = fams0301.item_cd AND fams0301.com_cd = fams0501.com_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd
ORDER BY invoice_date, invoice_no";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = @"SELECT fatr0101.tax_cd  AS tax_code, fatr0101.inv_tp AS invoice_type, fams0401.cus_gstin AS customer_gstin, fams0401.state_cd AS customer_state_code, SUM(fatr0102.tot_sale) AS taxable_amt, fatr0102.hc_per AS gst_rate, 
                  fatr0102.hc_per / 2 AS tax1_percent, SUM(ROUND(fatr0102.tot_hc / 2, 4)) AS tax1_amt, fatr0102.hc_per / 2 AS tax2_percent, SUM(ROUND(fatr0102.tot_hc / 2, 4)) AS tax2_amt, SUM(fatr0102.tot_sale + fatr0102.tot_hc) AS net_amt, 
                  fams0301.gstitem_cd AS item_gst_type
FROM     fatr0102, fams0301, fatr0101, fams0401
WHERE  fatr0102.item_cd = fams0301.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ?)
GROUP BY tax_code, invoice_type, customer_gstin, customer_state_code, gst_rate, tax1_percent, tax2_percent, item_gst_type";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "inv_dt", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt1", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "inv_dt", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param3", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param4", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param5", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param6", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param7", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = @"SELECT fatr0101.tax_cd  AS tax_code, fatr0101.inv_tp AS invoice_type, fatr0101.inv_no AS invoice_no, fatr0101.inv_dt AS invoice_date, fatr0101.net_amt1 AS invoice_value, fatr0101.cus_cd AS customer_code, fams0401.cus_nm AS customer_name, 
                  fams0401.cus_city AS customer_city, fams0401.cus_gstin AS customer_gstin, fams0401.state_cd AS customer_state_code, fatr0102.item_cd AS item_code, '' AS hsn, fams0301.item_nm AS item_name, fams0301.com_cd AS company_code, fams0501.com_nm AS company_name, 
                  ROUND(fatr0102.tot_amt, 4) AS gross_amt, fatr0102.tot_dis AS tot_discount, fatr0102.tot_sale AS taxable_amt, fatr0102.hc_per AS gst_rate, (fatr0102.hc_per / 2) AS tax1_percent, ROUND(fatr0102.tot_hc / 2, 4) 
                  AS tax1_amt, (fatr0102.hc_per / 2) AS tax2_percent, ROUND(fatr0102.tot_hc / 2, 4) AS tax2_amt, fatr0102.tot_sale + fatr0102.tot_hc AS net_amt
FROM     fatr0102, fams0301, fams0501, fatr0101, fams0401
WHERE  fatr0102.item_cd = fams0301.item_cd AND fams0301.com_cd = fams0501.com_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?) AND 
                  (fams0301.com_cd = ?)  AND (LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ?)
ORDER BY invoice_date, invoice_no";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt1", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("com_cd", global::System.Data.OleDb.OleDbType.Char, 8, global::System.Data.ParameterDirection.Input, 0, 0, "company_code", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param4", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param5", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param6", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param7", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param8", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[3].Connection = this.Connection;
            this._commandCollection[3].CommandText = @"SELECT fatr0101.tax_cd  AS tax_code, fatr0101.inv_tp AS invoice_type, fatr0101.inv_no AS invoice_no, fatr0101.inv_dt AS invoice_date, fatr0101.net_amt1 AS invoice_value, fatr0101.cus_cd AS customer_code, fams0401.cus_nm AS customer_name, 
                  fams0401.cus_city AS customer_city, fams0401.cus_gstin AS customer_gstin, fams0401.state_cd AS customer_state_code, fatr0102.item_cd AS item_code, fams0301.hsn_cd AS hsn, fams0301.item_nm AS item_name, fams0301.com_cd AS company_code, '' AS company_name, 
                  (fatr0102.tot_amt) AS gross_amt, fatr0102.tot_dis AS tot_discount, fatr0102.tot_sale AS taxable_amt, fatr0102.hc_per AS gst_rate, (fatr0102.hc_per / 2) AS tax1_percent, ROUND(fatr0102.tot_hc / 2, 4) 
                  AS tax1_amt, (fatr0102.hc_per / 2) AS tax2_percent, ROUND(fatr0102.tot_hc / 2, 4) AS tax2_amt, fatr0102.tot_sale + fatr0102.tot_hc AS net_amt, ROUND(( IIF(fatr0102.goods_tp='R', IIF(fatr0102.pack<>0, (((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)) * -1), ((fatr0102.qty_p+fatr0102.qty_fre) * -1)), IIF(fatr0102.pack<>0, ((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)), (fatr0102.qty_p+fatr0102.qty_fre)))), 4) AS total_qty, fams0301.gstitem_cd AS item_gst_type
FROM     fatr0102, fams0301, fatr0101, fams0401
WHERE  fatr0102.item_cd = fams0301.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?)  AND (LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ?)
ORDER BY invoice_date, invoice_no";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt1", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param3", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param4", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param5", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param6", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param7", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[4].Connection = this.Connection;
            this._commandCollection[4].CommandText = @"SELECT fatr0101.tax_cd  AS tax_code, fatr0101.inv_tp AS invoice_type, fatr0101.inv_no AS invoice_no, fatr0101.inv_dt AS invoice_date, fatr0101.net_amt1 AS invoice_value, fatr0101.cus_cd AS customer_code, fams0401.cus_nm AS customer_name, 
                  fams0401.cus_city AS customer_city, fams0401.cus_gstin AS customer_gstin, fams0401.state_cd AS customer_state_code, fatr0102.item_cd AS item_code, '' AS hsn, fams0301.item_nm AS item_name, fams0301.com_cd AS company_code, fams0501.com_nm AS company_name, 
                  ROUND(fatr0102.tot_amt, 4) AS gross_amt, fatr0102.tot_dis AS tot_discount, fatr0102.tot_sale AS taxable_amt, fatr0102.hc_per AS gst_rate, (fatr0102.hc_per / 2) AS tax1_percent, ROUND(fatr0102.tot_hc / 2, 4) 
                  AS tax1_amt, (fatr0102.hc_per / 2) AS tax2_percent, ROUND(fatr0102.tot_hc / 2, 4) AS tax2_amt, fatr0102.tot_sale + fatr0102.tot_hc AS net_amt
FROM     fatr0102, fams0301, fams0501, fatr0101, fams0401
WHERE  fatr0102.item_cd = fams0301.item_cd AND fams0301.com_cd = fams0501.com_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?)   AND (LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ? OR
                  LEFT(fatr0101.inv_no, 1) = ?)
ORDER BY invoice_date, invoice_no";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("inv_dt1", global::System.Data.OleDb.OleDbType.DBDate, 0, global::System.Data.ParameterDirection.Input, 0, 0, "invoice_date", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param3", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param4", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param5", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param6", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Param7", global::System.Data.OleDb.OleDbType.VarChar, 1024, global::System.Data.ParameterDirection.Input, 0, 0, "", global::System.Data.DataRowVersion.Current, false, null));
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, true)]
        public virtual int Fill(DataSetRetail.ItemWiseSalesDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
        public virtual DataSetRetail.ItemWiseSalesDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            DataSetRetail.ItemWiseSalesDataTable dataTable = new DataSetRetail.ItemWiseSalesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, false)]
        public virtual int Fill_GSTSummary(DataSetRetail.ItemWiseSalesDataTable dataTable, System.DateTime inv_dt, System.DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public virtual DataSetRetail.ItemWiseSalesDataTable GetData_GSTSummary(System.DateTime inv_dt, System.DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            DataSetRetail.ItemWiseSalesDataTable dataTable = new DataSetRetail.ItemWiseSalesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, false)]
        public virtual int FillByCompany(DataSetRetail.ItemWiseSalesDataTable dataTable, System.DateTime inv_dt, System.DateTime inv_dt1, string com_cd, string Param4, string Param5, string Param6, string Param7, string Param8) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((com_cd == null)) {
                throw new global::System.ArgumentNullException("com_cd");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(com_cd));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            if ((Param8 == null)) {
                throw new global::System.ArgumentNullException("Param8");
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = ((string)(Param8));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public virtual DataSetRetail.ItemWiseSalesDataTable GetDataByCompany(System.DateTime inv_dt, System.DateTime inv_dt1, string com_cd, string Param4, string Param5, string Param6, string Param7, string Param8) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((com_cd == null)) {
                throw new global::System.ArgumentNullException("com_cd");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(com_cd));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            if ((Param8 == null)) {
                throw new global::System.ArgumentNullException("Param8");
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = ((string)(Param8));
            }
            DataSetRetail.ItemWiseSalesDataTable dataTable = new DataSetRetail.ItemWiseSalesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, false)]
        public virtual int FillByPeriod(DataSetRetail.ItemWiseSalesDataTable dataTable, System.Nullable<System.DateTime> inv_dt, System.Nullable<System.DateTime> inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((inv_dt.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((inv_dt1.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public virtual DataSetRetail.ItemWiseSalesDataTable GetDataByPeriod(System.Nullable<System.DateTime> inv_dt, System.Nullable<System.DateTime> inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((inv_dt.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((inv_dt1.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            DataSetRetail.ItemWiseSalesDataTable dataTable = new DataSetRetail.ItemWiseSalesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, false)]
        public virtual int FillWithCompanyName(DataSetRetail.ItemWiseSalesDataTable dataTable, System.DateTime inv_dt, System.DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public virtual DataSetRetail.ItemWiseSalesDataTable GetDataWithCompanyName(System.DateTime inv_dt, System.DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            this.Adapter.SelectCommand.Parameters[0].Value = ((System.DateTime)(inv_dt));
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.DateTime)(inv_dt1));
            if ((Param3 == null)) {
                throw new global::System.ArgumentNullException("Param3");
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = ((string)(Param3));
            }
            if ((Param4 == null)) {
                throw new global::System.ArgumentNullException("Param4");
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = ((string)(Param4));
            }
            if ((Param5 == null)) {
                throw new global::System.ArgumentNullException("Param5");
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = ((string)(Param5));
            }
            if ((Param6 == null)) {
                throw new global::System.ArgumentNullException("Param6");
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = ((string)(Param6));
            }
            if ((Param7 == null)) {
                throw new global::System.ArgumentNullException("Param7");
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = ((string)(Param7));
            }
            DataSetRetail.ItemWiseSalesDataTable dataTable = new DataSetRetail.ItemWiseSalesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
