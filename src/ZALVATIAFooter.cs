/*
 * Report item whose constructor tags its Type as FOOTER.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIAFooter : ZALVATIAItem
    {
        public ZALVATIAFooter()
        {
            this.Type = eReportingItemTypes.FOOTER;
        }
    }
}
