/*
 * A report date range whose from and to dates are set once and only read afterwards.
 */
using System;

namespace PriroTro
{
    public class Period
    {
        public Period(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
        }

        public DateTime FromDate { get; }
        public DateTime ToDate { get; }
    }
}
