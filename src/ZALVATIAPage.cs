/*
 * Report item whose constructor tags its Type as PAGE.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIAPage : ZALVATIAItem
    {
        public ZALVATIAPage()
        {
            this.Type = eReportingItemTypes.PAGE;
        }
    }
}
