/*
 * Report item tagged IMAGE in its constructor that also carries a System.Drawing Image.
 */
using System;
using System.Drawing;

namespace ZALVATIA.Reporting.Shared
{
    public class ZALVATIAImage : ZALVATIAItem
    {
        private Image _Image;
        /// <summary>
        /// Stores whatever is assigned, including null.
        /// </summary>
        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public ZALVATIAImage()
        {
            this.Type = eReportingItemTypes.IMAGE;
        }
    }
}
