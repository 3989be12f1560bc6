/*
 * Builds a report form from up to six parameter types: one drop-down per distinct type, holding
 * "All" and then choices from fixed lists, the firm's series letters or master queries. When Show
 * is clicked, the report tag picks a pipeline that reads sale or purchase lines for the chosen
 * period and series, renames them into one column layout, keeps the lines that match the other
 * chosen filters and sums amounts per key in GroupRows. Sale and purchase lines are built on the
 * NewLines layout, so the values added to each row must follow the order in which their columns
 * were added. Filter choices are read from the drop-downs when the report runs, not stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using PriroTro.DataSetRetailTableAdapters;

namespace PriroTro
{
    /// <summary>
    /// Asks for a period and a value of each filter the parameters name, then shows the report's
    /// rows in the viewer. An empty filter value means all.
    /// </summary>
    public partial class UserInputUI : Form
    {
        /// <summary>
        /// The report tag as given, underscores kept; GetReportData switches on this exact text.
        /// </summary>
        protected readonly string _reportName;
        /// <summary>
        /// Null when the form is built with the two-argument constructor.
        /// </summary>
        protected readonly DataRow _customReportRow;
        /// <summary>
        /// One drop-down per distinct parameter type. Whether a type is a key here decides whether
        /// FilterValue returns a choice or "", and which filters ApplyFilters looks at.
        /// </summary>
        internal readonly Dictionary<ReportParameterType, ComboBox> Filters = new Dictionary<ReportParameterType, ComboBox>();

        /// <summary>
        /// Delegates with no custom report row.
        /// </summary>
        public UserInputUI(string tag, ReportParameters parameters) : this(tag, parameters, null)
        {
        }

        public UserInputUI(string tag, ReportParameters parameters, DataRow customReportRow)
        {
            InitializeComponent();
            _reportName = tag;
            _customReportRow = customReportRow;
            label_reportName.Text = tag.Replace("_", " ");
            // The default period is the whole previous calendar month: from the first of last
            // month to the day before the first of this month. In January, AddMonths(-1) moves
            // into December of the year before.
            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePicker_fromDate.Value = firstOfMonth.AddMonths(-1);
            dateTimePicker_toDate.Value = firstOfMonth.AddDays(-1);
            // A ReportParameters holds six slots, so at most six drop-downs appear.
            foreach (ReportParameterType type in new[] { parameters.Parameter0, parameters.Parameter1, parameters.Parameter2, parameters.Parameter3, parameters.Parameter4, parameters.Parameter5 })
            {
                // NONE marks an unused slot. A type repeated in two slots is shown once, since
                // Filters.Add would throw on a duplicate key.
                if (type == ReportParameterType.NONE || Filters.ContainsKey(type))
                    continue;
                ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "name", ValueMember = "code" };
                // The label is added before its drop-down, so the layout panel places each label
                // next to its own box.
                tableLayoutPanel_filters.Controls.Add(new Label { Text = type.ToString().Replace("_", " "), AutoSize = true, Anchor = AnchorStyles.Left });
                tableLayoutPanel_filters.Controls.Add(comboBox);
                // The first row of the source is "All" with code "", so a new filter starts with
                // no restriction.
                comboBox.DataSource = GetFilterValues(type);
                Filters.Add(type, comboBox);
            }
        }

        internal Period Period
        {
            // Date drops the time of day the pickers may carry, so the queries get whole days.
            get { return new Period(dateTimePicker_fromDate.Value.Date, dateTimePicker_toDate.Value.Date); }
        }

        private void button_show_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer opens modally and receives the table GetReportData returns, which is
                // null for a tag that none of its cases handles.
                new ReportViewerUI(_reportName, GetReportData()).ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure while reading or grouping is shown in full, stack trace included,
                // and the form stays open.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The chosen value of a filter, "" for all or when the report has no such filter.
        /// </summary>
        internal string FilterValue(ReportParameterType type)
        {
            // Convert.ToString turns a null selection into "", which callers read as "All".
            return Filters.ContainsKey(type) ? Convert.ToString(Filters[type].SelectedValue) : "";
        }

        /// <summary>
        /// One computation per report tag.
        /// </summary>
        internal virtual DataTable GetReportData()
        {
            // One space-separated list, reused by every tax report as sum columns and split again
            // by GroupRows.
            string taxColumns = "taxable_amt igst_amt cgst_amt sgst_amt gst_amt";
            switch (_reportName)
            {
                case "Sale_TaxWise_InvoiceWise_All":
                    // Each case picks the line source, the key columns to group by and the amounts
                    // to sum. Sale reports sum net_sale_amt and purchase reports sum net_amt.
                    return GroupRows(ApplyFilters(GetSaleLines()), "bill_no bill_date customer_code customer_name customer_gstin gst_rate", taxColumns + " net_sale_amt");
                case "Sale_TaxWise_DayWise_All":
                    return GroupRows(ApplyFilters(GetSaleLines()), "bill_date gst_rate", taxColumns + " net_sale_amt");
                case "Sale_TaxWise_CustomerWise_All":
                    return GroupRows(ApplyFilters(GetSaleLines()), "customer_code customer_name customer_gstin gst_rate", taxColumns + " net_sale_amt");
                case "Purchase_TaxWise_InvoiceWise_All":
                    return GroupRows(ApplyFilters(GetPurchaseLines()), "receive_no receive_date bill_no bill_date supplier_code supplier_name supplier_gstin gst_rate", taxColumns + " net_amt");
                case "Purchase_TaxWise_DayWise_All":
                    return GroupRows(ApplyFilters(GetPurchaseLines()), "receive_date gst_rate", taxColumns + " net_amt");
                case "Purchase_TaxWise_SupplierWise_All":
                    return GroupRows(ApplyFilters(GetPurchaseLines()), "supplier_code supplier_name supplier_gstin gst_rate", taxColumns + " net_amt");
                case "Company_SaleStatement_All":
                    return GroupRows(ApplyFilters(GetCompanySaleLines()), "company_code company_name", "gross_amt discount_amt " + taxColumns + " net_sale_amt");
                case "Company_SaleStatement_ItemWise_All":
                    return GroupRows(ApplyFilters(GetCompanySaleLines()), "company_code company_name item_code item_name", "gross_amt discount_amt " + taxColumns + " net_sale_amt");
                case "CUSTOM":
                    return GetCustomReportData();
                case "GST_Summary":
                    // The summary reads its own adapter query with the same period and five
                    // series, then groups the lines only by rate.
                    return GroupRows(ApplyFilters(SaleLines(new ItemWiseSalesTableAdapter().GetData_GSTSummary(Period.FromDate, Period.ToDate, SaleSeries[0], SaleSeries[1], SaleSeries[2], SaleSeries[3], SaleSeries[4]))), "gst_rate", taxColumns + " net_sale_amt");
            }
            return null;
        }

        /// <summary>
        /// The five first letters of invoice numbers the sale queries take: the chosen series in
        /// every slot, or Firm's series with " " for blank or missing characters.
        /// </summary>
        internal string[] SaleSeries
        {
            // Five slots to match the five series arguments of the sale queries.
            get { return Series(FilterValue(ReportParameterType.SALE_SERIES), Firm.SaleSeries, 5); }
        }

        internal string[] PurchaseSeries
        {
            // Two slots to match the two LEFT(rec_no, 1) comparisons in the purchase query.
            get { return Series(FilterValue(ReportParameterType.PURCHASE_SERIES), Firm.PurchaseSeries, 2); }
        }

        /// <summary>
        /// Always returns count entries, so each positional parameter of a query gets a value. For
        /// example, with no choice, firmSeries "AB C" and count 5 this gives A, B, " ", C, " ".
        /// With the choice "B" it gives B in all five slots.
        /// </summary>
        internal static string[] Series(string chosen, string firmSeries, int count)
        {
            string[] series = new string[count];
            for (int i = 0; i < count; i++)
                series[i] = chosen != "" ? chosen : i < firmSeries.Length && !char.IsWhiteSpace(firmSeries[i]) ? firmSeries[i].ToString() : " ";
            return series;
        }

        internal DataTable GetSaleLines()
        {
            return GetSaleLines(Period, SaleSeries);
        }

        internal static DataTable GetSaleLines(Period period, string[] series)
        {
            // A new adapter for each call; its rows go straight through SaleLines.
            return SaleLines(new ItemWiseSalesTableAdapter().GetDataByPeriod(period.FromDate, period.ToDate, series[0], series[1], series[2], series[3], series[4]));
        }

        /// <summary>
        /// Lines with company names; one chosen company is read with FillByCompany.
        /// </summary>
        internal DataTable GetCompanySaleLines()
        {
            // The series and the company are read once here; Period is built again from the
            // pickers at each use.
            string[] series = SaleSeries;
            string company = FilterValue(ReportParameterType.COMPANY);
            ItemWiseSalesTableAdapter adapter = new ItemWiseSalesTableAdapter();
            // With "All" the lines of every company are read. With one company chosen, the company
            // goes to the query as well, and ApplyFilters later keeps the same company_code again.
            return SaleLines(company == "" ? adapter.GetDataWithCompanyName(Period.FromDate, Period.ToDate, series[0], series[1], series[2], series[3], series[4])
                : adapter.GetDataByCompany(Period.FromDate, Period.ToDate, company, series[0], series[1], series[2], series[3], series[4]));
        }

        /// <summary>
        /// Sale lines under the report column names. Tax code 'C' is inter-state: both halves of
        /// the tax are IGST; otherwise they are CGST and SGST.
        /// </summary>
        internal static DataTable SaleLines(DataSetRetail.ItemWiseSalesDataTable sales)
        {
            // Eleven text columns, eleven amount columns, then bill_date. The Rows.Add below fills
            // them in exactly this order and ends with invoice_date as bill_date.
            DataTable lines = NewLines("tax_code bill_type bill_no customer_code customer_name customer_gstin company_code company_name item_code item_name hsn_code",
                "bill_amt gross_amt discount_amt taxable_amt gst_rate igst_amt cgst_amt sgst_amt gst_amt net_sale_amt qty_total");
            foreach (DataRow row in sales.Rows)
            {
                // Trim makes a code padded with spaces still count as 'C'.
                bool central = Convert.ToString(row["tax_code"]).Trim() == "C";
                // Amount turns nulls into 0, so the tax sums below cannot fail on a missing
                // amount.
                decimal tax1 = Amount(row["tax1_amt"]), tax2 = Amount(row["tax2_amt"]);
                // For example, code 'C' with tax1 9 and tax2 9 gives igst 18, cgst 0, sgst 0 and
                // gst 18. Any other code gives igst 0, cgst 9 and sgst 9.
                lines.Rows.Add(row["tax_code"], row["invoice_type"], row["invoice_no"], row["customer_code"], row["customer_name"], row["customer_gstin"], row["company_code"], row["company_name"], row["item_code"], row["item_name"], row["hsn"],
                    row["invoice_value"], row["gross_amt"], row["tot_discount"], Amount(row["taxable_amt"]), Amount(row["gst_rate"]), central ? tax1 + tax2 : 0, central ? 0 : tax1, central ? 0 : tax2, tax1 + tax2, Amount(row["net_amt"]), row["total_qty"], row["invoice_date"]);
            }
            return lines;
        }

        /// <summary>
        /// Purchase lines (transaction '07') received in the period under the purchase report
        /// column names; a returned line (goods type 'R') counts negative.
        /// </summary>
        internal DataTable GetPurchaseLines()
        {
            // The four '?' marks are bound in order: from date, to date, then the two purchase
            // series letters compared with the first letter of rec_no.
            DataTable purchases = Query(@"SELECT fatr0401.tax_cd AS tax_code, fatr0401.rec_no AS receive_no, fatr0401.recd_dt AS receive_date, fatr0401.bill_no AS bill_no, fatr0401.bill_dt AS bill_date, fatr0401.sup_cd AS supplier_code, fams0601.sup_nm AS supplier_name, fams0601.sup_gstin AS supplier_gstin, fatr0402.item_cd AS item_code, fams0301.item_nm AS item_name, fams0301.com_cd AS company_code, fams0301.hsn_cd AS hsn_code, fatr0402.goods_tp AS goods_type, fatr0402.tot_amt AS gross_amt, fatr0402.tot_dis AS discount_amt, fatr0402.psc_per AS gst_rate, fatr0402.tot_tax AS gst_amt
FROM fatr0401, fatr0402, fams0601, fams0301
WHERE fatr0401.trn_id = fatr0402.trn_id AND fatr0401.rec_no = fatr0402.rec_no AND fatr0401.sup_cd = fams0601.sup_cd AND fatr0402.item_cd = fams0301.item_cd AND fatr0401.trn_id = '07' AND (fatr0401.recd_dt BETWEEN ? AND ?) AND (LEFT(fatr0401.rec_no, 1) = ? OR LEFT(fatr0401.rec_no, 1) = ?)
ORDER BY receive_date, receive_no", Period.FromDate, Period.ToDate, PurchaseSeries[0], PurchaseSeries[1]);
            // Ten text columns, nine amounts and bill_date from NewLines, then receive_date
            // appended last. This matches the last two values of the Rows.Add below.
            DataTable lines = NewLines("tax_code receive_no bill_no supplier_code supplier_name supplier_gstin company_code item_code item_name hsn_code",
                "gross_amt discount_amt taxable_amt gst_rate igst_amt cgst_amt sgst_amt gst_amt net_amt");
            DataSetRetail.AddColumns(lines, typeof(DateTime), "receive_date");
            foreach (DataRow row in purchases.Rows)
            {
                bool central = Convert.ToString(row["tax_code"]).Trim() == "C";
                // Only 'R' after trimming negates a line; every other goods type counts positive.
                decimal sign = Convert.ToString(row["goods_type"]).Trim() == "R" ? -1 : 1;
                // The rate is not signed, only the amounts. For example, a returned line with
                // gross 100, discount 10 and tax 18 gives gross -100, discount -10 and tax -18.
                decimal gross = sign * Amount(row["gross_amt"]), discount = sign * Amount(row["discount_amt"]), tax = sign * Amount(row["gst_amt"]);
                lines.Rows.Add(row["tax_code"], row["receive_no"], row["bill_no"], row["supplier_code"], row["supplier_name"], row["supplier_gstin"], row["company_code"], row["item_code"], row["item_name"], row["hsn_code"],
                    gross, discount, gross - discount, Amount(row["gst_rate"]), central ? tax : 0, central ? 0 : tax / 2, central ? 0 : tax / 2, tax, gross - discount + tax, row["bill_date"], row["receive_date"]);
            }
            return lines;
        }

        /// <summary>
        /// bill_date is always the last column here, so callers put the date after all the amounts.
        /// </summary>
        private static DataTable NewLines(string textColumns, string amountColumns)
        {
            DataTable lines = new DataTable();
            DataSetRetail.AddColumns(lines, typeof(string), textColumns);
            DataSetRetail.AddColumns(lines, typeof(decimal), amountColumns);
            DataSetRetail.AddColumns(lines, typeof(DateTime), "bill_date");
            return lines;
        }

        internal static decimal Amount(object value)
        {
            // A null amount counts as zero; any other value that cannot be converted still throws.
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        /// <summary>
        /// Keeps the lines that match every chosen filter. The series filters are applied by the
        /// queries themselves.
        /// </summary>
        internal DataTable ApplyFilters(DataTable lines)
        {
            // Sale lines carry customer_gstin and purchase lines supplier_gstin, so the registered
            // filter tests whichever party column the lines have.
            string party = lines.Columns.Contains("customer_gstin") ? "customer_gstin" : "supplier_gstin";
            List<string> conditions = new List<string>();
            foreach (ReportParameterType type in Filters.Keys)
            {
                // Single quotes are doubled so a value ends its quoted literal only where the
                // expression closes it.
                string value = FilterValue(type).Replace("'", "''");
                // "" is the "All" choice and adds no condition.
                if (value == "")
                    continue;
                switch (type)
                {
                    case ReportParameterType.REG_UNREG:
                        // "R" keeps lines with a non-empty GSTIN; any other value keeps lines
                        // whose GSTIN is null or empty.
                        conditions.Add("ISNULL(" + party + ",'') " + (value == "R" ? "<>" : "=") + " ''");
                        break;
                    case ReportParameterType.STATE_CENTRAL:
                        // "C" keeps tax code 'C'; "S" keeps everything else, null included.
                        conditions.Add("ISNULL(tax_code,'') " + (value == "C" ? "=" : "<>") + " 'C'");
                        break;
                    case ReportParameterType.GST_RATE:
                        // The rate is written without quotes and compared as a number.
                        conditions.Add("gst_rate = " + value);
                        break;
                    case ReportParameterType.SALE_SERIES:
                    case ReportParameterType.PURCHASE_SERIES:
                        break;
                    default:
                        // A filter on a field the lines lack (purchases have no cash or credit
                        // type, sales no doctor) is left out.
                        if (lines.Columns.Contains(FilterColumns[type]))
                            conditions.Add(FilterColumns[type] + " = '" + value + "'");
                        break;
                }
            }
            // With no conditions the joined filter is "", which keeps every row. ToTable copies
            // the matching rows into a new table for grouping.
            return new DataView(lines, string.Join(" AND ", conditions), "", DataViewRowState.CurrentRows).ToTable();
        }

        private static readonly Dictionary<ReportParameterType, string> FilterColumns = new Dictionary<ReportParameterType, string>
        {
            { ReportParameterType.CASH_CREDIT, "bill_type" },
            { ReportParameterType.CUSTOMER, "customer_code" },
            { ReportParameterType.SUPPLIER, "supplier_code" },
            { ReportParameterType.COMPANY, "company_code" },
            { ReportParameterType.ITEMS, "item_code" },
            { ReportParameterType.HSN, "hsn_code" },
            { ReportParameterType.DOCTOR, "doctor_code" },
        };

        /// <summary>
        /// One row per distinct key (space-separated column names), in the order the keys first
        /// occur, with the amount columns summed.
        /// </summary>
        internal static DataTable GroupRows(DataTable lines, string keys, string sums)
        {
            // Both lists must name existing line columns, and no sum column may also be a key, or
            // adding the decimal columns would clash.
            string[] keyColumns = keys.Split(' ');
            string[] sumColumns = sums.Split(' ');
            // Copies the key columns with their types, then Clear keeps only the schema, so the
            // result starts empty.
            DataTable result = new DataView(lines).ToTable(false, keyColumns);
            result.Clear();
            DataSetRetail.AddColumns(result, typeof(decimal), sums);
            Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
            foreach (DataRow line in lines.Rows)
            {
                string key = "";
                foreach (string column in keyColumns)
                    key += Convert.ToString(line[column], CultureInfo.InvariantCulture).Trim() + "|";
                DataRow group;
                if (!groups.TryGetValue(key, out group))
                {
                    group = result.NewRow();
                    // The first line of a group supplies its untrimmed key values.
                    foreach (string column in keyColumns)
                        group[column] = line[column];
                    foreach (string column in sumColumns)
                        group[column] = 0m;
                    result.Rows.Add(group);
                    groups.Add(key, group);
                }
                foreach (string column in sumColumns)
                    group[column] = (decimal)group[column] + Amount(line[column]);
            }
            return result;
        }

        /// <summary>
        /// The choices of one filter, "All" (code "") first; masters come from the firm's tables.
        /// </summary>
        private static DataTable GetFilterValues(ReportParameterType type)
        {
            DataTable values = new DataTable();
            DataSetRetail.AddColumns(values, typeof(string), "code name");
            // Code "" for All is what FilterValue returns and ApplyFilters skips.
            values.Rows.Add("", "All");
            switch (type)
            {
                case ReportParameterType.REG_UNREG:
                    values.Rows.Add("R", "Registered");
                    values.Rows.Add("U", "Unregistered");
                    break;
                case ReportParameterType.STATE_CENTRAL:
                    values.Rows.Add("S", "State");
                    values.Rows.Add("C", "Central");
                    break;
                case ReportParameterType.CASH_CREDIT:
                    // Invoice type 'C' is a cash bill, 'R' a credit bill.
                    values.Rows.Add("C", "Cash");
                    values.Rows.Add("R", "Credit");
                    break;
                case ReportParameterType.SALE_SERIES:
                case ReportParameterType.PURCHASE_SERIES:
                    // One choice per non-blank letter of the firm's series, letter as both code
                    // and name.
                    foreach (char c in type == ReportParameterType.SALE_SERIES ? Firm.SaleSeries : Firm.PurchaseSeries)
                        if (!char.IsWhiteSpace(c))
                            values.Rows.Add(c.ToString(), c.ToString());
                    break;
                default:
                    foreach (DataRow row in Query(MasterQueries[type]).Rows)
                        values.Rows.Add(Convert.ToString(row["code"], CultureInfo.InvariantCulture).Trim(), Convert.ToString(row["name"], CultureInfo.InvariantCulture).Trim());
                    break;
            }
            return values;
        }

        /// <summary>
        /// Every query returns columns named code and name, which the default case of
        /// GetFilterValues reads.
        /// </summary>
        private static readonly Dictionary<ReportParameterType, string> MasterQueries = new Dictionary<ReportParameterType, string>
        {
            { ReportParameterType.CUSTOMER, "SELECT cus_cd AS code, cus_nm AS name FROM fams0401 ORDER BY name" },
            { ReportParameterType.SUPPLIER, "SELECT sup_cd AS code, sup_nm AS name FROM fams0601 ORDER BY name" },
            { ReportParameterType.COMPANY, "SELECT com_cd AS code, com_nm AS name FROM fams0501 ORDER BY name" },
            { ReportParameterType.ITEMS, "SELECT item_cd AS code, item_nm AS name FROM fams0301 ORDER BY name" },
            { ReportParameterType.HSN, "SELECT DISTINCT hsn_cd AS code, hsn_cd AS name FROM fams0301 ORDER BY code" },
            { ReportParameterType.DOCTOR, "SELECT doc_cd AS code, doc_nm AS name FROM fams0701 ORDER BY name" },
            { ReportParameterType.GST_RATE, "SELECT DISTINCT gst_per AS code, gst_per AS name FROM fams0301 ORDER BY code" },
        };

        /// <summary>
        /// Runs SQL on the firm's tables, binding the values to its '?' marks in order.
        /// </summary>
        internal static DataTable Query(string sql, params object[] values)
        {
            // Each call fills a new table, so callers may keep or change the result freely.
            DataTable table = new DataTable();
            new VfpTableAdapter().FillBy(table, sql, values);
            return table;
        }
    }
}
