/*
 * Defines the object tree of a GSTR-1 return: one GSTR1 root holding lists of sections. Each
 * section nests parties, invoices or notes, then numbered item lines with their tax amounts.
 * Member names are lower-case and used as they stand. With default serializer settings a
 * property's name is its name in the serialized text, so renaming one changes the output.
 */
using System.Collections.Generic;

// The GSTR-1 export edits the serialized text, so member order here is part of the format:
// GSTR1 ends with b2cl, b2cs, nil, doc_issue, hsn; nil and doc_issue have one member each; hsn
// holds data, hsn_b2b, hsn_b2c in that order.
namespace DataObjectsGSTR1
{
    /// <summary>
    /// The root. gstin, fp, version and hash are plain strings, and each section sits beside them
    /// as a list or a single object.
    /// </summary>
    public class GSTR1
    {
        public string gstin { get; set; }
        public string fp { get; set; }
        public string version { get; set; }
        public string hash { get; set; }
        /// <summary>
        /// One b2b entry per ctin, holding that party's invoices.
        /// </summary>
        public List<b2b> b2b { get; set; }
        public List<cdnr> cdnr { get; set; }
        public List<b2cl> b2cl { get; set; }
        public List<b2cs> b2cs { get; set; }
        public nil nil { get; set; }
        public doc_issue doc_issue { get; set; }
        public hsn hsn { get; set; }
    }

    public class b2b
    {
        public string ctin { get; set; }
        public List<inv> inv { get; set; }
    }

    /// <summary>
    /// An invoice of the b2b section. val is the invoice total and itms holds its numbered lines.
    /// </summary>
    public class inv
    {
        public string inum { get; set; }
        public string idt { get; set; }
        public decimal val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string inv_typ { get; set; }
        public List<itms> itms { get; set; }
    }

    /// <summary>
    /// Pairs a line number with that line's amounts. itm_det keeps rt as a whole number, unlike the
    /// decimal rt in data.
    /// </summary>
    public class itms
    {
        public int num { get; set; }
        public itm_det itm_det { get; set; }
    }

    public class itm_det
    {
        public decimal txval { get; set; }
        public int rt { get; set; }
        public decimal iamt { get; set; }
        public decimal camt { get; set; }
        public decimal samt { get; set; }
        public decimal csamt { get; set; }
    }

    /// <summary>
    /// b2cl groups invoices by pos rather than ctin. Its line detail carries only iamt and csamt,
    /// without camt or samt.
    /// </summary>
    public class b2cl
    {
        public string pos { get; set; }
        public List<b2cl_inv> inv { get; set; }
    }

    public class b2cl_inv
    {
        public string inum { get; set; }
        public string idt { get; set; }
        public decimal val { get; set; }
        public List<b2cl_itms> itms { get; set; }
    }

    public class b2cl_itms
    {
        public int num { get; set; }
        public b2cl_itm_det itm_det { get; set; }
    }

    public class b2cl_itm_det
    {
        public decimal txval { get; set; }
        public int rt { get; set; }
        public decimal iamt { get; set; }
        public decimal csamt { get; set; }
    }

    /// <summary>
    /// A flat b2cs row with no invoice or party. Each row carries rate, type, pos, supply type and
    /// amounts.
    /// </summary>
    public class b2cs
    {
        public int rt { get; set; }
        public string typ { get; set; }
        public string pos { get; set; }
        public decimal txval { get; set; }
        public string sply_ty { get; set; }
        public decimal iamt { get; set; }
        public decimal csamt { get; set; }
        public decimal camt { get; set; }
        public decimal samt { get; set; }
    }

    /// <summary>
    /// Notes of the cdnr section, grouped per ctin like b2b.
    /// </summary>
    public class cdnr
    {
        public string ctin { get; set; }
        public List<nt> nt { get; set; }
    }

    /// <summary>
    /// nt mirrors inv with note fields: nt_num, nt_dt, ntty.
    /// </summary>
    public class nt
    {
        public string nt_num { get; set; }
        public string nt_dt { get; set; }
        public string ntty { get; set; }
        public decimal val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string inv_typ { get; set; }
        public List<cdnr_itms> itms { get; set; }
    }

    public class cdnr_itms
    {
        public int num { get; set; }
        public cdnr_itm_det itm_det { get; set; }
    }

    /// <summary>
    /// Adds no members. It carries the same six amounts as itm_det under its own type name.
    /// </summary>
    public class cdnr_itm_det : itm_det { }

    /// <summary>
    /// A single object, not a list, wrapping the nil rows.
    /// </summary>
    public class nil
    {
        public List<nil_inv> inv { get; set; }
    }

    public class nil_inv
    {
        public string sply_ty { get; set; }
        public decimal expt_amt { get; set; }
        public decimal nil_amt { get; set; }
        public decimal ngsup_amt { get; set; }
    }

    /// <summary>
    /// doc_issue wraps a list of document kinds. Each doc_det holds numbered docs ranges, with from
    /// and to kept as strings.
    /// </summary>
    public class doc_issue
    {
        public List<doc_det> doc_det { get; set; }
    }

    public class doc_det
    {
        public int doc_num { get; set; }
        public string doc_typ { get; set; }
        public List<docs> docs { get; set; }
    }

    public class docs
    {
        public int num { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public int totnum { get; set; }
        public int cancel { get; set; }
        public int net_issue { get; set; }
    }

    /// <summary>
    /// The three lists share the same row shape through data.
    /// </summary>
    public class hsn
    {
        public List<data> data { get; set; }
        public List<hsn_b2b> hsn_b2b { get; set; }
        public List<hsn_b2c> hsn_b2c { get; set; }
    }

    public class data
    {
        public int num { get; set; }
        public string hsn_sc { get; set; }
        public string uqc { get; set; }
        public decimal qty { get; set; }
        /// <summary>
        /// rt is decimal here, while the invoice item types use int.
        /// </summary>
        public decimal rt { get; set; }
        public decimal txval { get; set; }
        public decimal iamt { get; set; }
        public decimal samt { get; set; }
        public decimal camt { get; set; }
        public decimal csamt { get; set; }
    }

    /// <summary>
    /// hsn_b2b and hsn_b2c add nothing to data. They exist so each list has its own element type.
    /// </summary>
    public class hsn_b2b : data { }

    public class hsn_b2c : data { }
}
