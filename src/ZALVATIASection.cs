/*
 * Report item tagged SECTION that adds two boolean flags, both false by default.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIASection : ZALVATIAItem
    {
        public ZALVATIASection()
        {
            this.Type = eReportingItemTypes.SECTION;
        }

        public bool Export { get; set; }
        public bool FirstRowHeader { get; set; }
    }
}
