namespace PriroTro
{
    /// <summary>
    /// Filters a report asks for; NONE (the default) means no filter.
    /// </summary>
    public enum ReportParameterType
    {
        NONE,
        REG_UNREG,
        STATE_CENTRAL,
        CASH_CREDIT,
        CUSTOMER,
        SUPPLIER,
        COMPANY,
        ITEMS,
        HSN,
        DOCTOR,
        GST_RATE,
        SALE_SERIES,
        PURCHASE_SERIES
    }
}
