/*
 * Reads one firm's tables through the VFPOLEDB.1 OLE DB provider, writes pipe-delimited text
 * exports to the working directory, and then opens CorporateFilesUI. Main takes the firm code,
 * plus an optional second code and an SAS switch, from the command line. GetFirmDataPath then
 * points the data paths at the parent folder and its firm subfolder and loads the firm row. Only
 * when that succeeds do the exporters run, in order: parties, products, purchases, sales and, on
 * request, the stock summary. Each exporter calls a Get method that opens its own connection and
 * fills a DataTable, or shows the exception and returns null. The static fromDate and toDate
 * strings, in yyyyMMdd form, bound every dated query.
 */
using MireRio.DataSetRetailTableAdapters;
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MireRio
{
    /// <summary>
    /// Keeps the run's settings in static fields shared by every method, so each export sees the
    /// firm code and date range that Main and GetFirmDataPath set up before the exporters are
    /// called.
    /// </summary>
    static class Program
    {
        #region "Variables"
        /// <summary>
        /// Upper-cased firm code from the first argument; it names the firm's data subfolder under
        /// the main folder and is the key passed to FillByFirmCode.
        /// </summary>
        static string FirmCode = "";
        /// <summary>
        /// Optional second argument, trimmed but not upper-cased; nothing here reads it except the
        /// call that passes it on to CorporateFilesUI.
        /// </summary>
        static string IMSCode = "";
        /// <summary>
        /// Two one-character slots, each starting as a single space; InitializeSeries fills them by
        /// position from the firm's purchase_series text.
        /// </summary>
        static string[] purchaseSeries = { " ", " " };
        /// <summary>
        /// Five slots with the same single-space default, filled by position from sale_series.
        /// </summary>
        static string[] saleSeries = { " ", " ", " ", " ", " " };
        /// <summary>
        /// Inclusive period bounds in yyyyMMdd form, matching the text that DTOS produces in the
        /// queries, so plain string comparison orders them as dates; the SAS code also parses them
        /// with ParseExact("yyyyMMdd"), which throws on any other shape.
        /// </summary>
        static string fromDate = "20210501";
        /// <summary>
        /// toDate is also the cutoff for the expiry columns and for fams0302 rows in the stock
        /// summary; if it were earlier than fromDate, every in-period branch would select no rows.
        /// </summary>
        static string toDate = "20210531";
        #endregion

        /// <summary>
        /// SetProcessDPIAware from user32 marks the process as DPI aware, so Windows draws its
        /// windows at native resolution rather than scaling them as bitmaps.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        private static extern bool SetProcessDPIAware();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The call is made only on Windows major version 6 or later, since earlier versions
            // lack that user32 export; its bool result is ignored.
            if ((Environment.OSVersion.Version.Major >= 6)) SetProcessDPIAware();

            // GetProcessesByName includes this process itself, so a count above one means another
            // process with the same executable name is already running; this copy then returns
            // before reading any data or showing any window.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1) return;

            // The invariant culture fixes how the exporters print decimals (with a '.' separator)
            // and lets Convert.ToDateTime parse back the text that DateTime.ToString produced,
            // since both use the current culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Application.EnableVisualStyles();
            // Both calls come before any message box or form below, as
            // SetCompatibleTextRenderingDefault must run before the application creates its first
            // window.
            Application.SetCompatibleTextRenderingDefault(false);

            // Becomes true only with three or more arguments; it controls both the stock summary
            // export and the flag handed to the UI.
            bool showSAS = false;
            try
            {
                // Examples: args "abc" give FirmCode "ABC"; "abc 12" also set IMSCode "12"; "abc
                // 12 x" also set showSAS. Two arguments with a blank second one fail both the
                // two-argument test and the three-plus test and land in the else branch.
                if (args.Count() == 1 && !string.IsNullOrWhiteSpace(args[0]))
                {
                    FirmCode = args[0].Trim().ToUpper();
                }
                else if (args.Count() == 2 && !string.IsNullOrWhiteSpace(args[0]) && !string.IsNullOrWhiteSpace(args[1]))
                {
                    FirmCode = args[0].Trim().ToUpper();
                    IMSCode = args[1].Trim();
                }
                else if (args.Count() > 2 && !string.IsNullOrWhiteSpace(args[0]) && !string.IsNullOrWhiteSpace(args[1]))
                {
                    showSAS = true;
                    FirmCode = args[0].Trim().ToUpper();
                    IMSCode = args[1].Trim();
                }
                else
                {
                    // No message loop is running yet, so Application.Exit has nothing to stop, and
                    // the return is what ends Main here.
                    Application.Exit();
                    return;
                }
            }
            catch (Exception ex)
            {
                // The try body only reads the args array, so this handler covers whatever those
                // reads throw, and it ends the run just as bad arguments do.
                MessageBox.Show(ex.ToString());
                Application.Exit();
                return;
            }

            // The exports run only after the firm row has loaded. InitializeSeries must come first
            // because it reads the Firm series strings that GetFirmDataPath has just set. Each
            // Create method catches its own errors, so one failing export does not stop the ones
            // after it.
            if (GetFirmDataPath())
            {
                InitializeSeries();
                CreateDescriptionFile();
                CreateProductFile();
                CreatePurchaseFile();
                CreateSaleFile();
                if (showSAS) CreateSASFile();
            }
            // The UI starts whether or not the exports ran, and it receives the same firm code,
            // second code and SAS flag.
            Application.Run(new CorporateFilesUI(FirmCode, IMSCode, showSAS));
        }

        #region "Create Corporate Files"
        /// <summary>
        /// Derives both data paths from the working directory: the main folder is its parent, and
        /// the firm folder is the main folder plus a backslash and FirmCode. Example: run from
        /// C:\Data\Exe with firm ABC, this gives C:\Data and C:\Data\ABC. Returns true after
        /// copying the firm's fields into Firm, and false after any failure.
        /// </summary>
        private static bool GetFirmDataPath()
        {
            try
            {
                // GetParent returns null at a drive root, so running from a root directory throws
                // here and the method returns false.
                ConnectionInfo.MainFolderPath = Directory.GetParent(Directory.GetCurrentDirectory()).FullName;
                // Both connection strings are assigned into the settings at runtime, the
                // main-folder one first and then the firm-folder one, before the table adapter
                // below is created.
                Properties.Settings.Default["ConnectionStringDrug5"] = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.MainFolderPath;
                ConfigurationManager.RefreshSection("connectionStrings");
                ConnectionInfo.FirmDataFolderPath = ConnectionInfo.MainFolderPath + @"\" + FirmCode;
                Properties.Settings.Default["ConnectionStringData"] = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath;
                ConfigurationManager.RefreshSection("connectionStrings");

                FirmsTableAdapter firmsTableAdapter = new FirmsTableAdapter();
                DataSetRetail.FirmsDataTable firmsDataTable = new DataSetRetail.FirmsDataTable();
                // Rows[0] below assumes FillByFirmCode returned at least one row; with none, the
                // indexer throws and the catch returns false. If several rows match, only the
                // first is used.
                firmsTableAdapter.FillByFirmCode(firmsDataTable, FirmCode);
                Firm.FirmName = Convert.ToString(firmsDataTable.Rows[0]["firm_name"]).Trim();
                Firm.FirmGSTIN = Convert.ToString(firmsDataTable.Rows[0]["firm_gstin"]).Trim();
                Firm.FirmStateCode = Convert.ToString(firmsDataTable.Rows[0]["firm_state_code"]).Trim();
                Firm.FirmYear = Convert.ToString(firmsDataTable.Rows[0]["firm_year"]).Trim();
                // FirmCode is copied from the argument, not from the row, so Firm keeps the
                // trimmed, upper-cased form used for the folder path.
                Firm.FirmCode = FirmCode;
                // Name, GSTIN, state code and year are trimmed, but the two series strings are
                // kept whole, because InitializeSeries maps their characters by position and a
                // leading space must keep its slot.
                Firm.SaleSeries = Convert.ToString(firmsDataTable.Rows[0]["sale_series"]);
                Firm.PurchaseSeries = Convert.ToString(firmsDataTable.Rows[0]["purchase_series"]);
                return true;
            }
            catch (Exception ex)
            {
                // When the exception text mentions the 'VFPOLEDB.1' provider, VFPOLEDBSetup.msi is
                // started from the working directory instead of an error being shown. Either way
                // the method reports failure, so no exports run in this launch.
                if (ex.Message.Contains("'VFPOLEDB.1'"))
                    System.Diagnostics.Process.Start("VFPOLEDBSetup.msi");
                else
                    MessageBox.Show(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Copies characters by position: purchase_series fills at most the first two slots and
        /// sale_series at most the first five. Blank characters are skipped, so their slots keep
        /// the single-space default. Example: sale series "A C" gives { "A", " ", "C", " ", " " }.
        /// Characters beyond the slot count are ignored.
        /// </summary>
        private static void InitializeSeries()
        {
            int index = 0;
            foreach (char chr in Firm.PurchaseSeries.ToCharArray())
            {
                // The purchase loop ends with break and the sale loop with return; both stop at
                // the slot count, and the return also ends the method because nothing follows the
                // second loop.
                if (index >= 2) break;
                if (!string.IsNullOrWhiteSpace(Convert.ToString(chr))) purchaseSeries[index] = Convert.ToString(chr);
                index += 1;
            }

            index = 0;
            foreach (char chr in Firm.SaleSeries.ToCharArray())
            {
                if (index >= 5) return;
                if (!string.IsNullOrWhiteSpace(Convert.ToString(chr))) saleSeries[index] = Convert.ToString(chr);
                index += 1;
            }
        }

        /// <summary>
        /// Builds the party list from four UNION ALL branches. fams0401 rows whose GSTIN is not 15
        /// spaces keep their details with Master_Type 1. fams0401 rows whose GSTIN is 15 spaces
        /// become name 'CASH' with most fields empty. fams0601 rows get Master_Type 4 and fams0701
        /// rows Master_Type 3. Codes are prefixed C, S or D, so equal raw codes from different
        /// tables give different Code values. Returns null after showing any error.
        /// </summary>
        private static DataTable GetDescription()
        {
            try
            {
                // The connection string is built from FirmDataFolderPath, which GetFirmDataPath
                // sets, so this method reads from the firm subfolder, not the main folder.
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    // A UNION takes its column names from the first SELECT, so the fifth column is
                    // Address2 in every row, even though later branches alias it Address1. The
                    // writer reads it as "address2", which DataRow matches without regard to case.
                    // The runs of spaces given for Address2 and State are removed by the writer's
                    // Trim.
                    string sql = (
                        @"SELECT 'C' + fams0401.cus_cd AS Code, fams0401.cus_nm AS Name, fams0401.CUS_ADD1 AS Address, fams0401.CUS_ADD2 AS Address1, '                               ' AS Address2, fams0401.cus_City AS City, fams0401.state AS State, '' AS Zip, '' AS Mobile, '' AS Email, CUS_PH AS Telephone, CUS_GSTIN AS GSTN, DL_NO + ', ' + DL_NO1 AS Dl_DrRG_HL_Id, '1' AS Master_Type, '' AS Gender, '' AS Age, '' AS Dr_speciality, '' AS Remark 
                        FROM     fams0401 WHERE fams0401.CUS_GSTIN<>SPACE(15) 
                        UNION ALL 
                        SELECT 'C' + fams0401.cus_cd AS Code, 'CASH' AS Name, '' AS Address, '' AS Address1, '' AS Address2, fams0401.cus_City AS City, fams0401.state AS State, '' AS Zip, '' AS Mobile, '' AS Email, '' AS Telephone, '' AS GSTN, '' AS Dl_DrRG_HL_Id, '1' AS Master_Type, '' AS Gender, '' AS Age, '' AS Dr_speciality, '' AS Remark 
                        FROM     fams0401 WHERE fams0401.CUS_GSTIN=SPACE(15) 
                        UNION ALL 
                        SELECT 'S' + fams0601.sup_cd AS Code, fams0601.sup_nm AS Name, fams0601.sup_add1 AS Address, fams0601.sup_add2 AS Address1, fams0601.sup_add3 AS Address1, fams0601.sup_City AS City, fams0601.state AS State, '' AS Zip, '' AS Mobile, '' AS Email, fams0601.sup_ph AS Telephone, SUP_GSTIN AS GSTN, DL_NO + ', ' + DL_NO1 AS Dl_DrRG_HL_Id, '4' AS Master_Type, '' AS Gender, '' AS Age, '' AS Dr_speciality, '' AS Remark 
                        FROM     fams0601 
                        UNION ALL 
                        SELECT 'D' + fams0701.doc_cd AS Code, fams0701.doc_nm AS Name, '' AS Address, '' AS Address1, '' AS Address1, fams0701.doc_City AS City, '                               ' AS State, '' AS Zip, '' AS Mobile, '' AS Email, fams0701.doc_ph AS Telephone, '' AS GSTN, fams0701.doc_reg AS Dl_DrRG_HL_Id, '3' AS Master_Type, '' AS Gender, '' AS Age, '' AS Dr_speciality, '' AS Remark 
                        FROM     fams0701;"
                        );

                    // The adapter opens and closes the connection itself inside Fill, so conn is
                    // never opened here; the using block only disposes it.
                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Writes the party export: a 21-column header line, then one line per GetDescription row
        /// with the same 21 fields in header order, joined by '|' and ended by Environment.NewLine.
        /// </summary>
        private static void CreateDescriptionFile()
        {
            try
            {
                // If GetDescription returned null, reading Rows below throws, the catch shows the
                // error, and no file is written.
                DataTable dtPartyDescription = GetDescription();
                StringBuilder sb = new StringBuilder("" +
                   "VER_VENDORID|Retailer_ID|Code|Data_Type|Name|Address|Address1|address2|City|State|Zip|Mobile|Email|Telephone|GSTN|Dl_DrRG_HL_Id|Master_Type|Gender|Age|Dr_speciality|Remark" + Environment.NewLine +
                   "");

                string name = "";
                foreach (DataRow dr in dtPartyDescription.Rows)
                {
                    name = dr["Name"].ToString().Trim();
                    // A name that is empty after Trim is written as "BLANK", so the Name field is
                    // never empty; other fields may be.
                    if (string.IsNullOrWhiteSpace(name)) name = "BLANK";
                    // Each line starts with the two fixed literal fields, then Code and the fixed
                    // Data_Type "1". Zip, Gender, Age, Dr_speciality and Remark are appended
                    // without Trim, but the query gives them as empty literals.
                    sb.Append("1.1;V2225;1.0;1" + "|" + "88888" + "|" + dr["Code"].ToString().Trim() + "|" + "1" + "|" + name + "|" + dr["Address"].ToString().Trim() + "|" + dr["Address1"].ToString().Trim() + "|" + dr["address2"].ToString().Trim() + "|" + dr["City"].ToString().Trim() + "|" + dr["State"].ToString().Trim() + "|" + dr["Zip"] + "|" + dr["Mobile"].ToString().Trim() + "|" + dr["Email"].ToString().Trim() + "|" + dr["Telephone"].ToString().Trim() + "|" + dr["GSTN"].ToString().Trim() + "|" + dr["Dl_DrRG_HL_Id"].ToString().Trim() + "|" + dr["Master_Type"].ToString().Trim() + "|" + dr["Gender"] + "|" + dr["Age"] + "|" + dr["Dr_speciality"] + "|" + dr["Remark"] + Environment.NewLine +
                    "");                        
                }

                // The file name is built only from fixed literals, so every run writes the same
                // name in the working directory, and File.WriteAllText replaces any earlier file
                // of that name.
                File.WriteAllText("D" + "88888" + "30042021" + ".txt", Convert.ToString(sb));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Joins fams0301 to fams0501 on com_cd, so a product whose com_cd has no fams0501 row is
        /// left out. The unit column feeds both PACK_SIZE and UOM, and DRUG_TYPE is an empty
        /// literal for every row.
        /// </summary>
        private static DataTable GetProductMaster()
        {
            try
            {
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    string sql = (
                        @"SELECT fams0501.com_cd AS COMP_CODE, fams0501.com_nm AS COMP_NAME, fams0301.part_dis AS SALT_NAME, '' AS DRUG_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0301.item_nm AS PROD_NAME, fams0301.unit AS PACK_SIZE, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, fams0301.hsn_cd AS HSNCODE, fams0301.gst_per AS GST, '' AS REMARK 
                        FROM     fams0301, fams0501 
                        WHERE  fams0301.com_cd = fams0501.com_cd;"
                    );

                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Writes the product export with 18 fields per line in header order. The DATA_TYPE column
        /// gets the literal "1", and the DRUG_TYPE column gets the code mapped below.
        /// </summary>
        private static void CreateProductFile()
        {
            try
            {
                // A null result from GetProductMaster makes the row loop throw, and the catch
                // shows it without writing the file.
                DataTable dtProductMaster = GetProductMaster();
                StringBuilder sb = new StringBuilder("" +
                   "VER_VENDORID|RETAILER_ID|DATA_TYPE|COMP_CODE|COMP_NAME|SALT_NAME|DRUG_TYPE|PROD_CODE|BAR_CODE|PROD_NAME|PACK_SIZE|CONVERSION|UOM|PUR_RATE|MRP|HSNCODE|GST|REMARK" + Environment.NewLine +
                   "");

                string drugType = "";
                string datatype = "";
                string uom_file = "";
                string packSize = "";
                foreach (DataRow dr in dtProductMaster.Rows)
                {
                    drugType = dr["DRUG_TYPE"].ToString().Trim();
                    packSize = dr["PACK_SIZE"].ToString().Trim();
                    uom_file = dr["UOM"].ToString().Trim();
                    // Maps the drug type: "2" or "4" give "1", "3" or "5" give "3", and anything
                    // else gives "4". With the query as written, DRUG_TYPE is always empty, so
                    // each row takes the "4" branch.
                    if (drugType == "2" || drugType == "4") datatype = "1";
                    else if (drugType == "3" || drugType == "5") datatype = "3";
                    else datatype = "4";

                    // A blank unit sets both pack size and UOM to "PCS"; both come from the same
                    // unit column, so the two fields stay equal either way.
                    if (string.IsNullOrWhiteSpace(packSize))
                    {
                        packSize = "PCS";
                        uom_file = "PCS";
                    }                        

                    sb.Append("1.1;V2225;1.0;1" + "|" + "88888" + "|" + "1" + "|" + dr["COMP_CODE"].ToString().Trim() + "|" + dr["COMP_NAME"].ToString().Trim() + "|" + dr["SALT_NAME"].ToString().Trim() + "|" + datatype + "|" + dr["PROD_CODE"].ToString().Trim() + "|" + dr["BAR_CODE"].ToString().Trim() + "|" + dr["PROD_NAME"].ToString().Trim() + "|" + packSize + "|" + dr["CONVERSION"].ToString().Trim() + "|" + uom_file + "|" + dr["PUR_RATE"].ToString().Trim() + "|" + dr["MRP"].ToString().Trim() + "|" + dr["HSNCODE"].ToString().Trim() + "|" + dr["GST"].ToString().Trim() + "|" + dr["REMARK"].ToString().Trim() + Environment.NewLine +
                    "");

                }

                // Same fixed-name overwrite as the party file, with prefix P.
                File.WriteAllText("P" + "88888" + "30042021" + ".txt", Convert.ToString(sb));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads purchase lines for the period: fatr0401 headers with trn_id '07' and a recd_dt
        /// from fromDate to toDate, joined to their fatr0402 lines on trn_id + rec_no, and to
        /// supplier, product and company rows. Rows are chosen by recd_dt, while INV_DATE reports
        /// bill_dt. AMT_PRE_TAX is tot_amt minus tot_dis, and REMARK carries the supplier GSTIN.
        /// </summary>
        private static DataTable GetPurchase()
        {
            try
            {
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    string sql = (
                        @"SELECT 'S' + fams0601.sup_cd AS SUP_CODE, fams0301.item_cd AS PROD_CODE, fatr0401.bill_dt AS INV_DATE, fatr0401.bill_no AS INV_NUM, fatr0402.batch_no AS BATCH_NUM, fatr0402.exp_dt AS EXP_DATE, fatr0402.qty_p AS QTY, fatr0402.qty_fre AS FREE_UNITS, fatr0402.tot_dis AS DISCOUNTS, fatr0402.purc_rt AS PUR_PRICE, fams0301.sale_rt AS MRP,  fatr0402.psc_per AS GST, fatr0402.tot_amt - fatr0402.tot_dis AS AMT_PRE_TAX, fatr0402.goods_tp AS TRAN_TYPE, fams0601.sup_gstin AS REMARK 
                        FROM     fams0601, fatr0401, fams0501, fams0301, fatr0402 
                        WHERE  fams0601.sup_cd = fatr0401.sup_cd AND fatr0401.trn_id + fatr0401.rec_no = fatr0402.trn_id + fatr0402.rec_no AND fams0501.com_cd = fams0301.com_cd AND fams0301.item_cd = fatr0402.item_cd AND (fatr0401.trn_id = '07') AND (DTOS(fatr0401.recd_dt) >= ?) AND (DTOS(fatr0401.recd_dt) <= ?);"
                    );

                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    // OleDb binds parameters by position, not by name, so fromDate must be added
                    // first to fill the first ? and toDate second; the names are only labels. Both
                    // bounds are inclusive.
                    dcmd.Parameters.AddWithValue("@fromDate", fromDate);
                    dcmd.Parameters.AddWithValue("@toDate", toDate);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Writes the purchase export, 17 fields per line in header order. Only the two dates and
        /// TRAN_TYPE are converted; every other field is the trimmed column text.
        /// </summary>
        private static void CreatePurchaseFile()
        {
            try
            {
                DataTable dtPurchase = GetPurchase();
                StringBuilder sb = new StringBuilder("" +
                   "VER_VENDORID|RETAILER_ID|SUP_CODE|PROD_CODE|INV_DATE|INV_NUM|BATCH_NUM|EXP_DATE|QTY|FREE_UNITS|DISCOUNTS|PUR_PRICE|MRP|GST|AMT_PRE_TAX|TRAN_TYPE|REMARK" + Environment.NewLine +
                   "");
                // Each of these locals is reassigned on every row before use, so no value carries
                // over from one line to the next.
                string invoiceDate = "";
                string expiryDate = "";
                string tranType = "";
                string tranTypeCode = "";
                foreach (DataRow dr in dtPurchase.Rows)
                {
                    tranType = dr["TRAN_TYPE"].ToString().Trim();
                    // goods_tp "R" is written as "2", and any other value, including blank, as
                    // "1".
                    if (tranType == "R") tranTypeCode = "2";
                    else tranTypeCode = "1";

                    invoiceDate = "";
                    // The row's DateTime is turned into text and parsed back under the invariant
                    // culture set in Main, then reformatted: 3 May 2021 gives "03-05-2021", and an
                    // expiry in May 2021 gives "05-2021". A null value becomes "", which fails to
                    // parse, so the field is left empty and the line is still written.
                    try { invoiceDate = Convert.ToDateTime(dr["INV_DATE"].ToString().Trim()).ToString("dd-MM-yyyy"); }
                    catch { invoiceDate = ""; }

                    expiryDate = "";
                    try { expiryDate = Convert.ToDateTime(dr["EXP_DATE"].ToString().Trim()).ToString("MM-yyyy"); }
                    catch { expiryDate = ""; }                        

                    sb.Append("1.1;V2225;1.0;1" + "|" + "88888" + "|" + dr["SUP_CODE"].ToString().Trim() + "|" + dr["PROD_CODE"].ToString().Trim() + "|" + invoiceDate + "|" + dr["INV_NUM"].ToString().Trim() + "|" + dr["BATCH_NUM"].ToString().Trim() + "|" + expiryDate + "|" + dr["QTY"].ToString().Trim() + "|" + dr["FREE_UNITS"].ToString().Trim() + "|" + dr["DISCOUNTS"].ToString().Trim() + "|" + dr["PUR_PRICE"].ToString().Trim() + "|" + dr["MRP"].ToString().Trim() + "|" + dr["GST"].ToString().Trim() + "|" + dr["AMT_PRE_TAX"].ToString().Trim() + "|" + tranTypeCode + "|" + dr["REMARK"].ToString().Trim() + Environment.NewLine +
                    "");
                }

                // Same fixed-name overwrite as the other exports, with prefix G.
                File.WriteAllText("G" + "88888" + "30042021" + ".txt", Convert.ToString(sb));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads sale lines whose invoice date falls in the period, joining fatr0102 to fatr0101 on
        /// inv_no alone, and then to the customer, product and company rows. Tax is backed out:
        /// with tot_amt 118, tot_dis 0, gst_per 18 and qty_p 2, AMT_PRE_TAX is 11800 / 118 = 100.00
        /// and SALE_PRICE is 100 / 2 = 50.0000, rounded to 2 and 4 places. DCODE is 'D' plus the
        /// doctor code, the same form as the D codes in the party export.
        /// </summary>
        private static DataTable GetSale()
        {
            try
            {
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    string sql = (
                        @"SELECT 'C' + fams0401.cus_cd AS BILLTO_CODE, 'D' + fatr0101.doc_cd AS DCODE, fams0301.item_cd AS PROD_CODE, fatr0101.inv_dt AS TRAN_DATE, fatr0101.inv_no AS INV_NUM, fatr0102.batch_no AS BATCH_NUM, fatr0102.exp_dt AS EXP_DATE, fatr0102.qty_p AS QTY, fatr0102.qty_fre AS FREE_UNITS, fatr0102.tot_dis AS DISCOUNTS, ROUND(((fatr0102.tot_amt - fatr0102.tot_dis) * 100) / (100 + fatr0102.gst_per) / fatr0102.qty_p, 4) AS SALE_PRICE, fatr0102.sale_rt AS MRP, ROUND(((fatr0102.tot_amt - fatr0102.tot_dis) * 100) / (100 + fatr0102.gst_per), 2) AS AMT_PRE_TAX, fatr0102.goods_tp AS TRAN_TYPE, '' AS Remark 
                        FROM     fams0301, fams0501, fatr0102, fatr0101, fams0401 
                        WHERE  fams0301.com_cd = fams0501.com_cd AND fams0301.item_cd = fatr0102.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (DTOS(fatr0101.inv_dt) >= ?) AND (DTOS(fatr0101.inv_dt) <= ?);"
                    );

                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    // Same positional binding as in GetPurchase: the first ? gets fromDate and the
                    // second gets toDate.
                    dcmd.Parameters.AddWithValue("@fromDate", fromDate);
                    dcmd.Parameters.AddWithValue("@toDate", toDate);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Writes the sale export, 17 fields per line, converting TRAN_TYPE and both dates the same
        /// way as the purchase file. The bill-to and doctor codes stand where the purchase file has
        /// the supplier code, and there is no GST field.
        /// </summary>
        private static void CreateSaleFile()
        {
            try
            {
                DataTable dtSale = GetSale();
                StringBuilder sb = new StringBuilder("" +
                   "VER_VENDORID|RETAILER_ID|BILLTO_CODE|DCODE|PROD_CODE|TRAN_DATE|INV_NUM|BATCH_NUM|EXP_DATE|QTY|FREE_UNITS|DISCOUNTS|SALE_PRICE|MRP|AMT_PRE_TAX|TRAN_TYPE|REMARK" + Environment.NewLine +
                   "");
                string invoiceDate = "";
                string expiryDate = "";
                string tranType = "";
                string tranTypeCode = "";
                foreach (DataRow dr in dtSale.Rows)
                {
                    tranType = dr["TRAN_TYPE"].ToString().Trim();
                    if (tranType == "R") tranTypeCode = "2";
                    else tranTypeCode = "1";

                    invoiceDate = "";
                    try { invoiceDate = Convert.ToDateTime(dr["TRAN_DATE"].ToString().Trim()).ToString("dd-MM-yyyy"); }
                    catch { invoiceDate = ""; }

                    expiryDate = "";
                    try { expiryDate = Convert.ToDateTime(dr["EXP_DATE"].ToString().Trim()).ToString("MM-yyyy"); }
                    catch { expiryDate = ""; }

                    sb.Append("1.1;V2225;1.0;1" + "|" + "88888" + "|" + dr["BILLTO_CODE"].ToString().Trim() + "|" + dr["DCODE"].ToString().Trim() + "|" + dr["PROD_CODE"].ToString().Trim() + "|" + invoiceDate + "|" + dr["INV_NUM"].ToString().Trim() + "|" + dr["BATCH_NUM"].ToString().Trim() + "|" + expiryDate + "|" + dr["QTY"].ToString().Trim() + "|" + dr["FREE_UNITS"].ToString().Trim() + "|" + dr["DISCOUNTS"].ToString().Trim() + "|" + dr["SALE_PRICE"].ToString().Trim() + "|" + dr["MRP"].ToString().Trim() + "|" + dr["AMT_PRE_TAX"].ToString().Trim() + "|" + tranTypeCode + "|" + dr["REMARK"].ToString().Trim() + Environment.NewLine +
                    "");
                }

                // Same fixed-name overwrite as the other exports, with prefix S.
                File.WriteAllText("S" + "88888" + "30042021" + ".txt", Convert.ToString(sb));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #region "SAS"
        /// <summary>
        /// Computes each product's stock before fromDate: the SQL sums signed quantities from UNION
        /// ALL branches, grouped by product, company, pack, unit, rate and remark, and ordered by
        /// PROD_CODE. The first branch adds a zero row for every fams0301 product joined to
        /// fams0501, so products with no movement still get a row. GetSASDataTable reads only
        /// OPENING_STOCK from this result and pairs its rows with GetTransactionStock by position.
        /// </summary>
        private static DataTable GetOpeningStock()
        {
            try
            {
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    // Branches that add to stock: trn_id '07' lines of goods_tp 'P', fatr0102
                    // lines of goods_tp 'R', fatr1502 'Goods' notes on CUST accounts whose acc_no
                    // starts with 'C', fams0307 'ADJU' rows, fams0307 'OPEN' rows of any date, and
                    // fatr0402 'P' lines with trn_id '21' or '25'. Branches that subtract: trn_id
                    // '07' 'R' lines, fatr1502 notes on 'D'/'SUPP' accounts, fatr0102 'S' lines,
                    // and fatr0402 'R' lines with trn_id '21' or '25'. Each dated branch keeps
                    // rows strictly before fromDate.
                    string sql = (
                        @"SELECT RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, SUM(OPENING_STOCK) AS OPENING_STOCK, SUM(GOODS_RECEIVED) AS GOODS_RECEIVED, SUM(GOODS_RECEIVED_FREE) AS GOODS_RECEIVED_FREE, SUM(SALES_RETURN) AS SALES_RETURN, SUM(SALES_RETURN_FREE) AS SALES_RETURN_FREE, SUM(PURCHASE_RETURN) AS PURCHASE_RETURN, SUM(PURCHASE_RETURN_FREE) AS PURCHASE_RETURN_FREE, SUM(SALES_QTY) AS SALES_QTY, SUM(SALES_FREE_QTY) AS SALES_FREE_QTY, SUM(ADJUSTMENTS) AS ADJUSTMENTS, SUM(CLOSING_STOCK) AS CLOSING_STOCK, CONVERSION, UOM, PUR_RATE, MRP, SUM(EXPIRED) AS EXPIRED, SUM(EXP_UPTO_90) AS EXP_UPTO_90, REMARK FROM     ( 
                            SELECT 'T' AS RECORD_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501.com_nm AS COMPANY_NAME, fams0301.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM      fams0301, fams0501 
                            WHERE   fams0301.com_cd = fams0501.com_cd 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_9.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_9.com_nm AS COMPANY_NAME, fams0301_9.item_nm AS PRODUCT_NAME, fatr0402.qty_p + fatr0402.qty_fre AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_9.pack AS CONVERSION, fams0301_9.unit AS UOM, fams0301_9.purc_rt AS PUR_RATE, fams0301_9.sale_rt AS MRP, IIF(DTOS(fatr0402.exp_dt)<='" + toDate + @"', fatr0402.qty_p + fatr0402.qty_fre, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0402.exp_dt-90)<='" + toDate + @"', fatr0402.qty_p + fatr0402.qty_fre, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_9, fams0301 fams0301_9, fatr0402, fatr0401 
                            WHERE  fams0501_9.com_cd = fams0301_9.com_cd AND fams0301_9.item_cd = fatr0402.item_cd AND fatr0402.trn_id + fatr0402.rec_no = fatr0401.trn_id + fatr0401.rec_no AND (fatr0401.trn_id = '07') AND (fatr0402.goods_tp = 'P') AND (DTOS(fatr0401.recd_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_8.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_8.com_nm AS COMPANY_NAME, fams0301_8.item_nm AS PRODUCT_NAME, fatr0102.qty_p + fatr0102.qty_fre AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_8.pack AS CONVERSION, fams0301_8.unit AS UOM, fams0301_8.purc_rt AS PUR_RATE, fams0301_8.sale_rt AS MRP, IIF(DTOS(fatr0102.exp_dt)<='" + toDate + @"', fatr0102.qty_p + fatr0102.qty_fre, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0102.exp_dt-90)<='" + toDate + @"', fatr0102.qty_p + fatr0102.qty_fre, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_8, fams0301 fams0301_8, fatr0102, fatr0101 
                            WHERE  fams0501_8.com_cd = fams0301_8.com_cd AND fams0301_8.item_cd = fatr0102.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND (fatr0102.goods_tp = 'R') AND (DTOS(fatr0101.inv_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_7.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_7.com_nm AS COMPANY_NAME, fams0301_7.item_nm AS PRODUCT_NAME, fatr1502.qty_p + fatr1502.qty_fre AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_7.pack AS CONVERSION, fams0301_7.unit AS UOM, fams0301_7.purc_rt AS PUR_RATE, fams0301_7.sale_rt AS MRP, IIF(DTOS(fatr1502.exp_dt)<='" + toDate + @"', fatr1502.qty_p + fatr1502.qty_fre, 00000000.00) AS EXPIRED, IIF(DTOS(fatr1502.exp_dt-90)<='" + toDate + @"', fatr1502.qty_p + fatr1502.qty_fre, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_7, fams0301 fams0301_7, fatr1502, fatr1501 
                            WHERE  fams0501_7.com_cd = fams0301_7.com_cd AND fams0301_7.item_cd = fatr1502.item_cd AND fatr1502.acc_no = fatr1501.acc_no AND (fatr1501.note_tp = 'Goods') AND (LEFT(fatr1501.acc_no, 1) = 'C') AND (fatr1501.acc_tp = 'CUST') AND (DTOS(fatr1501.acc_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_6.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_6.com_nm AS COMPANY_NAME, fams0301_6.item_nm AS PRODUCT_NAME, (fatr0402_3.qty_p + fatr0402_3.qty_fre) * - 1.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_6.pack AS CONVERSION, fams0301_6.unit AS UOM, fams0301_6.purc_rt AS PUR_RATE, fams0301_6.sale_rt AS MRP, IIF(DTOS(fatr0402_3.exp_dt)<='" + toDate + @"', (fatr0402_3.qty_p + fatr0402_3.qty_fre) * - 1.00, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0402_3.exp_dt-90)<='" + toDate + @"', (fatr0402_3.qty_p + fatr0402_3.qty_fre) * - 1.00, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_6, fams0301 fams0301_6, fatr0402 fatr0402_3, fatr0401 fatr0401_1 
                            WHERE  fams0501_6.com_cd = fams0301_6.com_cd AND fams0301_6.item_cd = fatr0402_3.item_cd AND fatr0402_3.trn_id + fatr0402_3.rec_no = fatr0401_1.trn_id + fatr0401_1.rec_no AND (fatr0401_1.trn_id = '07') AND (fatr0402_3.goods_tp = 'R') AND (DTOS(fatr0401_1.recd_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_5.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_5.com_nm AS COMPANY_NAME, fams0301_5.item_nm AS PRODUCT_NAME, (fatr1502_1.qty_p + fatr1502_1.qty_fre) * - 1.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_5.pack AS CONVERSION, fams0301_5.unit AS UOM, fams0301_5.purc_rt AS PUR_RATE, fams0301_5.sale_rt AS MRP, IIF(DTOS(fatr1502_1.exp_dt)<='" + toDate + @"', (fatr1502_1.qty_p + fatr1502_1.qty_fre) * - 1.00, 00000000.00) AS EXPIRED, IIF(DTOS(fatr1502_1.exp_dt-90)<='" + toDate + @"', (fatr1502_1.qty_p + fatr1502_1.qty_fre) * - 1.00, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_5, fams0301 fams0301_5, fatr1502 fatr1502_1, fatr1501 fatr1501_1 
                            WHERE  fams0501_5.com_cd = fams0301_5.com_cd AND fams0301_5.item_cd = fatr1502_1.item_cd AND fatr1502_1.acc_no = fatr1501_1.acc_no AND (fatr1501_1.note_tp = 'Goods') AND (LEFT(fatr1501_1.acc_no, 1) = 'D') AND (fatr1501_1.acc_tp = 'SUPP') AND (DTOS(fatr1501_1.acc_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_4.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_4.com_nm AS COMPANY_NAME, fams0301_4.item_nm AS PRODUCT_NAME, (fatr0102_1.qty_p + fatr0102_1.qty_fre) * - 1.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_4.pack AS CONVERSION, fams0301_4.unit AS UOM, fams0301_4.purc_rt AS PUR_RATE, fams0301_4.sale_rt AS MRP, IIF(DTOS(fatr0102_1.exp_dt)<='" + toDate + @"', (fatr0102_1.qty_p + fatr0102_1.qty_fre) * - 1.00, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0102_1.exp_dt-90)<='" + toDate + @"', (fatr0102_1.qty_p + fatr0102_1.qty_fre) * - 1.00, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_4, fams0301 fams0301_4, fatr0102 fatr0102_1, fatr0101 fatr0101_1 
                            WHERE  fams0501_4.com_cd = fams0301_4.com_cd AND fams0301_4.item_cd = fatr0102_1.item_cd AND fatr0102_1.inv_no = fatr0101_1.inv_no AND (fatr0102_1.goods_tp = 'S') AND (DTOS(fatr0101_1.inv_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_3.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_3.com_nm AS COMPANY_NAME, fams0301_3.item_nm AS PRODUCT_NAME, fams0307.op_qty AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_3.pack AS CONVERSION, fams0301_3.unit AS UOM, fams0301_3.purc_rt AS PUR_RATE, fams0301_3.sale_rt AS MRP, IIF(DTOS(fams0307.exp_dt)<='" + toDate + @"', fams0307.op_qty, 00000000.00) AS EXPIRED, IIF(DTOS(fams0307.exp_dt-90)<='" + toDate + @"', fams0307.op_qty, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0301 fams0301_3, fams0501 fams0501_3, fams0307 
                            WHERE  fams0301_3.com_cd = fams0501_3.com_cd AND fams0301_3.item_cd = fams0307.item_cd AND (fams0307.trn_tp = 'ADJU') AND (DTOS(fams0307.trn_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501.com_nm AS COMPANY_NAME, fams0301.item_nm AS PRODUCT_NAME, fams0307.op_qty AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, IIF(DTOS(fams0307.exp_dt)<='" + toDate + @"', fams0307.op_qty, 00000000.00) AS EXPIRED, IIF(DTOS(fams0307.exp_dt-90)<='" + toDate + @"', fams0307.op_qty, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0301, fams0501, fams0307 
                            WHERE  fams0301.com_cd = fams0501.com_cd AND fams0307.item_cd = fams0301.item_cd AND fams0307.trn_tp = 'OPEN' 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_2.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_2.com_nm AS COMPANY_NAME, fams0301_2.item_nm AS PRODUCT_NAME, fatr0402_2.qty_p + fatr0402_2.qty_fre AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_2.pack AS CONVERSION, fams0301_2.unit AS UOM, fams0301_2.purc_rt AS PUR_RATE, fams0301_2.sale_rt AS MRP, IIF(DTOS(fatr0402_2.exp_dt)<='" + toDate + @"', fatr0402_2.qty_p + fatr0402_2.qty_fre, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0402_2.exp_dt-90)<='" + toDate + @"', fatr0402_2.qty_p + fatr0402_2.qty_fre, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_2, fams0301 fams0301_2, fatr0402 fatr0402_2 
                            WHERE  fams0501_2.com_cd = fams0301_2.com_cd AND fams0301_2.item_cd = fatr0402_2.item_cd AND (fatr0402_2.goods_tp = 'P') AND (fatr0402_2.trn_id = '21' OR fatr0402_2.trn_id = '25') AND (DTOS(fatr0402_2.recd_dt) < '" + fromDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_1.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_1.com_nm AS COMPANY_NAME, fams0301_1.item_nm AS PRODUCT_NAME, (fatr0402_1.qty_p + fatr0402_1.qty_fre) * - 1.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_1.pack AS CONVERSION, fams0301_1.unit AS UOM, fams0301_1.purc_rt AS PUR_RATE, fams0301_1.sale_rt AS MRP, IIF(DTOS(fatr0402_1.exp_dt)<='" + toDate + @"', (fatr0402_1.qty_p + fatr0402_1.qty_fre) * - 1.00, 00000000.00) AS EXPIRED, IIF(DTOS(fatr0402_1.exp_dt-90)<='" + toDate + @"', (fatr0402_1.qty_p + fatr0402_1.qty_fre) * - 1.00, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_1, fams0301 fams0301_1, fatr0402 fatr0402_1 
                            WHERE  fams0501_1.com_cd = fams0301_1.com_cd AND fams0301_1.item_cd = fatr0402_1.item_cd AND (fatr0402_1.goods_tp = 'R') AND (fatr0402_1.trn_id = '21' OR fatr0402_1.trn_id = '25') AND (DTOS(fatr0402_1.recd_dt) < '" + fromDate + @"') 
                        ) derivedtbl_1 
                        GROUP BY RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, CONVERSION, UOM, PUR_RATE, MRP, REMARK 
                        ORDER BY PROD_CODE;"
                    );

                    // EXPIRED counts a branch's quantity when its expiry is on or before toDate.
                    // EXP_UPTO_90 counts it when the expiry minus 90 days is on or before toDate.
                    // With toDate 20210531, an expiry of 15 Aug 2021 counts (minus 90 days is 17
                    // May) and one of 15 Sep 2021 does not (17 Jun). Both dates are spliced into
                    // the SQL text as quoted literals, so no parameters are added.
                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Produces each product's movements within the period, using the same zero base branch,
        /// grouping and PROD_CODE ordering as GetOpeningStock; GetSASDataTable depends on both
        /// results having matching rows in the same order. Quantities are kept in separate columns,
        /// and their signs are applied in the closing-stock sum. OPENING_STOCK and CLOSING_STOCK
        /// stay zero here for GetSASDataTable to fill.
        /// </summary>
        private static DataTable GetTransactionStock()
        {
            try
            {
                string connectionString = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    // GOODS_RECEIVED and its free part come from trn_id '07' 'P' lines.
                    // SALES_RETURN comes from fatr0102 'R' lines and CUST 'Goods' notes, and
                    // PURCHASE_RETURN from trn_id '07' 'R' lines and SUPP notes. SALES_QTY comes
                    // from fatr0102 'S' lines. ADJUSTMENTS takes fams0307 'ADJU' op_qty, plus
                    // fatr0402 'P' lines and minus fatr0402 'R' lines with trn_id '21' or '25'.
                    // These branches keep rows from fromDate to toDate inclusive.
                    string sql = (
                        @"SELECT RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, SUM(OPENING_STOCK) AS OPENING_STOCK, SUM(GOODS_RECEIVED) AS GOODS_RECEIVED, SUM(GOODS_RECEIVED_FREE) AS GOODS_RECEIVED_FREE, SUM(SALES_RETURN) AS SALES_RETURN, SUM(SALES_RETURN_FREE) AS SALES_RETURN_FREE, SUM(PURCHASE_RETURN) AS PURCHASE_RETURN, SUM(PURCHASE_RETURN_FREE) AS PURCHASE_RETURN_FREE, SUM(SALES_QTY) AS SALES_QTY, SUM(SALES_FREE_QTY) AS SALES_FREE_QTY, SUM(ADJUSTMENTS) AS ADJUSTMENTS, SUM(CLOSING_STOCK) AS CLOSING_STOCK, CONVERSION, UOM, PUR_RATE, MRP, SUM(EXPIRED) AS EXPIRED, SUM(EXP_UPTO_90) AS EXP_UPTO_90, REMARK FROM
                             (SELECT 'T' AS RECORD_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501.com_nm AS COMPANY_NAME, fams0301.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM      fams0301, fams0501 WHERE   fams0301.com_cd = fams0501.com_cd 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_9.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_9.com_nm AS COMPANY_NAME, fams0301_9.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, fatr0402.qty_p AS GOODS_RECEIVED, fatr0402.qty_fre AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_9.pack AS CONVERSION, fams0301_9.unit AS UOM, fams0301_9.purc_rt AS PUR_RATE, fams0301_9.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_9, fams0301 fams0301_9, fatr0402, fatr0401 
                            WHERE  fams0501_9.com_cd = fams0301_9.com_cd AND fams0301_9.item_cd = fatr0402.item_cd AND fatr0402.trn_id + fatr0402.rec_no = fatr0401.trn_id + fatr0401.rec_no AND (fatr0401.trn_id = '07') AND (fatr0402.goods_tp = 'P') AND (DTOS(fatr0401.recd_dt) >= '" + fromDate + @"') AND (DTOS(fatr0401.recd_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_8.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_8.com_nm AS COMPANY_NAME, fams0301_8.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, fatr0102.qty_p AS SALES_RETURN, fatr0102.qty_fre AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_8.pack AS CONVERSION, fams0301_8.unit AS UOM, fams0301_8.purc_rt AS PUR_RATE, fams0301_8.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_8, fams0301 fams0301_8, fatr0102, fatr0101 
                            WHERE  fams0501_8.com_cd = fams0301_8.com_cd AND fams0301_8.item_cd = fatr0102.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND (fatr0102.goods_tp = 'R') AND (DTOS(fatr0101.inv_dt) >= '" + fromDate + @"') AND (DTOS(fatr0101.inv_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_7.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_7.com_nm AS COMPANY_NAME, fams0301_7.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, fatr1502.qty_p AS SALES_RETURN, fatr1502.qty_fre AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_7.pack AS CONVERSION, fams0301_7.unit AS UOM, fams0301_7.purc_rt AS PUR_RATE, fams0301_7.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_7, fams0301 fams0301_7, fatr1502, fatr1501 
                            WHERE  fams0501_7.com_cd = fams0301_7.com_cd AND fams0301_7.item_cd = fatr1502.item_cd AND fatr1502.acc_no = fatr1501.acc_no AND (fatr1501.note_tp = 'Goods') AND (LEFT(fatr1501.acc_no, 1) = 'C') AND (fatr1501.acc_tp = 'CUST') AND (DTOS(fatr1501.acc_dt) >= '" + fromDate + @"') AND (DTOS(fatr1501.acc_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_6.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_6.com_nm AS COMPANY_NAME, fams0301_6.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, fatr0402_3.qty_p AS PURCHASE_RETURN, fatr0402_3.qty_fre AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_6.pack AS CONVERSION, fams0301_6.unit AS UOM, fams0301_6.purc_rt AS PUR_RATE, fams0301_6.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_6, fams0301 fams0301_6, fatr0402 fatr0402_3, fatr0401 fatr0401_1 
                            WHERE  fams0501_6.com_cd = fams0301_6.com_cd AND fams0301_6.item_cd = fatr0402_3.item_cd AND fatr0402_3.trn_id + fatr0402_3.rec_no = fatr0401_1.trn_id + fatr0401_1.rec_no AND (fatr0401_1.trn_id = '07') AND (fatr0402_3.goods_tp = 'R') AND (DTOS(fatr0401_1.recd_dt) >= '" + fromDate + @"') AND (DTOS(fatr0401_1.recd_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_5.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_5.com_nm AS COMPANY_NAME, fams0301_5.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, fatr1502_1.qty_p AS PURCHASE_RETURN, fatr1502_1.qty_fre AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_5.pack AS CONVERSION, fams0301_5.unit AS UOM, fams0301_5.purc_rt AS PUR_RATE, fams0301_5.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_5, fams0301 fams0301_5, fatr1502 fatr1502_1, fatr1501 fatr1501_1 
                            WHERE  fams0501_5.com_cd = fams0301_5.com_cd AND fams0301_5.item_cd = fatr1502_1.item_cd AND fatr1502_1.acc_no = fatr1501_1.acc_no AND (fatr1501_1.note_tp = 'Goods') AND (LEFT(fatr1501_1.acc_no, 1) = 'D') AND (fatr1501_1.acc_tp = 'SUPP') AND (DTOS(fatr1501_1.acc_dt) >= '" + fromDate + @"') AND (DTOS(fatr1501_1.acc_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_4.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_4.com_nm AS COMPANY_NAME, fams0301_4.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, fatr0102_1.qty_p AS SALES_QTY, fatr0102_1.qty_fre AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_4.pack AS CONVERSION, fams0301_4.unit AS UOM, fams0301_4.purc_rt AS PUR_RATE, fams0301_4.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_4, fams0301 fams0301_4, fatr0102 fatr0102_1, fatr0101 fatr0101_1 
                            WHERE  fams0501_4.com_cd = fams0301_4.com_cd AND fams0301_4.item_cd = fatr0102_1.item_cd AND fatr0102_1.inv_no = fatr0101_1.inv_no AND (fatr0102_1.goods_tp = 'S') AND (DTOS(fatr0101_1.inv_dt) >= '" + fromDate + @"') AND (DTOS(fatr0101_1.inv_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_3.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_3.com_nm AS COMPANY_NAME, fams0301_3.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, fams0307.op_qty AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_3.pack AS CONVERSION, fams0301_3.unit AS UOM, fams0301_3.purc_rt AS PUR_RATE, fams0301_3.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0301 fams0301_3, fams0501 fams0501_3, fams0307 
                            WHERE  fams0301_3.com_cd = fams0501_3.com_cd AND fams0301_3.item_cd = fams0307.item_cd AND (fams0307.trn_tp = 'ADJU') AND (DTOS(fams0307.trn_dt) >= '" + fromDate + @"') AND (DTOS(fams0307.trn_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_2.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_2.com_nm AS COMPANY_NAME, fams0301_2.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, fatr0402_2.qty_p + fatr0402_2.qty_fre AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_2.pack AS CONVERSION, fams0301_2.unit AS UOM, fams0301_2.purc_rt AS PUR_RATE, fams0301_2.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_2, fams0301 fams0301_2, fatr0402 fatr0402_2 
                            WHERE  fams0501_2.com_cd = fams0301_2.com_cd AND fams0301_2.item_cd = fatr0402_2.item_cd AND (fatr0402_2.goods_tp = 'P') AND (fatr0402_2.trn_id = '21' OR fatr0402_2.trn_id = '25') AND (DTOS(fatr0402_2.recd_dt) >= '" + fromDate + @"') AND (DTOS(fatr0402_2.recd_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301_1.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501_1.com_nm AS COMPANY_NAME, fams0301_1.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, (fatr0402_1.qty_p + fatr0402_1.qty_fre) * - 1.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301_1.pack AS CONVERSION, fams0301_1.unit AS UOM, fams0301_1.purc_rt AS PUR_RATE, fams0301_1.sale_rt AS MRP, 0.00 AS EXPIRED, 0.00 AS EXP_UPTO_90, '' AS REMARK 
                            FROM     fams0501 fams0501_1, fams0301 fams0301_1, fatr0402 fatr0402_1 
                            WHERE  fams0501_1.com_cd = fams0301_1.com_cd AND fams0301_1.item_cd = fatr0402_1.item_cd AND (fatr0402_1.goods_tp = 'R') AND (fatr0402_1.trn_id = '21' OR fatr0402_1.trn_id = '25') AND (DTOS(fatr0402_1.recd_dt) >= '" + fromDate + @"') AND (DTOS(fatr0402_1.recd_dt) <= '" + toDate + @"') 
                            UNION ALL 
                            SELECT 'T' AS RECORD_TYPE, fams0301.item_cd AS PROD_CODE, '' AS BAR_CODE, fams0501.com_nm AS COMPANY_NAME, fams0301.item_nm AS PRODUCT_NAME, 0.00 AS OPENING_STOCK, 0.00 AS GOODS_RECEIVED, 0.00 AS GOODS_RECEIVED_FREE, 0.00 AS SALES_RETURN, 0.00 AS SALES_RETURN_FREE, 0.00 AS PURCHASE_RETURN, 0.00 AS PURCHASE_RETURN_FREE, 0.00 AS SALES_QTY, 0.00 AS SALES_FREE_QTY, 0.00 AS ADJUSTMENTS, 0.00 AS CLOSING_STOCK, fams0301.pack AS CONVERSION, fams0301.unit AS UOM, fams0301.purc_rt AS PUR_RATE, fams0301.sale_rt AS MRP, IIF(DTOS(fams0302.exp_dt)>='" + fromDate + "' AND DTOS(fams0302.exp_dt)<='" + toDate + "', fams0302.bl_qty, 00000000.00) AS EXPIRED, IIF(DTOS(fams0302.exp_dt)>'" + toDate + "' AND DTOS(fams0302.exp_dt)<='" + DateTime.ParseExact(toDate, "yyyyMMdd", CultureInfo.InvariantCulture).AddMonths(3).ToString("yyyyMMdd") + @"', fams0302.bl_qty, 00000000.00) AS EXP_UPTO_90, '' AS REMARK 
                            FROM      fams0301, fams0302, fams0501 
                            WHERE  fams0301.item_cd=fams0302.item_cd AND fams0301.com_cd = fams0501.com_cd  AND DTOS(fams0302.ref_dt)<='" + toDate + @"'
                            ) derivedtbl_1 
                        GROUP BY RECORD_TYPE, PROD_CODE, BAR_CODE, COMPANY_NAME, PRODUCT_NAME, CONVERSION, UOM, PUR_RATE, MRP, REMARK 
                        ORDER BY PROD_CODE"
                    );

                    // The last branch reads fams0302 rows with ref_dt up to toDate. Its bl_qty
                    // counts as EXPIRED when exp_dt lies from fromDate to toDate, and as
                    // EXP_UPTO_90 when exp_dt is after toDate and no later than toDate plus three
                    // calendar months. With toDate 20210531 that bound is 20210831, so 15 Aug 2021
                    // counts and 1 Sep 2021 does not. ParseExact throws on a toDate not in
                    // yyyyMMdd form, and the catch returns null.
                    OleDbCommand dcmd = new OleDbCommand(sql, conn);
                    DataTable dt = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(dcmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Pairs row i of the opening table with row i of the transaction table and computes
        /// CLOSING_STOCK as opening + received + received free + sales return + sales return free −
        /// purchase return − purchase return free − sales − sales free + adjustments. Example: 10 +
        /// 5 + 1 + 2 + 0 − 3 − 0 − 4 − 0 + (−1) = 10. Returns the transaction table, or null after
        /// showing an error.
        /// </summary>
        private static DataTable GetSASDataTable()
        {
            try
            {
                DataTable dtOpeningStock = GetOpeningStock();
                DataTable dtTransaction = GetTransactionStock();

                // Rows are paired by position only, not by PROD_CODE. If the opening table has
                // fewer rows, Rows[index] throws; if either Get method returned null, reading its
                // rows throws. Both cases end in the catch.
                int index = 0;
                foreach (DataRow dr in dtTransaction.Rows)
                {
                    // Replaces the transaction row's zero OPENING_STOCK with the opening table's
                    // sum at the same position; the closing sum reads the opening table directly
                    // rather than this assigned value.
                    dr["OPENING_STOCK"] = dtOpeningStock.Rows[index]["OPENING_STOCK"];
                    dr["CLOSING_STOCK"] =
                        Convert.ToDecimal(dtOpeningStock.Rows[index]["OPENING_STOCK"]) +
                        Convert.ToDecimal(dr["GOODS_RECEIVED"]) +
                        Convert.ToDecimal(dr["GOODS_RECEIVED_FREE"]) +
                        Convert.ToDecimal(dr["SALES_RETURN"]) +
                        Convert.ToDecimal(dr["SALES_RETURN_FREE"]) -
                        Convert.ToDecimal(dr["PURCHASE_RETURN"]) -
                        Convert.ToDecimal(dr["PURCHASE_RETURN_FREE"]) -
                        Convert.ToDecimal(dr["SALES_QTY"]) -
                        Convert.ToDecimal(dr["SALES_FREE_QTY"]) +
                        Convert.ToDecimal(dr["ADJUSTMENTS"]);
                    index += 1;
                }

                // AcceptChanges marks the edited rows as Unchanged; the writer reads current
                // values either way.
                dtTransaction.AcceptChanges();
                return dtTransaction;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Writes the stock summary. First comes one header line starting with "H", holding the
        /// fixed literals, the period dates, today's date, the time as HHmmss and a trailing empty
        /// field. Then comes one 23-field line per product, starting with RECORD_TYPE 'T'. Unlike
        /// the other exports, there is no column-name line. Example: fromDate 20210501 prints as
        /// 01-05-2021.
        /// </summary>
        private static void CreateSASFile()
        {
            try
            {
                // If GetSASDataTable returned null, the row loop throws, and the catch shows the
                // error without writing the file.
                DataTable dtSAS = GetSASDataTable();
                StringBuilder sb = new StringBuilder("");

                sb.Append(
                    "H|" + "1.1;V2225;1.0;1" + "|" + "88888" + "|" +
                    DateTime.ParseExact(fromDate, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("dd-MM-yyyy") + "|" +
                    DateTime.ParseExact(toDate, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("dd-MM-yyyy") + "|" +
                    DateTime.Today.ToString("dd-MM-yyyy") + "|" +
                    DateTime.Now.ToString("HHmmss") + "|" +
                    "" + Environment.NewLine +
                    "");

                foreach (DataRow dr in dtSAS.Rows)
                {
                    // Numbers are printed with their default ToString under the invariant culture
                    // set in Main, so decimals use '.'; CLOSING_STOCK holds the decimal computed
                    // in GetSASDataTable.
                    sb.Append(
                        dr["RECORD_TYPE"].ToString().Trim() + "|" + dr["PROD_CODE"].ToString().Trim() + "|" + dr["BAR_CODE"].ToString().Trim() + "|" + dr["COMPANY_NAME"].ToString().Trim() + "|" + dr["PRODUCT_NAME"].ToString().Trim() + "|" +
                        dr["OPENING_STOCK"].ToString().Trim() + "|" + dr["GOODS_RECEIVED"].ToString().Trim() + "|" + dr["GOODS_RECEIVED_FREE"].ToString().Trim() + "|" +
                        dr["SALES_RETURN"].ToString().Trim() + "|" + dr["SALES_RETURN_FREE"].ToString().Trim() + "|" + dr["PURCHASE_RETURN"].ToString().Trim() + "|" +
                        dr["PURCHASE_RETURN_FREE"].ToString().Trim() + "|" + dr["SALES_QTY"].ToString().Trim() + "|" + dr["SALES_FREE_QTY"].ToString().Trim() + "|" +
                        dr["ADJUSTMENTS"].ToString().Trim() + "|" + dr["CLOSING_STOCK"].ToString().Trim() + "|" + dr["CONVERSION"].ToString().Trim() + "|" +
                        dr["UOM"].ToString().Trim() + "|" + dr["PUR_RATE"].ToString().Trim() + "|" + dr["MRP"].ToString().Trim() + "|" +
                        dr["EXPIRED"].ToString().Trim() + "|" + dr["EXP_UPTO_90"].ToString().Trim() + "|" + dr["REMARK"].ToString().Trim() + Environment.NewLine +
                        "");
                }

                // Same fixed-name overwrite as the other exports, with prefix SAS. Main calls this
                // export only when it received three or more arguments.
                File.WriteAllText("SAS" + "88888" + "30042021" + ".txt", Convert.ToString(sb));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        #endregion
    }
}
