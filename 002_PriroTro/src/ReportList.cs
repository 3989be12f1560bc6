/*
 * Maps each report choice to the .rdlc report definition file it loads, held as public static
 * string fields that callers read by name. Several choices share one file, so the All, B2B and B2C
 * variants of a sale or purchase view use the same definition, and any difference between them has
 * to come from outside the file name. The fields are neither const nor readonly, so any code can
 * reassign one at run time and every later reader gets the new name.
 */
namespace PriroTro
{
    public static class ReportList
    {
        ///===========Sale
        public static string Sale_TaxWise_InvoiceWise_All = "SA0001.rdlc";
        /// <summary>
        /// This shares its file with the All variant above, so reassigning just this field is what
        /// gives B2B its own definition.
        /// </summary>
        public static string Sale_TaxWise_InvoiceWise_B2B = "SA0001.rdlc";
        public static string Sale_TaxWise_InvoiceWise_B2C = "SA0001.rdlc";
        public static string Sale_TaxWise_DayWise_All = "SA0002.rdlc";
        public static string Sale_TaxWise_DayWise_B2B = "SA0002.rdlc";
        public static string Sale_TaxWise_DayWise_B2C = "SA0002.rdlc";
        public static string Sale_TaxWise_CustomerWise_All = "SA0003.rdlc";
        public static string Sale_TaxWise_CustomerWise_B2B = "SA0003.rdlc";
        public static string Sale_TaxWise_CustomerWise_B2C = "SA0003.rdlc";


        ///===========Purchase
        public static string Purchase_TaxWise_InvoiceWise_All = "PU0001.rdlc";
        /// <summary>
        /// The purchase groups mirror the sale groups, with SupplierWise in place of CustomerWise.
        /// </summary>
        public static string Purchase_TaxWise_InvoiceWise_B2B = "PU0001.rdlc";
        public static string Purchase_TaxWise_InvoiceWise_B2C = "PU0001.rdlc";
        public static string Purchase_TaxWise_DayWise_All = "PU0002.rdlc";
        public static string Purchase_TaxWise_DayWise_B2B = "PU0002.rdlc";
        public static string Purchase_TaxWise_DayWise_B2C = "PU0002.rdlc";
        public static string Purchase_TaxWise_SupplierWise_All = "PU0003.rdlc";
        public static string Purchase_TaxWise_SupplierWise_B2B = "PU0003.rdlc";
        public static string Purchase_TaxWise_SupplierWise_B2C = "PU0003.rdlc";

        ///============Credit / Debit
        public static string CreditNote_NoteWise = "CN0001.rdlc";
        public static string DebitNote_NoteWise = "DN0001.rdlc";

        /// <summary>
        /// All three company sale statement choices load CO0001.rdlc, while the two item-wise
        /// choices load CO0002.rdlc.
        /// </summary>
        public static string Company_SaleStatement_All = "CO0001.rdlc";
        public static string Company_SaleStatement_SingleCompany = "CO0001.rdlc";
        public static string Company_SaleStatement_SingleRepresentative = "CO0001.rdlc";
        public static string Company_SaleStatement_ItemWise_All = "CO0002.rdlc";
        public static string Company_SaleStatement_ItemWise_SingleCompany = "CO0002.rdlc";

        public static string GST_Summary = "GR0001.rdlc";
        /// <summary>
        /// From here the file names repeat the field names instead of a prefix-and-number code.
        /// </summary>
        public static string GSTR1_B2B = "GSTR1_B2B.rdlc";
        public static string GSTR1_B2CL = "GSTR1_B2CL.rdlc";
        public static string GSTR1_B2CS = "GSTR1_B2CS.rdlc";
        public static string GSTR1_Nil = "GSTR1_Nil.rdlc";
        public static string GSTR1_HSN = "GSTR1_HSN.rdlc";
        public static string GSTR_3B = "GSTR_3B.rdlc";

        public static string GSTR2_3 = "GSTR2_3.rdlc";
        public static string GSTR2_7 = "GSTR2_7.rdlc";
        public static string GSTR2_13 = "GSTR2_13.rdlc";
        public static string GSTR4_4 = "GSTR4_4.rdlc";
        public static string GSTR4_6 = "GSTR4_6.rdlc";

        /// <summary>
        /// SA0005.rdlc stands apart from the sale groups above, which use SA0001 to SA0003.
        /// </summary>
        public static string CompositionSaleDayWise = "SA0005.rdlc";
        public static string InvalidGSTIN = "InvalidGSTIN.rdlc";
    }
}
