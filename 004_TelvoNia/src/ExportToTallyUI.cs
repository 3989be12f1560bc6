using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TelvoNia
{
    public partial class ExportToTallyUI : Form
    {
        /// <summary>
        /// Points ConnectionInfo at the main folder (the parent of the working directory) and the
        /// firm's folder beneath it, and loads the firm into Firm. Errors are not caught here, so
        /// Main's catch sees a data-provider error; a firm code with no row makes Rows[0] throw.
        /// </summary>
        public ExportToTallyUI(string softwareType, string firmCode)
        {
            InitializeComponent();
            ConnectionInfo.MainFolderPath = Directory.GetParent(Directory.GetCurrentDirectory()).FullName;
            ConnectionInfo.FirmDataFolderPath = ConnectionInfo.MainFolderPath + "\\" + firmCode;
            DataRow firmRow = GetDataTable(ConnectionInfo.MainFolderPath, "SELECT * FROM firms WHERE firm_code = ?", firmCode).Rows[0];
            Firm.FirmCode = firmCode;
            Firm.FirmName = Convert.ToString(firmRow["firm_name"]).Trim();
            Firm.FirmYear = Convert.ToString(firmRow["firm_year"]).Trim();
            Firm.FirmGSTIN = Convert.ToString(firmRow["firm_gstin"]).Trim();
            Firm.FirmStateCode = Convert.ToString(firmRow["firm_state_code"]).Trim();
            Firm.FirmAddress1 = Convert.ToString(firmRow["firm_add1"]).Trim();
            Firm.FirmAddress2 = Convert.ToString(firmRow["firm_add2"]).Trim();
            Firm.FirmAddress3 = Convert.ToString(firmRow["firm_add3"]).Trim();
            Firm.SaleSeries = Convert.ToString(firmRow["sale_series"]);
            Firm.PurchaseSeries = Convert.ToString(firmRow["purchase_series"]);

            Text = (softwareType == "S" ? "Stockist" : "Retail") + " - Export to Tally";
            label_firmName.Text = Firm.FirmName;
            label_firmAddress.Text = Firm.FirmAddress1 + Environment.NewLine + Firm.FirmAddress2 + Environment.NewLine + Firm.FirmAddress3;
            label_firmGSTIN.Text = "GSTIN: " + Firm.FirmGSTIN;
            dateTimePicker_from.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        }

        private void button_export_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "XML files (*.xml)|*.xml";
                saveFileDialog.FileName = "Tally_" + Firm.FirmCode + "_" + dateTimePicker_from.Value.ToString("yyyyMMdd") + "_" + dateTimePicker_to.Value.ToString("yyyyMMdd") + ".xml";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    int count = ExportVouchers(dateTimePicker_from.Value.Date, dateTimePicker_to.Value.Date, saveFileDialog.FileName);
                    MessageBox.Show(count + " vouchers exported to " + saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes a Tally import envelope with one Sales voucher per sale invoice and one Purchase
        /// voucher per purchase bill dated within the period, and returns the number of vouchers.
        /// </summary>
        internal int ExportVouchers(DateTime fromDate, DateTime toDate, string fileName)
        {
            // Each invoice's taxable value and GST are the sums of its lines.
            DataTable sales = GetDataTable(ConnectionInfo.FirmDataFolderPath, @"SELECT fatr0101.inv_no AS voucher_no, fatr0101.inv_dt AS voucher_date, fams0401.cus_nm AS party, fatr0101.tax_cd AS tax_cd, SUM(fatr0102.tot_sale) AS taxable_amt, SUM(fatr0102.tot_hc) AS gst_amt FROM fatr0101, fatr0102, fams0401 WHERE fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?) GROUP BY voucher_no, voucher_date, party, tax_cd ORDER BY voucher_date, voucher_no", fromDate, toDate);
            // Purchase lines hold the amount before tax and the GST; returned goods count negative.
            DataTable purchases = GetDataTable(ConnectionInfo.FirmDataFolderPath, @"SELECT fatr0401.rec_no, fatr0401.bill_no AS voucher_no, fatr0401.bill_dt AS voucher_date, fams0601.sup_nm AS party, fatr0401.tax_cd AS tax_cd, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis)) AS taxable_amt, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * fatr0402.tot_tax) AS gst_amt FROM fatr0401, fatr0402, fams0601 WHERE fams0601.sup_cd = fatr0401.sup_cd AND fatr0401.trn_id + fatr0401.rec_no = fatr0402.trn_id + fatr0402.rec_no AND (fatr0401.trn_id = '07') AND (fatr0401.bill_dt BETWEEN ? AND ?) GROUP BY fatr0401.rec_no, voucher_no, voucher_date, party, tax_cd ORDER BY voucher_date, voucher_no", fromDate, toDate);

            using (XmlWriter xw = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                xw.WriteStartElement("ENVELOPE");
                xw.WriteStartElement("HEADER");
                xw.WriteElementString("TALLYREQUEST", "Import Data");
                xw.WriteEndElement();
                xw.WriteStartElement("BODY");
                xw.WriteStartElement("IMPORTDATA");
                xw.WriteStartElement("REQUESTDESC");
                xw.WriteElementString("REPORTNAME", "Vouchers");
                xw.WriteEndElement();
                xw.WriteStartElement("REQUESTDATA");
                foreach (DataRow row in sales.Rows)
                    WriteVoucher(xw, "Sales", "Sales Account", -1, row);
                foreach (DataRow row in purchases.Rows)
                    WriteVoucher(xw, "Purchase", "Purchase Account", 1, row);
                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.WriteEndElement();
            }
            return sales.Rows.Count + purchases.Rows.Count;
        }

        /// <summary>
        /// Tally takes a debit as a negative amount. partySign is -1 when the party is debited (a
        /// sale) and 1 when it is credited (a purchase); the account and GST entries take the other
        /// side, so the entries add up to zero. Tax code 'C' puts the whole GST in IGST; any other
        /// code splits it into CGST and SGST halves.
        /// </summary>
        private static void WriteVoucher(XmlWriter xw, string voucherType, string accountLedger, int partySign, DataRow row)
        {
            decimal taxable = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
            decimal gst = Math.Round(Convert.ToDecimal(row["gst_amt"]), 2);
            string party = Convert.ToString(row["party"]).Trim();
            xw.WriteStartElement("TALLYMESSAGE");
            xw.WriteStartElement("VOUCHER");
            xw.WriteAttributeString("VCHTYPE", voucherType);
            xw.WriteAttributeString("ACTION", "Create");
            xw.WriteElementString("DATE", Convert.ToDateTime(row["voucher_date"]).ToString("yyyyMMdd"));
            xw.WriteElementString("VOUCHERTYPENAME", voucherType);
            xw.WriteElementString("VOUCHERNUMBER", Convert.ToString(row["voucher_no"]).Trim());
            xw.WriteElementString("PARTYLEDGERNAME", party);
            WriteLedgerEntry(xw, party, partySign * (taxable + gst));
            WriteLedgerEntry(xw, accountLedger, -partySign * taxable);
            if (Convert.ToString(row["tax_cd"]).Trim() == "C")
                WriteLedgerEntry(xw, "IGST", -partySign * gst);
            else
            {
                decimal cgst = Math.Round(gst / 2, 2);
                WriteLedgerEntry(xw, "CGST", -partySign * cgst);
                WriteLedgerEntry(xw, "SGST", -partySign * (gst - cgst));
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        private static void WriteLedgerEntry(XmlWriter xw, string ledgerName, decimal amount)
        {
            xw.WriteStartElement("ALLLEDGERENTRIES.LIST");
            xw.WriteElementString("LEDGERNAME", ledgerName);
            xw.WriteElementString("ISDEEMEDPOSITIVE", amount < 0 ? "Yes" : "No");
            xw.WriteElementString("AMOUNT", amount.ToString("0.00", CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        internal static DataTable GetDataTable(string folderPath, string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (OleDbConnection conn = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + folderPath + ";"))
            {
                OleDbCommand dcmd = new OleDbCommand(sql, conn);
                // OLE DB binds the ? marks by position, in the order the values are added.
                foreach (object value in values)
                    dcmd.Parameters.AddWithValue("?", value);
                using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                {
                    da.Fill(table);
                }
            }
            return table;
        }
    }
}
