using System;
using System.Text.Json;

namespace ZALVATIA.Reporting.Shared
{
    /// <summary>
    /// Style for reportings items.
    /// Margin have higher priority than padding.
    /// </summary>
    public class ZALVATIAItemStyle
    {
        /// <summary>
        /// Label style dimensions
        /// </summary>
        public enum eUnits : Int32
        {
            /// <summary>
            /// Pixel
            /// </summary>
            PIXEL,

            /// <summary>
            /// Millimeter
            /// </summary>
            MILLIMETER,

            /// <summary>
            /// Percentage of parent container
            /// </summary>
            PERCENTAGE
        }

        /// <summary>
        /// Label style next element ad displayed
        /// </summary>
        public enum eNextElement : Int32
        {
            /// <summary>
            /// Undefined position
            /// </summary>
            UNDEFINED,

            /// <summary>
            /// Next to current item
            /// </summary>
            NEXTTO,

            /// <summary>
            /// Vertical alignment: next item will be displayed under current item
            /// </summary>
            UNDERIT,
        }

        /// <summary>
        /// Label style horizontal alignment
        /// Default horizontal aligment is LEFT but it can be overriden by class specific underscoring (TABLECELL -> CENTER | LABEL -> JUSTIFY)
        /// </summary>
        public enum eHAlign : Int32
        {
            /// <summary>
            /// Undefined horizontal alignment
            /// </summary>
            UNDEFINED,

            /// <summary>
            /// Left horizontal alignment
            /// </summary>
            LEFT,

            /// <summary>
            /// Centered horizontal alignment
            /// </summary>
            CENTER,

            /// <summary>
            /// Right horizontal alignment
            /// </summary>
            RIGHT,

            /// <summary>
            /// Justified horizontal alignment
            /// </summary>
            JUSTIFY
        }

        /// <summary>
        /// Label style vertical alignment
        /// </summary>
        public enum eVAlign : Int32
        {
            /// <summary>
            /// Undefined vertical alignment
            /// </summary>
            UNDEFINED,

            /// <summary>
            /// Top vertical alignment
            /// </summary>
            TOP,

            /// <summary>
            /// Centered vertical alignment
            /// </summary>
            CENTER,

            /// <summary>
            /// Bottom vertical alignment
            /// </summary>
            BOTTOM
        }

        /// <summary>
        /// Label style font alignment
        /// </summary>
        public enum eFontStyle : Int32
        {
            /// <summary>
            /// Undefined font style
            /// </summary>
            UNDEFINED,

            /// <summary>
            /// Bold font style
            /// </summary>
            BOLD,

            /// <summary>
            /// Italic font style
            /// </summary>
            ITALIC,

            /// <summary>
            /// Underline font style
            /// </summary>
            UNDERLINE
        }

        /// <summary>
        /// Label style border
        /// </summary>
        public enum eBorderStyle : Int32
        {
            /// <summary>
            /// Undefined border style
            /// </summary>
            UNDEFINED,

            /// <summary>
            /// Solid border style
            /// </summary>
            SOLID,

            /// <summary>
            /// Dashed border style
            /// </summary>
            DASHED
        }

        /// <summary>
        /// Label size mesuring unit used to define container size and/or position
        /// </summary>
        public eUnits Unit { get; set; }

        /// <summary>
        /// Label width size
        /// </summary>
        public float? Width { get; set; }

        /// <summary>
        /// Label height size
        /// </summary>
        public float? Height { get; set; }

        /// <summary>
        /// Label horizontal alignment
        /// </summary>
        public eHAlign HAlign { get; set; }

        /// <summary>
        /// Label vertical alignment
        /// </summary>
        public eVAlign VAlign { get; set; }

        /// <summary>
        /// Label background color
        /// </summary>
        public string BackColor { get; set; }

        /// <summary>
        /// Label font family
        /// </summary>
        public string FontFamily { get; set; }

        /// <summary>
        /// Label font style
        /// </summary>
        public eFontStyle FontStyle { get; set; }

        /// <summary>
        /// Label font size
        /// </summary>
        public Int32 FontSize { get; set; }

        /// <summary>
        /// Label font color
        /// </summary>
        public string FontColor { get; set; }

        /// <summary>
        /// Label top border style
        /// </summary>
        public eBorderStyle BorderTopStyle { get; set; }

        /// <summary>
        /// Label top border size
        /// </summary>
        public Int32 BorderTop { get; set; }

        /// <summary>
        /// Label bottom border style
        /// </summary>
        public eBorderStyle BorderBottomStyle { get; set; }

        /// <summary>
        /// Label bottom border size
        /// </summary>
        public Int32 BorderBottom { get; set; }

        /// <summary>
        /// Label left border style
        /// </summary>
        public eBorderStyle BorderLeftStyle { get; set; }

        /// <summary>
        /// Label left border size
        /// </summary>
        public Int32 BorderLeft { get; set; }

        /// <summary>
        /// Label right border style
        /// </summary>
        public eBorderStyle BorderRightStyle { get; set; }

        /// <summary>
        /// Label right border size
        /// </summary>
        public Int32 BorderRight { get; set; }

        /// <summary>
        /// Label border style
        /// </summary>
        public eBorderStyle BorderStyle { set { BorderTopStyle = BorderRightStyle = BorderBottomStyle = BorderLeftStyle = value; } }

        /// <summary>
        /// Label border size
        /// </summary>
        public Int32 Border { set { BorderTop = BorderRight = BorderBottom = BorderLeft = value; } }

        /// <summary>
        /// Label border color
        /// </summary>
        public string BorderColor { get; set; }

        /// <summary>
        /// Label top margin
        /// </summary>
        public Int32 MarginTop { get; set; }

        /// <summary>
        /// Label bottom margin
        /// </summary>
        public Int32 MarginBottom { get; set; }

        /// <summary>
        /// Label left margin
        /// </summary>
        public Int32 MarginLeft { get; set; }

        /// <summary>
        /// Label right margin
        /// </summary>
        public Int32 MarginRight { get; set; }

        /// <summary>
        /// Label margin
        /// </summary>
        public Int32 Margin { set { MarginTop = MarginRight = MarginBottom = MarginLeft = value; } }

        /// <summary>
        /// Label top padding
        /// </summary>
        public Int32 PaddingTop { get; set; }

        /// <summary>
        /// Label bottom padding
        /// </summary>
        public Int32 PaddingBottom { get; set; }

        /// <summary>
        /// Label left padding
        /// </summary>
        public Int32 PaddingLeft { get; set; }

        /// <summary>
        /// Label right padding
        /// </summary>
        public Int32 PaddingRight { get; set; }

        /// <summary>
        /// Label padding
        /// </summary>
        public Int32 Padding { set { PaddingTop = PaddingRight = PaddingBottom = PaddingLeft = value; } }

        /// <summary>
        /// Page break before displaying the current item
        /// </summary>
        public bool PageBreak { get; set; }

        /// <summary>
        /// Overflow propery, when autoscroll is present
        /// </summary>
        public bool OverflowY { get; set; }

        /// <summary>
        /// CSS class for online display. It overrides all other style properties.
        /// </summary>
        public string CssClass { get; set; }

        /// <summary>
        /// Unset values are empty strings, zero or UNDEFINED. mergeStyle treats these as "not set".
        /// </summary>
        public ZALVATIAItemStyle()
        {
            Unit = eUnits.MILLIMETER;
            BackColor = string.Empty;
            FontFamily = string.Empty;
            FontColor = string.Empty;
            BorderColor = string.Empty;
            CssClass = string.Empty;

            HAlign = eHAlign.UNDEFINED;
            VAlign = eVAlign.UNDEFINED;
        }

        public static ZALVATIAItemStyle Clone(ZALVATIAItemStyle style)
        {
            // Deep copy made by a JSON round trip. Write-only shorthands such as Border, Margin
            // and Padding have no getter and are not serialized, but the per-side values behind
            // them are.
            return JsonSerializer.Deserialize<ZALVATIAItemStyle>(JsonSerializer.Serialize(style));
        }

        /// <summary>
        /// Returns an empty string for an enum value outside the three known units.
        /// </summary>
        public string getUnitString()
        {
            string returnvalue = string.Empty;

            switch (this.Unit)
            {
                case eUnits.MILLIMETER:
                    returnvalue = "mm";
                    break;

                case eUnits.PIXEL:
                    returnvalue = "px";
                    break;

                case eUnits.PERCENTAGE:
                    returnvalue = "%";
                    break;
            }

            return returnvalue;
        }

        /// <summary>
        /// Copies only the values that are set in the given style onto this one, and returns this
        /// style for chaining. A zero, empty or UNDEFINED value cannot override a set value. Unit,
        /// PageBreak, OverflowY and CssClass are never merged.
        /// </summary>
        public ZALVATIAItemStyle mergeStyle(ZALVATIAItemStyle style)
        {
            // Width and Height are nullable, so here only null counts as unset and an explicit 0
            // is copied.
            if (style.Width != null)
                this.Width = style.Width;

            if (style.Height != null)
                this.Height = style.Height;

            if (!style.HAlign.Equals(eHAlign.UNDEFINED))
                this.HAlign = style.HAlign;

            if (!style.VAlign.Equals(eVAlign.UNDEFINED))
                this.VAlign = style.VAlign;

            // The check is against string.Empty, so a null value counts as set and overwrites this
            // style's value with null.
            if (style.BackColor != string.Empty)
                this.BackColor = style.BackColor;

            if (style.FontFamily != string.Empty)
                this.FontFamily = style.FontFamily;

            if (!style.FontStyle.Equals(eFontStyle.UNDEFINED))
                this.FontStyle = style.FontStyle;

            if (!style.FontSize.Equals(0))
                this.FontSize = style.FontSize;

            if (style.FontColor != string.Empty)
                this.FontColor = style.FontColor;

            if (!style.BorderTopStyle.Equals(eBorderStyle.UNDEFINED))
                this.BorderTopStyle = style.BorderTopStyle;

            if (!style.BorderRightStyle.Equals(eBorderStyle.UNDEFINED))
                this.BorderRightStyle = style.BorderRightStyle;

            if (!style.BorderBottomStyle.Equals(eBorderStyle.UNDEFINED))
                this.BorderBottomStyle = style.BorderBottomStyle;

            if (!style.BorderLeftStyle.Equals(eBorderStyle.UNDEFINED))
                this.BorderLeftStyle = style.BorderLeftStyle;

            if (!style.BorderTop.Equals(0))
                this.BorderTop = style.BorderTop;

            if (!style.BorderRight.Equals(0))
                this.BorderRight = style.BorderRight;

            if (!style.BorderBottom.Equals(0))
                this.BorderBottom = style.BorderBottom;

            if (!style.BorderLeft.Equals(0))
                this.BorderLeft = style.BorderLeft;

            if (style.BorderColor != string.Empty)
                this.BorderColor = style.BorderColor;

            if (!style.MarginTop.Equals(0))
                this.MarginTop = style.MarginTop;

            if (!style.MarginRight.Equals(0))
                this.MarginRight = style.MarginRight;

            if (!style.MarginBottom.Equals(0))
                this.MarginBottom = style.MarginBottom;

            if (!style.MarginLeft.Equals(0))
                this.MarginLeft = style.MarginLeft;

            if (!style.PaddingTop.Equals(0))
                this.PaddingTop = style.PaddingTop;

            if (!style.PaddingRight.Equals(0))
                this.PaddingRight = style.PaddingRight;

            if (!style.PaddingBottom.Equals(0))
                this.PaddingBottom = style.PaddingBottom;

            if (!style.PaddingLeft.Equals(0))
                this.PaddingLeft = style.PaddingLeft;

            return this;
        }

        /// <summary>
        /// The setters return this so that calls can be chained.
        /// </summary>
        public ZALVATIAItemStyle SetWidth(float width)
        {
            this.Width = width;
            return this;
        }
        public ZALVATIAItemStyle SetHeight(float height)
        {
            this.Height = height;
            return this;
        }
        public ZALVATIAItemStyle SetBackColor(string hexcolor)
        {
            this.BackColor = hexcolor;
            return this;
        }
        public ZALVATIAItemStyle SetFontSize(Int32 fontsize)
        {
            this.FontSize = fontsize;
            return this;
        }
        public ZALVATIAItemStyle SetHAlign(eHAlign hAlign)
        {
            this.HAlign = hAlign;
            return this;
        }
    }
}
