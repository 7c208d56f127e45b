/*
 * Report item whose constructor tags its Type as LABEL.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIALabel : ZALVATIAItem
    {
        public ZALVATIALabel()
        {
            this.Type = eReportingItemTypes.LABEL;
        }
    }
}
