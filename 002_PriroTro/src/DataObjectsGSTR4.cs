/*
 * Defines the object tree of a GSTR-4 return: a root with b2b and cdnr lists and one txos object.
 * It lives in its own namespace, so class names such as inv or nt do not clash with the GSTR-1
 * types. Member names are used as they stand.
 */
using System.Collections.Generic;

namespace DataObjectsGSTR4
{
    public class GSTR4
    {
        public string gstin { get; set; }
        public string fp { get; set; }
        public string version { get; set; }
        public string hash { get; set; }
        public List<b2b> b2b { get; set; }
        public List<cdnr> cdnr { get; set; }
        public txos txos { get; set; }
    }

    public class b2b
    {
        public string ctin { get; set; }
        public List<inv> inv { get; set; }
    }

    public class inv
    {
        public string inum { get; set; }
        public string idt { get; set; }
        public decimal val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string inv_typ { get; set; }
        /// <summary>
        /// inv here adds a flag member that the GSTR-1 inv does not have.
        /// </summary>
        public string flag { get; set; }
        public List<itms> itms { get; set; }
    }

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

    public class cdnr
    {
        public string ctin { get; set; }
        public List<nt> nt { get; set; }
    }

    /// <summary>
    /// nt adds inum, idt, sply_ty and flag to the GSTR-1 note shape, and drops pos and inv_typ.
    /// </summary>
    public class nt
    {
        public string nt_num { get; set; }
        public string nt_dt { get; set; }
        public string inum { get; set; }
        public string ntty { get; set; }
        public string sply_ty { get; set; }
        public string rchrg { get; set; }
        public string idt { get; set; }
        public decimal val { get; set; }
        public string flag { get; set; }
        public List<cdnr_itms> itms { get; set; }
    }

    public class cdnr_itms
    {
        public int num { get; set; }
        public cdnr_itm_det itm_det { get; set; }
    }

    /// <summary>
    /// Declared on its own rather than derived from itm_det, and it lists samt before camt.
    /// </summary>
    public class cdnr_itm_det
    {
        public decimal txval { get; set; }
        public int rt { get; set; }
        public decimal iamt { get; set; }
        public decimal samt { get; set; }
        public decimal camt { get; set; }
        public decimal csamt { get; set; }
    }

    /// <summary>
    /// txos holds rate-wise rows of turnover with samt and camt only, with no igst or cess member.
    /// </summary>
    public class txos
    {
        public List<txos_itms> itms { get; set; }
    }

    public class txos_itms
    {
        public int rt { get; set; }
        public decimal trnovr { get; set; }
        public decimal samt { get; set; }
        public decimal camt { get; set; }
    }
}
