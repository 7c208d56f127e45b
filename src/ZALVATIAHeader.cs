/*
 * Report item whose constructor tags its Type as HEADER.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIAHeader : ZALVATIAItem
    {
        public ZALVATIAHeader()
        {
            this.Type = eReportingItemTypes.HEADER;
        }
    }
}
