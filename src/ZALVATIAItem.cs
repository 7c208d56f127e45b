/*
 * Defines the abstract base for every node of a report tree: a name, a text value, a style and an
 * ordered list of child items. The Add methods create a child, name it after the parent's name
 * plus a per-parent index, attach it and report it upward. Added, Removed and Renamed
 * notifications climb the Parent chain until an override handles them, which ZALVATIADocument does
 * to keep its name registry. WriteXml writes Name, Value, Style, the fields of the concrete type
 * and then each child. ReadXml reads the same layout back and rebuilds the children from their
 * Type attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZALVATIA.Reporting.Shared
{

    /// <summary>
    /// Prototype for every elements
    /// </summary>
    [Serializable()]
    public abstract class ZALVATIAItem : IXmlSerializable
    {
        /// <summary> 
        /// Global parent object
        /// </summary>
        [XmlIgnore]
        public ZALVATIAItem Parent { get; set; }

        /// <summary>
        /// name of current item
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                // A rename is reported only when the old name is not empty. The first name given
                // to a new item raises nothing, so the Add methods name children before or without
                // a notification. Any later assignment is reported, even one that reuses the same
                // name.
                string OldName = _Name;
                _Name = value;
                if (!OldName.Equals(string.Empty))
                {
                    ZALVATIAItem_Renamed(OldName, this);
                }
            }
        }
        /// <summary>
        /// Starting as string.Empty makes the first assignment skip the rename notification above.
        /// </summary>
        private string _Name = string.Empty;

        /// <summary>
        /// Text content of current item
        /// </summary>
        public string Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
        private string _Value = string.Empty;

        /// <summary>
        ///  Item type
        /// </summary>
        public eReportingItemTypes Type { get; internal set; }

        /// <summary>
        /// Subitems of current item
        /// </summary>
        public IList<ZALVATIAItem> SubItems
        {
            get
            {
                return _SubItems;
            }
        }
        /// <summary>
        /// The getter returns the list itself. Adding to it directly, as ZALVATIADocument.AddPage
        /// does, raises no notification, so such callers must call ZALVATIAItem_Added themselves.
        /// </summary>
        private IList<ZALVATIAItem> _SubItems = new List<ZALVATIAItem>();

        /// <summary>
        /// Style for current item
        /// </summary>
        public virtual ZALVATIAItemStyle Style
        {
            get
            {
                return _Style;
            }

            set
            {
                _Style = value;
            }
        }
        private ZALVATIAItemStyle _Style = new ZALVATIAItemStyle();

        /// <summary>
        /// Type keeps its default here. Each subclass constructor sets it, and ImportItem depends
        /// on that value.
        /// </summary>
        protected ZALVATIAItem()
        {
        }

        /// <summary>
        /// Add an ZALVATIASection to current Collection
        /// </summary>
        /// <returns></returns>
        public virtual ZALVATIASection AddSection()
        {
            ZALVATIASection NewItem = new ZALVATIASection();
            // The name is built from the count before the add, which gives the same index as the
            // Count - 1 used by the other Add methods. A third child of the document is
            // "ZALVATIADocument-Section_2". Indexes come from the current count, so after a
            // removal a new child can get a name that is already in use.
            NewItem.Name = this.Name + "-Section_" + this._SubItems.Count;

            NewItem.Parent = this;
            this._SubItems.Add(NewItem);
            // The call goes to this item's own handler. On a document it registers the child
            // directly; on any other item it forwards to Parent.
            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }

        /// <summary>
        /// Add an ZALVATIALabel to current Collection
        /// </summary>
        /// <returns></returns>
        public virtual ZALVATIALabel AddLabel()
        {
            ZALVATIALabel NewItem = new ZALVATIALabel();
            this._SubItems.Add(NewItem);
            // Parent is still null here, so naming the item notifies no one. Under a page named
            // "ZALVATIADocument-Page_0" the first child label becomes
            // "ZALVATIADocument-Page_0-Label_0".
            NewItem.Name = this.Name + "-Label_" + (this._SubItems.Count - 1);
            NewItem.Parent = this;

            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }

        /// <summary>
        /// Add an ZALVATIAImage to current Collection
        /// </summary>
        /// <returns></returns>
        public virtual ZALVATIAImage AddImage()
        {
            ZALVATIAImage NewItem = new ZALVATIAImage();
            this._SubItems.Add(NewItem);
            NewItem.Name = this.Name + "-Image_" + (this._SubItems.Count-1);
            NewItem.Parent = this;

            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }

        /// <summary>
        /// Add an ZALVATIATable to current Collection
        /// </summary>
        /// <param name="Rows"> Row number </param>
        /// <param name="Columns"> Columns number </param>
        public virtual ZALVATIATable AddTable(int Rows, int Columns)
        {
            ZALVATIATable NewItem = new ZALVATIATable();
            this._SubItems.Add(NewItem);
            NewItem.Name = this.Name + "-Table_" + (this._SubItems.Count - 1);
            NewItem.Parent = this;
            // The table is named, parented and registered before createTable runs. The rows
            // therefore take the table's final name as their prefix, and their notifications can
            // climb through this Parent link.
            ZALVATIAItem_Added(NewItem);

            NewItem.createTable(Rows, Columns);

            return NewItem;
        }

        /// <summary>
        /// Add an ZALVATIATable to current Collection
        /// </summary>
        /// <param name="TextItems"> Rows x Columns x 1 String Matrix with implicit row and columns count </param>
        public virtual ZALVATIATable AddTable(string[,] TextItems)
        {
            ZALVATIATable NewItem = new ZALVATIATable();
            this._SubItems.Add(NewItem);
            NewItem.Name = this.Name + "-Table_" + (this._SubItems.Count - 1);
            NewItem.Parent = this;
            ZALVATIAItem_Added(NewItem);

            // Dimension 0 gives the rows and dimension 1 gives the columns. A [2,3] array builds 2
            // rows of 3 cells, and a [0,n] array builds no rows and copies nothing.
            NewItem.createTable(TextItems.GetLength(0), TextItems.GetLength(1));
            for (Int32 iRow = 0; iRow < TextItems.GetLength(0); iRow++)
            {
                for (Int32 iCol = 0; iCol < TextItems.GetLength(1); iCol++)
                {
                    // The table indexer reaches each cell through its row, so createTable must
                    // already have built the full grid.
                    NewItem[iRow, iCol].Value = TextItems[iRow, iCol];
                }
            }

            return NewItem;
        }

        /// <summary>
        /// Add an ZALVATIALine to current Collection
        /// </summary>
        /// <returns></returns>
        public virtual ZALVATIASection AddLine(ZALVATIAItemStyle.eBorderStyle Style, Int32 Size, string Color)
        {
            ZALVATIASection NewItem = new ZALVATIASection();
            this._SubItems.Add(NewItem);
            // A line is a section with only a top border. Its style is set before registration,
            // but registration does not depend on it.
            NewItem.Name = this.Name + "-Line_" + (this._SubItems.Count - 1);
            NewItem.Parent = this;

            NewItem.Style.BorderTopStyle = Style;
            NewItem.Style.BorderTop = Size;
            NewItem.Style.BorderColor = Color;

            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }

        /// <summary>
        /// Import ZALVATIAItem from other reportings
        /// </summary>
        /// <param name="item"></param>
        public virtual void ImportItem(ZALVATIAItem item)
        {
            // Container types accept the item and leaf types throw. Any other Type value falls to
            // default, which ignores the item without an error.
            switch (this.Type)
            {
                case eReportingItemTypes.DOCUMENT:
                case eReportingItemTypes.PAGE:
                case eReportingItemTypes.HEADER:
                case eReportingItemTypes.FOOTER:
                case eReportingItemTypes.SECTION:
                case eReportingItemTypes.TABLECELL:
                    // Only the item itself is registered through ZALVATIAItem_Added; the document
                    // override adds just that one entry, not the item's descendants. The item
                    // keeps its current Name.
                    this._SubItems.Add(item);
                    item.Parent = this;
                    ZALVATIAItem_Added(item);

                    break;
                case eReportingItemTypes.TABLEROW:
                case eReportingItemTypes.TABLE:
                case eReportingItemTypes.LABEL:
                case eReportingItemTypes.IMAGE:
                    throw new InvalidOperationException();
                default: break;
            }
        }

        /// <summary>
        /// Remove an ZALVATIAItem from children
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual bool RemoveSubitem(ZALVATIAItem item)
        {
            // The removal is reported only when the item was in the list. Its Parent is left as it
            // was, and only the item's own name leaves the document registry.
            bool returnvalue = _SubItems.Remove(item);
            if (returnvalue)
                ZALVATIAItem_Removed(item);
            return returnvalue;
        }

        /// <summary>
        /// The base handlers only forward to Parent. An item with no Parent, such as a detached one
        /// or one not yet attached, drops the notification.
        /// </summary>
        internal virtual void ZALVATIAItem_Added(ZALVATIAItem Item)
        {
            if (Parent != null)
                Parent.ZALVATIAItem_Added(Item);
        }

        internal virtual void ZALVATIAItem_Removed(ZALVATIAItem Item)
        {
            if (Parent != null)
                Parent.ZALVATIAItem_Removed(Item);
        }

        internal virtual void ZALVATIAItem_Renamed(string OldName, ZALVATIAItem Item)
        {
            if (Parent != null)
                Parent.ZALVATIAItem_Renamed(OldName, Item);
        }

        #region "============= serialization/deser functions ==========="

        /// <summary>
        /// Add the Reportings elements to an Xml DocumentElement
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("Name", _Name);
            writer.WriteElementString("Value", _Value);

            // The style is written under a root element named after its runtime type. ReadXml
            // finds it by that same name.
            XmlSerializer Serializer = new XmlSerializer(this.Style.GetType());
            Serializer.Serialize(writer, this.Style);


            // The switch matches on the exact runtime type name. A subclass of one of these types
            // falls to default, and its type-specific fields are not written.
            switch (this.GetType().Name)
            {
                case "ZALVATIADocument":
                    writer.WriteElementString("MarginPaperTop", $"{(this as ZALVATIADocument).MarginPaperTop}");
                    writer.WriteElementString("MarginPaperBottom", $"{(this as ZALVATIADocument).MarginPaperBottom}");
                    writer.WriteElementString("MarginPaperLeft", $"{(this as ZALVATIADocument).MarginPaperLeft}");
                    writer.WriteElementString("MarginPaperRight", $"{(this as ZALVATIADocument).MarginPaperRight}");
                    break;
                case "ZALVATIAImage":
                    MemoryStream ms = new MemoryStream();
                    (this as ZALVATIAImage).Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                    writer.WriteElementString("Image-data", Convert.ToBase64String(ms.ToArray()));
                    break;
                case "ZALVATIATable":
                    writer.WriteElementString("Rows", $"{(this as ZALVATIATable).RowCount}");
                    writer.WriteElementString("Columns", $"{(this as ZALVATIATable).ColumnCount}");
                    break;
                case "ZALVATIATableRow":
                    writer.WriteElementString("Row", $"{(this as ZALVATIATableRow).Row}");
                    break;
                case "ZALVATIATableCell":
                    writer.WriteElementString("Row", $"{(this as ZALVATIATableCell).Row}");
                    writer.WriteElementString("Column", $"{(this as ZALVATIATableCell).Column}");
                    writer.WriteElementString("RowSpan", $"{(this as ZALVATIATableCell).RowSpan}");
                    writer.WriteElementString("ColSpan", $"{(this as ZALVATIATableCell).ColSpan}");
                    break;
                default: break;
            }

            writer.WriteStartElement("SubItems");
            foreach (ZALVATIAItem item in this.SubItems)
            {
                // The wrapper element takes the name of the immediate base type. ReadXml ignores
                // that name and builds the child from the Type attribute written on the next line.
                writer.WriteStartElement(item.GetType().BaseType.Name);
                writer.WriteAttributeString("Type", item.GetType().Name);
                item.WriteXml(writer);
                writer.WriteEndElement();

            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Read n Xml DocumentElement and create current Reportings elements
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {

            var Document = new XmlDocument();
            // The reader holds one item's wrapper element, which becomes DocumentElement, so every
            // lookup below is relative to that item.
            Document.Load(reader);


            // _Name is assigned directly so that loading raises no rename notification. An empty
            // Name element has no child node, so InnerText reads it as "".
            this._Name = Document.DocumentElement.SelectSingleNode("Name").InnerText;
            if (Document.DocumentElement.SelectSingleNode("Value").HasChildNodes)
                this._Value = Document.DocumentElement.SelectSingleNode("Value").FirstChild.Value;
            else
                this._Value = "";

            XmlSerializer Serializer = new XmlSerializer(this.Style.GetType());
            // The deserialized style replaces the current Style object entirely rather than
            // merging into it.
            this.Style = (ZALVATIAItemStyle)Serializer.Deserialize(XmlReader.Create(new StringReader(Document.DocumentElement.SelectSingleNode(this.Style.GetType().Name).OuterXml)));

            switch (this.GetType().Name)
            {
                case "ZALVATIADocument":
                    (this as ZALVATIADocument).MarginPaperTop = int.Parse(Document.DocumentElement.SelectSingleNode("MarginPaperTop").FirstChild.Value);
                    (this as ZALVATIADocument).MarginPaperBottom = int.Parse(Document.DocumentElement.SelectSingleNode("MarginPaperBottom").FirstChild.Value);
                    (this as ZALVATIADocument).MarginPaperLeft = int.Parse(Document.DocumentElement.SelectSingleNode("MarginPaperLeft").FirstChild.Value);
                    (this as ZALVATIADocument).MarginPaperRight = int.Parse(Document.DocumentElement.SelectSingleNode("MarginPaperRight").FirstChild.Value);
                    break;
                case "ZALVATIAImage":
                    MemoryStream ms = new MemoryStream(Convert.FromBase64String(Document.DocumentElement.SelectSingleNode("Image-data").FirstChild.Value));

                    (this as ZALVATIAImage).Image = System.Drawing.Image.FromStream(ms);
                    break;
                case "ZALVATIATable":
                    (this as ZALVATIATable).RowCount = int.Parse(Document.DocumentElement.SelectSingleNode("Rows").FirstChild.Value);
                    (this as ZALVATIATable).ColumnCount = int.Parse(Document.DocumentElement.SelectSingleNode("Columns").FirstChild.Value);
                    break;
                case "ZALVATIATableRow":
                    (this as ZALVATIATableRow).Row = int.Parse(Document.DocumentElement.SelectSingleNode("Row").FirstChild.Value);
                    break;
                case "ZALVATIATableCell":
                    (this as ZALVATIATableCell).Row = int.Parse(Document.DocumentElement.SelectSingleNode("Row").FirstChild.Value);
                    (this as ZALVATIATableCell).Column = int.Parse(Document.DocumentElement.SelectSingleNode("Column").FirstChild.Value);
                    (this as ZALVATIATableCell).RowSpan = int.Parse(Document.DocumentElement.SelectSingleNode("RowSpan").FirstChild.Value);
                    (this as ZALVATIATableCell).ColSpan = int.Parse(Document.DocumentElement.SelectSingleNode("ColSpan").FirstChild.Value);
                    break;
                default: break;
            }

            if (Document.DocumentElement.SelectSingleNode("SubItems").HasChildNodes)
            {
                foreach (XmlNode iSubItem in Document.DocumentElement.SelectSingleNode("SubItems").ChildNodes)
                {
                    ZALVATIAItem CurrentItem = null;

                    // A Type value not listed here leaves CurrentItem null. The next lines then
                    // add a null to SubItems and throw NullReferenceException.
                    switch (iSubItem.Attributes.GetNamedItem("Type").FirstChild.Value)
                    {
                        case "ZALVATIAPage":
                            CurrentItem = new ZALVATIAPage();
                            break;

                        case "ZALVATIASection":
                            CurrentItem = new ZALVATIASection();
                            break;

                        case "ZALVATIALabel":
                            CurrentItem = new ZALVATIALabel();
                            break;

                        case "ZALVATIAImage":
                            CurrentItem = new ZALVATIAImage();
                            break;

                        case "ZALVATIATable":
                            CurrentItem = new ZALVATIATable();
                            break;

                        case "ZALVATIATableRow":
                            CurrentItem = new ZALVATIATableRow();
                            break;

                        case "ZALVATIATableCell":
                            CurrentItem = new ZALVATIATableCell();
                            break;
                        default: break;
                    }

                    // The child is attached and its Parent is set before its ReadXml runs. That
                    // way its own children's Added notifications climb through it to the document
                    // during the recursive read.
                    this.SubItems.Add(CurrentItem);
                    CurrentItem.Parent = this;
                    // Each child is parsed again from its own OuterXml, so its wrapper element
                    // becomes DocumentElement in that call.
                    CurrentItem.ReadXml(XmlReader.Create(new StringReader(iSubItem.OuterXml)));
                    // The child is registered after its subtree has been read. Its descendants are
                    // therefore registered before it, and it is registered under the name just
                    // loaded.
                    ZALVATIAItem_Added(CurrentItem);
                }
            }
        }

        /// <summary>
        /// Return XmlSchema
        /// </summary>
        /// <returns>  <cref="XmlSchema"/>  </returns>
        public XmlSchema GetSchema() { return null; }

        #endregion
    }
}
