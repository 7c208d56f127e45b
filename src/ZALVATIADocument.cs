using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZALVATIA.Reporting.Shared
{
    /// <summary>
    /// Project System Document
    /// </summary>
    public class ZALVATIADocument : ZALVATIAItem, IXmlSerializable
    {

        #region "============= enums ==========="

        /// <summary>
        /// page formats
        /// </summary>
        public enum ePageSizes : int
        {
            /// <summary>
            /// Sizes are whole millimetres, matching the default MILLIMETER style unit. The
            /// defaults describe an A4 sheet upright.
            /// </summary>
            A4_HEIGHT = 297,
            A4_WIDTH = 210
        }

        /// <summary>
        /// page orientations
        /// </summary>
        public enum ePageOrientations : int
        {
            /// <summary>
            /// The field behind Orientation starts at PORTRAIT, the first member. The constructor's
            /// PORTRAIT assignment therefore swaps nothing.
            /// </summary>
            PORTRAIT,
            LANDSCAPE
        }

        /// <summary>
        /// document display styles
        /// </summary>
        public enum eDefaultStyles : int
        {
            NONE,
            STYLE1,
            STYLE2,
        }

        #endregion


        #region "============= public properties ==========="

        /// <summary>
        /// page height
        /// </summary>
        public Int32 Height { get; set; } = 0;

        /// <summary>
        /// page width
        /// </summary>
        public Int32 Width { get; set; } = 0;

        /// <summary>
        /// page top margin
        /// </summary>
        public Int32 MarginPaperTop { get; set; } = 0;

        /// <summary>
        /// page bottom margin
        /// </summary>
        public Int32 MarginPaperBottom { get; set; } = 0;

        /// <summary>
        /// page left margin
        /// </summary>
        public Int32 MarginPaperLeft { get; set; } = 0;

        /// <summary>
        /// page right margin
        /// </summary>
        public Int32 MarginPaperRight { get; set; } = 0;

        /// <summary>
        /// page margin
        /// </summary>
        public Int32 MarginPaper { set { MarginPaperTop = MarginPaperRight = MarginPaperBottom = MarginPaperLeft = value; } }

        /// <summary>
        /// Header of current document
        /// </summary>
        public ZALVATIAHeader Header { get; set; }

        /// <summary>
        /// Footer of current document
        /// </summary>
        public ZALVATIAFooter Footer { get; set; }

        /// <summary>
        /// Pages of current document
        /// </summary>
        public IList<ZALVATIAPage> Pages { get { return SubItems.OfType<ZALVATIAPage>().ToList(); } }

        /// <summary>
        /// Page orietation
        /// </summary>
        public ePageOrientations Orientation
        {
            // Orientation only records which of Width and Height is the longer side. Set the
            // dimensions first, then the orientation.
            get { return _Orientation; }
            set
            {
                // Width and Height are swapped only when the value really changes, so setting the
                // same orientation twice is harmless. Example: 210 x 297 becomes 297 x 210 on
                // switching to LANDSCAPE.
                if (_Orientation != value)
                {
                    var SwapTemp = Width;
                    Width = Height;
                    Height = SwapTemp;
                }

                _Orientation = value;
            }
        }
        private ePageOrientations _Orientation;

        /// <summary>
        /// Displaying document style
        /// </summary>
        public eDefaultStyles DefaultStyle { get; set; }

        #endregion


        #region "============= internal properties ==========="

        /// <summary>
        /// Index of every registered item in the tree, keyed by Name. Names must be unique across
        /// the whole document, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private IDictionary<string, ZALVATIAItem> _lGlobalItems = new Dictionary<string, ZALVATIAItem>();

        #endregion



        #region "============= constructors ==========="

        public ZALVATIADocument()
        {
            Name = "ZALVATIADocument";
            Type = eReportingItemTypes.DOCUMENT;

            // Header and Footer are not in SubItems, so they are neither Pages nor written with
            // the sub items. They are registered by hand below and serialized separately.
            Header = new ZALVATIAHeader();
            Header.Parent = this;
            Header.Name = "Header";
            Header.Style.Height = 10;
            Header.Style.OverflowY = true;
            Header.Style.CssClass = "header";

            Footer = new ZALVATIAFooter();
            Footer.Parent = this;
            Footer.Name = "Footer";
            // The footer height of 10 is subtracted from every page height in calculateLayout.
            Footer.Style.Height = 10;
            Footer.Style.OverflowY = true;
            Footer.Style.CssClass = "footer";

            // Registered directly because the document is their parent and no Added notification
            // is raised for them.
            _lGlobalItems.Add(Header.Name, Header);
            _lGlobalItems.Add(Footer.Name, Footer);

            // Height and Width must be set before Orientation, because the orientation setter
            // swaps whatever values are present.
            Height = (Int32)ePageSizes.A4_HEIGHT;
            Width = (Int32)ePageSizes.A4_WIDTH;
            Orientation = ePageOrientations.PORTRAIT;

            DefaultStyle = eDefaultStyles.NONE;

        }

        #endregion


        #region "=============  public functions (overriden) ==========="

        /// <summary>
        /// Add a new page
        /// </summary>
        public virtual ZALVATIAPage AddPage()
        {
            // Builds a page, attaches it to the document, recomputes the layout of every page and
            // registers the new page by name.
            ZALVATIAPage NewItem = new ZALVATIAPage();
            NewItem.Style.OverflowY = true;

            // The page is added before naming, so Count - 1 is its own index. The first page gets
            // the suffix "Page_0".
            this.SubItems.Add(NewItem);
            NewItem.Name = this.Name + "-Page_" + (this.SubItems.Count - 1);
            // Name is set while Parent is still null, so the rename notification reaches no one.
            // The page is then registered once, under its final name, by ZALVATIAItem_Added.
            NewItem.Parent = this;


            // Recomputes the size and padding of every page, not just the new one.
            calculateLayout();

            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }

        /// <summary>
        /// Import an existing page
        /// </summary>
        public virtual void ImportPage(ZALVATIAPage page, int InsertAt = 0)
        {
            // The page keeps its existing Name and goes in at InsertAt among the SubItems. If
            // another registered item already uses that name, registration throws after the page
            // has already been attached.
            page.Style.OverflowY = true;

            this.SubItems.Insert(InsertAt, page);
            page.Parent = this;

            calculateLayout();

            ZALVATIAItem_Added(page);
        }

        /// <summary>
        /// Add a page break section
        /// </summary>
        /// <returns></returns>
        [Obsolete("Utilizzare la collection di Pages")]
        public ZALVATIASection addPageBreak()
        {
            // AddSection registers the section under its first name. Renaming it here moves the
            // registry entry through ZALVATIAItem_Renamed.
            ZALVATIASection NewItem = AddSection();
            NewItem.Name = Name + "-PageBreak_" + (this.SubItems.Count - 1);
            NewItem.Style.PageBreak = true;
            NewItem.Style.BorderTopStyle = ZALVATIAItemStyle.eBorderStyle.DASHED;
            NewItem.Style.BorderTop = 2;
            NewItem.Style.BorderColor = "#808080";
            NewItem.Style.MarginTop = 2;
            NewItem.Style.MarginBottom = 2;

            return NewItem;
        }


        internal override void ZALVATIAItem_Added(ZALVATIAItem Item)
        {
            // The document is the root of the tree, so notifications stop here. Throws if an item
            // with the same Name is already registered.
            _lGlobalItems.Add(Item.Name, Item);
        }

        internal override void ZALVATIAItem_Removed(ZALVATIAItem Item)
        {
            _lGlobalItems.Remove(Item.Name);
        }

        internal override void ZALVATIAItem_Renamed(string OldName, ZALVATIAItem Item)
        {
            // Removes the old key before adding the new one, so that renaming an item to its own
            // name still works.
            _lGlobalItems.Remove(OldName);
            _lGlobalItems.Add(Item.Name, Item);
        }

        /// <summary>
        /// item from global list
        /// </summary>
        /// <param name="ItemName"></param>
        public ZALVATIAItem this[string ItemName] { get { return _lGlobalItems[ItemName]; } }

        /// <summary>
        /// calculate width and height parameters
        /// </summary>
        public void calculateLayout()
        {
            // Derives the page sizes from the paper size and margins. Call it again after changing
            // Width, Height, margins or the footer height.
            this.Style.Width = this.Width;

            // Example: width 210 with left and right margins of 10 gives 190.
            Header.Style.Width = this.Width - (this.MarginPaperLeft + this.MarginPaperRight);
            Footer.Style.Width = this.Width - (this.MarginPaperLeft + this.MarginPaperRight);

            foreach (ZALVATIAPage iPage in this.Pages)
            {
                iPage.Style.Width = this.Width - (this.MarginPaperLeft + this.MarginPaperRight);
                // Example: height 297 with top and bottom margins of 10 gives 277. The line
                // further down then subtracts the footer height of 10, giving 267.
                iPage.Style.Height = this.Height - (this.MarginPaperTop + this.MarginPaperBottom);

                // The paper margins become padding inside each page. Bottom padding is not set,
                // because the footer height is taken from the page height instead.
                iPage.Style.PaddingTop = this.MarginPaperTop;
                iPage.Style.PaddingLeft = this.MarginPaperLeft;
                iPage.Style.PaddingRight = this.MarginPaperRight;

                iPage.Style.Height -= Footer.Style.Height;
            }
        }

        #endregion

        #region "============= serialization/deser functions ==========="

        /// <summary>
        /// Writes three sibling elements in a fixed order: the document body, the header, then the
        /// footer. ReadXml reads them back in the same order.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // Serializza la classe base
            writer.WriteStartElement(this.GetType().Name);
            base.WriteXml(writer);
            writer.WriteEndElement();

            // Serializza l'Header
            writer.WriteStartElement(this.Header.GetType().Name);
            this.Header.WriteXml(writer);
            writer.WriteEndElement();

            // Serializza il Footer
            writer.WriteStartElement(this.Footer.GetType().Name);
            this.Footer.WriteXml(writer);
            writer.WriteEndElement();
        }

        public void ReadXml(XmlReader reader)
        {
            // Deserializza la classe base
            reader.ReadStartElement(this.GetType().Name);
            reader.MoveToContent();
            // ReadSubtree confines the base reader to the document element, so the header and
            // footer are read with separate subtrees.
            base.ReadXml(reader.ReadSubtree());

            // Deserializza l'Header
            reader.ReadToFollowing(this.Header.GetType().Name);
            this.Header.ReadXml(reader.ReadSubtree());

            // Deserializza il Footer
            reader.ReadToFollowing(this.Footer.GetType().Name);
            this.Footer.ReadXml(reader.ReadSubtree());

        }

        /// <summary>
        /// Return XmlSchema
        /// </summary>
        /// <returns>  <cref="XmlSchema"/>  </returns>
        public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Serializza il documento in uno stream
        /// </summary>
        /// <returns>  <cref="MemoryStream"/>  </returns>
        public MemoryStream serialize()
        {
            // This goes through IXmlSerializable, so the output is whatever WriteXml produces. The
            // stream is returned positioned at its end, so callers must rewind it before reading.
            XmlSerializer Serializer = new XmlSerializer(this.GetType());
            MemoryStream stream = new MemoryStream();

            Serializer.Serialize(stream, this);

            return stream;

        }

        /// <summary>
        /// Deserializza un XmlReader in un ZALVATIADocument
        /// </summary>
        /// <param name="reader"> <cref="XmlReader"/> </param>
        /// <returns></returns>
        public static ZALVATIADocument deserialize(XmlReader reader)
        {
            // Runs the parameterless constructor first, so Header, Footer and their registry
            // entries exist before ReadXml fills them in.
            XmlSerializer Deserializer = new XmlSerializer(typeof(ZALVATIADocument));
            return (ZALVATIADocument)Deserializer.Deserialize(reader);
        }

        #endregion
    }
}
