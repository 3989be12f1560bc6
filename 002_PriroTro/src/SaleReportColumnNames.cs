/*
 * Two static classes hold report column keys as string fields, one set for sale rows and one for
 * purchase rows. Every field's value matches the field's own name, so code can name a column
 * through a compiler-checked member rather than a bare literal. Many keys, such as tax_code,
 * bill_no and gst_amt, appear in both classes with the same text, so sale and purchase tables can
 * share those column names. The fields are neither const nor readonly, so an assignment at runtime
 * changes the key that every later reader in the process sees.
 */
namespace PriroTro
{
    #region ALTAVEX Report Columns
   
    /// <summary>
    /// Column Names for Sale Report
    /// </summary>
    static class SaleReportColumnNames
    {
        /// <summary>
        /// Readers get the string value, not the field name, so renaming a column's text means
        /// editing the value here; renaming only the field leaves the key unchanged.
        /// </summary>
        public static string tax_code = "tax_code";
        public static string bill_type = "bill_type";
        public static string bill_no = "bill_no";
        public static string bill_date = "bill_date";
        public static string sale_rate = "sale_rate";
        public static string qty = "qty";
        public static string qty_free = "qty_free";
        public static string qty_total = "qty_total";
        public static string gross_amt = "gross_amt";
        public static string discount_amt = "discount_amt";
        public static string taxable_amt = "taxable_amt";
        public static string gst_rate = "gst_rate";
        public static string igst_amt = "igst_amt";
        public static string sgst_amt = "sgst_amt";
        public static string cgst_amt = "cgst_amt";
        public static string gst_amt = "gst_amt";
        /// <summary>
        /// The sale total key is net_sale_amt while the purchase class uses net_amt, so code
        /// handling both reports cannot read the net total through one shared key.
        /// </summary>
        public static string net_sale_amt = "net_sale_amt";
        public static string item_code = "item_code";
        public static string hsn_code = "hsn_code";
        public static string item_name = "item_name";
        public static string item_unit = "item_unit";
        public static string item_pack = "item_pack";
        public static string batch_no = "batch_no";
        public static string company_code = "company_code";
        public static string company_name = "company_name";
        public static string customer_code = "customer_code";
        public static string customer_name = "customer_name";
        public static string customer_gstin = "customer_gstin";
        public static string customer_pan = "customer_pan";
        public static string customer_address1 = "customer_address1";
        public static string customer_address2 = "customer_address2";
        public static string customer_city = "customer_city";
        public static string customer_state_code = "customer_state_code";
        public static string customer_state = "customer_state";
        public static string customer_phone = "customer_phone";
        /// <summary>
        /// bill_month and bill_amt exist in both classes with identical text.
        /// </summary>
        public static string bill_month = "bill_month";
        public static string bill_amt = "bill_amt";

        /// <summary>
        /// discount_rate, mrp, purchase_cost, discount_total and expiry also exist in the purchase
        /// class with equal values; the special discount, profit margin, doctor and salesman keys
        /// exist only here.
        /// </summary>
        public static string discount_rate = "discount_rate";
        public static string mrp = "mrp";
        public static string purchase_cost = "purchase_cost";
        public static string discount_special_rate = "discount_special_rate";
        public static string discount_special_amt = "discount_special_amt";
        public static string discount_total = "discount_total";
        public static string profit_margin_amt = "profit_margin_amt";
        public static string expiry = "expiry";
        public static string doctor_code = "doctor_code";
        public static string doctor_name = "doctor_name";
        public static string salesman_code = "salesman_code";
        public static string salesman_name = "salesman_name";

        /// <summary>
        /// stock_current and stock_value have no counterpart in the purchase class, while
        /// item_gst_type is shared.
        /// </summary>
        public static string stock_current = "stock_current";
        public static string stock_value = "stock_value";
        public static string item_gst_type = "item_gst_type";
    }

    /// <summary>
    /// Column Names for Purchase Report
    /// </summary>
    static class PurchaseReportColumnNames
    {
        /// <summary>
        /// Keys shared with the sale class keep identical values, so looking up a column by a
        /// shared key gives the same result whichever class supplied it.
        /// </summary>
        public static string tax_code = "tax_code";
        public static string bill_type = "bill_type";
        public static string bill_no = "bill_no";
        public static string bill_date = "bill_date";
        /// <summary>
        /// receive_no, receive_date and receive_month exist only in this class, giving purchase
        /// rows a second number, date and month alongside bill_no, bill_date and bill_month.
        /// </summary>
        public static string receive_no = "receive_no";
        public static string receive_date = "receive_date";
        public static string purchase_rate = "purchase_rate";
        public static string qty = "qty";
        public static string qty_free = "qty_free";
        public static string qty_total = "qty_total";
        public static string gross_amt = "gross_amt";
        public static string discount_amt = "discount_amt";
        public static string taxable_amt = "taxable_amt";
        public static string gst_rate = "gst_rate";
        public static string igst_amt = "igst_amt";
        public static string sgst_amt = "sgst_amt";
        public static string cgst_amt = "cgst_amt";
        public static string gst_amt = "gst_amt";
        public static string net_amt = "net_amt";
        public static string item_code = "item_code";
        public static string hsn_code = "hsn_code";
        public static string item_name = "item_name";
        public static string item_unit = "item_unit";
        public static string item_pack = "item_pack";
        public static string batch_no = "batch_no";
        public static string company_code = "company_code";
        public static string company_name = "company_name";
        /// <summary>
        /// The ten supplier keys mirror the sale class's ten customer keys one for one, with the
        /// customer_ prefix replaced by supplier_.
        /// </summary>
        public static string supplier_code = "supplier_code";
        public static string supplier_name = "supplier_name";
        public static string supplier_gstin = "supplier_gstin";
        public static string supplier_pan = "supplier_pan";
        public static string supplier_address1 = "supplier_address1";
        public static string supplier_address2 = "supplier_address2";
        public static string supplier_city = "supplier_city";
        public static string supplier_state_code = "supplier_state_code";
        public static string supplier_state = "supplier_state";
        public static string supplier_phone = "supplier_phone";
        public static string bill_month = "bill_month";
        public static string receive_month = "receive_month";
        public static string bill_amt = "bill_amt";
        /// <summary>
        /// qty_deal has no counterpart in the sale class.
        /// </summary>
        public static string qty_deal = "qty_deal";

        public static string discount_rate = "discount_rate";
        public static string discount_total = "discount_total";
        public static string purchase_cost = "purchase_cost";
        public static string mrp = "mrp";
        public static string expiry = "expiry";
        /// <summary>
        /// add_less_rate and add_less_amt exist only in the purchase class.
        /// </summary>
        public static string add_less_rate = "add_less_rate";
        public static string add_less_amt = "add_less_amt";
        public static string item_gst_type = "item_gst_type";
    }

    #endregion
}
