/*
 * Builds an XML export of one interface from SQL Server tables, and handles the form's XML tree
 * editing, field-structure setup and schema-driven tree loading. The export handler writes INBOUND
 * and OUTBOUND component rows and GATEWAY process rows. Helper methods nest the related rows under
 * each element: structure, translation, script, mapping and child-process rows. Every helper opens
 * its own connection, so a nested query can run while the caller's reader is still open. The XML
 * tree side converts between XML text and TreeNodes whose Tag strings ("ELEMENT,name,text" or
 * "ATTRIBUTE,name,value") carry what is needed to rebuild the XML after the user edits a label.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;

namespace TelsaTor {
    public partial class Form1 : Form {
        # region Private Methods

        /// <summary>
        /// Builds the whole interface document from three queries run one after another, asks for a
        /// file name before touching the database, and saves in one pass. Any exception raised
        /// along the way shows its message in the status label in red, and no file is written.
        /// </summary>
        private void exportInterfaceToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                toolStripStatusLabel1.Text = "Exporting Interface";
                // Refresh forces the status text to paint now, before the UI thread blocks in the
                // dialog and the queries.
                statusStrip1.Refresh();
                // The selected node's Tag holds a three-character type prefix followed by the
                // gateway key, so "IBF42" yields "42". With no node selected this throws, and the
                // catch below reports it.
                string ID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
                string DSCR = treeView1.SelectedNode.Text.Trim();
                string strConnect = connectionstr.Text;
                string path = DSCR + ".xml";
                saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                saveFileDialog1.FileName = path;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                    path = saveFileDialog1.FileName;
                } else {
                    // Cancelling the dialog clears the status text and exits before any query or
                    // file write. The label's colour is left as it was.
                    toolStripStatusLabel1.Text = "";
                    statusStrip1.Refresh();
                    return;
                }
                XDocument xInter = new XDocument();
                // The leading comment records the server name and the local time of the export; it
                // precedes the single DTFL root element.
                xInter.AddFirst(new XComment("******* Exported From " + dbServerName.Text + " @ " + DateTime.Now + " ********"));
                // The three section elements are attached here, before any query runs. Their order
                // in the file is therefore always INBOUND, GATEWAY, OUTBOUND, whatever the order
                // of filling.
                XElement interfc = new XElement("DTFL", new XAttribute("DSCR", DSCR));
                xInter.Add(interfc);
                XElement inbound = new XElement("INBOUND");
                interfc.Add(inbound);
                XElement gateway = new XElement("GATEWAY");
                interfc.Add(gateway);
                XElement outbound = new XElement("OUTBOUND");
                interfc.Add(outbound);
                using (SqlConnection con = new SqlConnection(strConnect))
                {
                    con.Open();
                    // Inbound components are the CPNT rows of this gateway whose IO column is 'I'.
                    // Each CPNT element gets the row's ID-keyed structure rows appended by
                    // exportSTRU.
                    string Query = "SELECT * FROM CPNT where GWID = @ID and IO = 'I'";
                    using (SqlCommand cmd = new SqlCommand(Query, con))
                    {
                        cmd.Parameters.AddWithValue("@ID", ID);
                        using (SqlDataReader rd = cmd.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                // Every column value is trimmed, so padding from fixed-width
                                // columns does not reach the XML. A NULL column becomes an empty
                                // attribute, because ToString on DBNull gives "".
                                XElement cpnt = new XElement("CPNT", new XAttribute("DSCR", rd["DSCR"].ToString().Trim()), new XAttribute("CLOC", rd["CLOC"].ToString().Trim()), new XAttribute("LTYP", rd["LTYP"].ToString().Trim()),
                                        new XAttribute("CNAM", rd["CNAM"].ToString().Trim()), new XAttribute("CTYP", rd["CTYP"].ToString().Trim()),
                                        new XAttribute("FEXT", rd["FEXT"].ToString().Trim()), new XAttribute("FONL", rd["FONL"].ToString().Trim()), new XAttribute("DOCS", rd["DOCS"].ToString().Trim()),
                                        new XAttribute("ABNM", rd["ABNM"].ToString().Trim()), new XAttribute("DELI", rd["DELI"].ToString().Trim()),
                                        new XAttribute("BAG1", rd["BAG1"].ToString().Trim()), new XAttribute("BAG2", rd["BAG2"].ToString().Trim()), new XAttribute("BAG3", rd["BAG3"].ToString().Trim()), new XAttribute("BAG4", rd["BAG4"].ToString().Trim())
                                        );
                                // The component's ID is used as the STID key of its STRU rows. The
                                // nested query runs on a new connection while this reader stays
                                // open.
                                exportSTRU(rd["ID"].ToString(), ref cpnt);
                                inbound.Add(cpnt);
                            }
                        }
                    }
                }

                using (SqlConnection con = new SqlConnection(strConnect))
                {
                    con.Open();
                    // PCID = 0 selects only top-level processes of the gateway. Their descendants
                    // are attached recursively by exportChildProcess.
                    string Query = "SELECT * FROM PRCS where GWID = @ID and PCID = 0";

                    using (SqlCommand cmd = new SqlCommand(Query, con))
                    {
                        cmd.Parameters.AddWithValue("@ID", ID);

                        using (SqlDataReader rd = cmd.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                XElement prcs = new XElement("PRCS", new XAttribute("DSCR", rd["DSCR"].ToString().Trim()), new XAttribute("PTYP", rd["PTYP"].ToString().Trim()),
                                    new XAttribute("RSLT", rd["RSLT"].ToString().Trim()), new XAttribute("IBID", rd["IBID"].ToString().Trim()), new XAttribute("OBID", rd["OBID"].ToString().Trim()), new XAttribute("ENBL", rd["ENBL"].ToString().Trim()), new XAttribute("SEQ", rd["SEQ"].ToString().Trim()));
                                // A TRID of "0" means the process has no translation, so no TRNS
                                // element is added. When one is present, TRNS is appended before
                                // any CCSI and child PRCS elements.
                                if (rd["TRID"].ToString() != "0")
                                {
                                    exportTranslationProcess(rd["TRID"].ToString().Trim(), ref prcs);
                                }
                                ;
                                // The SCID check works the same way. A non-zero SCID adds the
                                // referenced CCSI script element after any TRNS element.
                                if (rd["SCID"].ToString() != "0")
                                {
                                    exportScriptProcess(rd["SCID"].ToString().Trim(), ref prcs);
                                }
                                ;
                                // Child processes are added after the translation and script
                                // elements, so a PRCS element's own details always come before its
                                // nested PRCS children.
                                exportChildProcess(rd["ID"].ToString().Trim(), ref prcs);
                                gateway.Add(prcs);
                            }
                        }
                    }
                }

                using (SqlConnection con = new SqlConnection(strConnect))
                {
                    con.Open();
                    // Outbound components use the same layout as inbound ones but select IO = 'O'.
                    // Only the order of the CTYP and CNAM attributes differs.
                    string Query = "SELECT * FROM CPNT where GWID = @ID and IO = 'O'";

                    using (SqlCommand cmd = new SqlCommand(Query, con))
                    {
                        cmd.Parameters.AddWithValue("@ID", ID);

                        using (SqlDataReader rd = cmd.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                XElement cpnt = new XElement("CPNT", new XAttribute("DSCR", rd["DSCR"].ToString().Trim()), new XAttribute("CLOC", rd["CLOC"].ToString().Trim()), new XAttribute("LTYP", rd["LTYP"].ToString().Trim()),
                                        new XAttribute("CTYP", rd["CTYP"].ToString().Trim()), new XAttribute("CNAM", rd["CNAM"].ToString().Trim()),
                                        new XAttribute("FEXT", rd["FEXT"].ToString().Trim()), new XAttribute("FONL", rd["FONL"].ToString().Trim()), new XAttribute("DOCS", rd["DOCS"].ToString().Trim()),
                                        new XAttribute("ABNM", rd["ABNM"].ToString().Trim()), new XAttribute("DELI", rd["DELI"].ToString().Trim()),
                                        new XAttribute("BAG1", rd["BAG1"].ToString().Trim()), new XAttribute("BAG2", rd["BAG2"].ToString().Trim()), new XAttribute("BAG3", rd["BAG3"].ToString().Trim()), new XAttribute("BAG4", rd["BAG4"].ToString().Trim())
                                        );
                                exportSTRU(rd["ID"].ToString().Trim(), ref cpnt);
                                outbound.Add(cpnt);
                            }
                        }
                    }
                }

                // DisableFormatting writes the document without indentation. Script text stored as
                // element values keeps its exact whitespace.
                xInter.Save(path, SaveOptions.DisableFormatting);
                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Exported Interface Successfully";
            } catch (Exception ex) {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Adds a PRCS element under Parent for every process whose PCID equals the given process
        /// ID, then recurses on each of those rows. The nesting depth follows the data. For
        /// example, process 5 with child 9 and grandchild 12 becomes PRCS(5) ⊃ PRCS(9) ⊃ PRCS(12).
        /// Each level holds its own open connection until its rows are done.
        /// </summary>
        private void exportChildProcess(string PCID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM PRCS where PCID = @PCID";

                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@PCID", PCID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement prcs = new XElement("PRCS", new XAttribute("DSCR", rd["DSCR"].ToString().Trim()), new XAttribute("PTYP", rd["PTYP"].ToString().Trim()), new XAttribute("RSLT", rd["RSLT"].ToString().Trim()),
                                    new XAttribute("ENBL", rd["ENBL"].ToString().Trim()), new XAttribute("IBID", rd["IBID"].ToString().Trim()), new XAttribute("OBID", rd["OBID"].ToString().Trim()), new XAttribute("SEQ", rd["SEQ"].ToString().Trim()));
                            if (rd["TRID"].ToString() != "0")
                            {
                                exportTranslationProcess(rd["TRID"].ToString().Trim(), ref prcs);
                            }
                            ;
                            // The same zero-means-absent rule as in the top-level loop. Here the
                            // SCID value is trimmed before the comparison.
                            if (rd["SCID"].ToString().Trim() != "0")
                            {
                                exportScriptProcess(rd["SCID"].ToString().Trim(), ref prcs);
                            }
                            ;
                            // Recursion happens before prcs is added to Parent. Each subtree is
                            // therefore complete when it is attached.
                            exportChildProcess(rd["ID"].ToString().Trim(), ref prcs);
                            Parent.Add(prcs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the translation row by ID. Its TNAM becomes a TRNS element holding the input
        /// component, then the output component, then its mapping rows, in that order.
        /// </summary>
        private void exportTranslationProcess(string TRID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM TRNS where ID = @TRID";

                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@TRID", TRID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement trns = new XElement("TRNS", new XAttribute("TNAM", rd["TNAM"].ToString().Trim()));
                            // CNIN and CNOT are component IDs. Each one is written as a full CPNT
                            // element that includes the IO attribute, because inside a translation
                            // there is no INBOUND or OUTBOUND section to tell the direction.
                            exportCPNT(rd["CNIN"].ToString().Trim(), ref trns);
                            exportCPNT(rd["CNOT"].ToString().Trim(), ref trns);
                            // Mapping rows are found by the translation ID passed in, not by a
                            // column of the TRNS row.
                            exportGMAP(TRID, ref trns);
                            Parent.Add(trns);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emits one CCSI element per matching script row, with the script metadata as attributes.
        /// </summary>
        private void exportScriptProcess(string SCID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM CCSI where ID = @SCID";

                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@SCID", SCID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement ccsi = new XElement("CCSI", new XAttribute("STYP", rd["STYP"].ToString().Trim()), new XAttribute("SNAM", rd["SNAM"].ToString().Trim()),
                                    new XAttribute("LANG", rd["LANG"].ToString().Trim()), new XAttribute("PDAT", rd["PDAT"].ToString().Trim()), new XAttribute("LSCH", rd["LSCH"].ToString().Trim()), new XAttribute("ORDA", rd["ORDA"].ToString().Trim()));
                            // The script body is set as element text. LINQ to XML escapes
                            // characters such as '<' and '&' on save, so the text round-trips
                            // through the file unchanged.
                            ccsi.Value = rd["SCPT"].ToString();
                            Parent.Add(ccsi);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the component row with this ID as a CPNT element under Parent. An ID with no
        /// matching row adds nothing, and no error is raised.
        /// </summary>
        private void exportCPNT(string ID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM CPNT where ID = @ID";

                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@ID", ID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement cpnt = new XElement("CPNT", new XAttribute("IO", rd["IO"].ToString().Trim()), new XAttribute("DSCR", rd["DSCR"].ToString().Trim()), new XAttribute("CLOC", rd["CLOC"].ToString().Trim()), new XAttribute("LTYP", rd["LTYP"].ToString().Trim()),
                                    new XAttribute("CTYP", rd["CTYP"].ToString().Trim()), new XAttribute("CNAM", rd["CNAM"].ToString().Trim()),
                                    new XAttribute("FEXT", rd["FEXT"].ToString().Trim()), new XAttribute("FONL", rd["FONL"].ToString().Trim()), new XAttribute("DOCS", rd["DOCS"].ToString().Trim()),
                                    new XAttribute("ABNM", rd["ABNM"].ToString().Trim()), new XAttribute("DELI", rd["DELI"].ToString().Trim()),
                                    new XAttribute("BAG1", rd["BAG1"].ToString().Trim()), new XAttribute("BAG2", rd["BAG2"].ToString().Trim()), new XAttribute("BAG3", rd["BAG3"].ToString().Trim()), new XAttribute("BAG4", rd["BAG4"].ToString().Trim())
                                    );
                            Parent.Add(cpnt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one STRU element under Parent for each structure row keyed by the component ID. The
        /// rows come in the order the database returns them; the SEQ attribute carries each row's
        /// sequence value.
        /// </summary>
        private void exportSTRU(string STID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM STRU where STID = @STID";
                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@STID", STID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement stru = new XElement("STRU", new XAttribute("SEQ", rd["SEQ"].ToString().Trim()), new XAttribute("NNAM", rd["NNAM"].ToString().Trim()), new XAttribute("NNUM", rd["NNUM"].ToString().Trim()),
                                    new XAttribute("PNOD", rd["PNOD"].ToString().Trim()), new XAttribute("CLEN", rd["CLEN"].ToString().Trim()), new XAttribute("IKEY", rd["IKEY"].ToString().Trim()));
                            Parent.Add(stru);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a GMAP element per mapping row of the translation. A mapping whose PROC value
        /// begins with "S" also gets that script's CCSI element nested inside it.
        /// </summary>
        private void exportGMAP(string TRID, ref XElement Parent) {
            string strConnect = connectionstr.Text;
            using (SqlConnection con = new SqlConnection(strConnect))
            {
                con.Open();
                string Query = "SELECT * FROM GMAP where TRID = @TRID";
                using (SqlCommand cmd = new SqlCommand(Query, con))
                {
                    cmd.Parameters.AddWithValue("@TRID", TRID);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            XElement gmap = new XElement("GMAP", new XAttribute("GDST", rd["GDST"].ToString().Trim()), new XAttribute("SEGS", rd["SEGS"].ToString().Trim()),
                                    new XAttribute("SEGD", rd["SEGD"].ToString().Trim()), new XAttribute("FLDS", rd["FLDS"].ToString().Trim()), new XAttribute("FLDD", rd["FLDD"].ToString().Trim()), new XAttribute("DFVD", rd["DFVD"].ToString().Trim()));
                            if (rd["PROC"].ToString().StartsWith("S"))
                            {
                                // Every "S" is removed to get the script key, so "S12" becomes
                                // "12", which exportScriptProcess then looks up in CCSI.
                                exportScriptProcess(rd["PROC"].ToString().Replace("S", ""), ref gmap);
                            }
                            ;
                            Parent.Add(gmap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null Label means the edit was cancelled, and an unchanged label needs no save. Both
        /// cases return before any work is done.
        /// </summary>
        private void treeINITXml_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (e.Label == null)
                return;
            if (e.Label == e.Node.Text)
            {
                return;
            }
            // In AfterLabelEdit the node still shows its old text. BeginInvoke defers the work
            // until the edit has been committed, so afterAfterEdit reads the new label from
            // node.Text.
            BeginInvoke(new Action(() => {
                afterAfterEdit(e.Node);
            }
                  ));
        }

        /// <summary>
        /// Brings the node's Tag in line with its new label, then calls saveTreeINITXml and
        /// re-expands the tree.
        /// </summary>
        private void afterAfterEdit(TreeNode node) {
            string newLabel = node.Text;
            // An element's name is its label (before " = " where it shows its text); an attribute's value is its label.
            string[] tag = node.Tag.ToString().Split(new[] { ',' }, 3);
            // The split is limited to three parts, so an element's text containing commas stays
            // whole in tag[2]. For the label "NAME = Bob" the element name becomes "NAME".
            // Attribute tags are left alone because CreateXmlAttributes reads the value from
            // node.Text.
            if (tag[0] == "ELEMENT") node.Tag = "ELEMENT," + newLabel.Split(new[] { " = " }, 2, StringSplitOptions.None)[0] + "," + tag[2];
            saveTreeINITXml();
            treeINITXml.ExpandAll();
        }

        /// <summary>
        /// Turns a level of tree nodes into XElements and recurses through the Tag strings.
        /// Attribute nodes are skipped here and collected by CreateXmlAttributes. Any exception,
        /// such as a Tag without a name part or an invalid XML name, makes the method return null
        /// instead of throwing.
        /// </summary>
        private static List<XElement> CreateXmlElement(TreeNodeCollection treeViewNodes) {
            try {
                var xmlElements = new List<XElement>();

                foreach (TreeNode node in treeViewNodes)
                {
                    var tagParts = node.Tag.ToString().Split(',');
                    if (tagParts[0] == "ATTRIBUTE")
                    {
                        continue;
                    }

                    // tagParts[1] is the element name, which is kept in the Tag so the displayed
                    // "name = text" label does not need to be parsed.
                    var xmlElement = new XElement(tagParts[1]);

                    // A node with no children is a leaf, and its text comes from tagParts[2]. For
                    // "ELEMENT,A,5" the result is <A>5</A>.
                    if (node.GetNodeCount(true) == 0)
                    {
                        xmlElement.Value = tagParts[2];
                        xmlElements.Add(xmlElement);
                    }
                    else
                    {
                        switch (tagParts[0])
                        {
                            case "ELEMENT":
                                // Child elements are added first. Attribute nodes among node.Nodes
                                // are ignored by this recursive call.
                                xmlElement.Add(CreateXmlElement(node.Nodes));
                                string[] children = node.FirstNode.Tag.ToString().Split(',');
                                // Attributes are collected only when the first child is an
                                // attribute node. XmlElementToTreeNode puts attribute nodes before
                                // element children, so that check covers any element it built.
                                if (children[0] == "ATTRIBUTE")
                                {
                                    xmlElement.Add(CreateXmlAttributes(node.Nodes));
                                }
                                ;
                                xmlElements.Add(xmlElement);
                                break;

                            case "ATTRIBUTE":
                                xmlElement.Add(CreateXmlAttributes(node.Nodes));
                                xmlElements.Add(xmlElement);
                                break;
                        }
                    }
                }
                return xmlElements;
            } catch (Exception) {
                return null;
            }
        }

        private static List<XAttribute> CreateXmlAttributes(TreeNodeCollection treeViewNodes) {
            try {
                var xmlAttributes = new List<XAttribute>();

                foreach (TreeNode node in treeViewNodes)
                {
                    var tagParts = node.Tag.ToString().Split(',');
                    if (tagParts[0] != "ATTRIBUTE")
                    {
                        continue;
                    }
                    // The attribute's value is read from the node text rather than from the Tag. A
                    // label edit therefore changes the value without the Tag being rewritten.
                    var xmlAttribute = new XAttribute(tagParts[1], node.Text);
                    xmlAttributes.Add(xmlAttribute);
                }
                return xmlAttributes;
            } catch (Exception) {
                return null;
            }
        }

        // Builds treexmlDoc, the XML of the step shown in the tree, from its one top node.
        private void ConvertTreeViewToXml(TreeView tv) {
            treexmlDoc = new System.Xml.XmlDocument();
            // Only the first top-level node is serialised, and it becomes the document element of
            // treexmlDoc.
            treexmlDoc.LoadXml(CreateXmlElement(tv.Nodes)[0].ToString(SaveOptions.DisableFormatting));
        }

        // Shows an XML step or a clock's reply in the XML tree, tagged as CreateXmlElement reads
        // it back: "ELEMENT,name,text" with the attributes first as "ATTRIBUTE,name,value" (the
        // node text is the value). A reply that is no XML, such as an error text, goes to the
        // results box.
        private void XmlTreeDisplay(string xml, string caption) {
            treeINITXml.Nodes.Clear();
            toolStripStatusLabel1.Text = caption;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A null resolver stops LoadXml from fetching any external DTD or entity that the
            // reply text refers to.
            doc.XmlResolver = null;
            try {
                doc.LoadXml(xml);
            } catch (System.Xml.XmlException) {
                // When the text cannot be parsed, the raw reply is shown with its caption and the
                // tree is left empty.
                textBoxResults.Text = caption + ": " + xml;
                return;
            }
            treeINITXml.Nodes.Add(XmlElementToTreeNode(doc.DocumentElement));
            treeINITXml.ExpandAll();
        }

        /// <summary>
        /// Builds the TreeNode for an element and everything under it. Attribute nodes come first,
        /// then child elements in document order. Comments, whitespace and text beside child
        /// elements are not shown.
        /// </summary>
        private static TreeNode XmlElementToTreeNode(System.Xml.XmlElement element) {
            // An element counts as a leaf only when its single child is a text node. <A>5</A>
            // becomes the label "A = 5" and the Tag "ELEMENT,A,5". CDATA or mixed content does not
            // qualify, so the text is not shown and the Tag's text part is empty.
            bool leaf = element.ChildNodes.Count == 1 && element.FirstChild is System.Xml.XmlText;
            TreeNode node = new TreeNode(leaf ? element.Name + " = " + element.InnerText : element.Name);
            node.Tag = "ELEMENT," + element.Name + "," + (leaf ? element.InnerText : "");
            foreach (System.Xml.XmlAttribute attribute in element.Attributes) {
                TreeNode attributeNode = new TreeNode(attribute.Value);
                attributeNode.Tag = "ATTRIBUTE," + attribute.Name + "," + attribute.Value;
                // The attribute's name appears only as a tooltip, since the node label shows just
                // the value.
                attributeNode.ToolTipText = attribute.Name;
                node.Nodes.Add(attributeNode);
            }
            foreach (System.Xml.XmlNode child in element.ChildNodes) {
                if (child is System.Xml.XmlElement) {
                    node.Nodes.Add(XmlElementToTreeNode((System.Xml.XmlElement)child));
                }
            }
            return node;
        }

        private void toolStripTextBoxFieldLength_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Stores the typed field length on the selected inbound node. The Tag has four
        /// comma-separated parts with the length last, and the tooltip "Length:&lt;n&gt;" is where
        /// IBNodeMenuStrip_Opening reads it back.
        /// </summary>
        private void toolStripTextBoxFieldLength_TextChanged(object sender, EventArgs e) {
            string text = sender.ToString();
            TreeNode FoundTreeNode = treeViewIB.SelectedNode;
            FoundTreeNode.Tag = ",,," + text;
            FoundTreeNode.ToolTipText = "Length:" + text;
        }

        private void IBNodeMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            TreeNode FoundTreeNode = treeViewIB.SelectedNode;
            string fieldLength = "";
            // When the node has a length tooltip such as "Length:10", the part after the colon
            // ("10") is put back into the text box before the menu opens. Otherwise the box keeps
            // its previous text.
            if (FoundTreeNode.ToolTipText.Contains("Length:"))
            {
                var parts = FoundTreeNode.ToolTipText.Split(':');
                fieldLength = parts[1];
                toolStripTextBoxFieldLength.Text = fieldLength;
            }
        }

        private void toolStripCPNTinFILEfonl_DoubleClick(object sender, EventArgs e) {
            string folderName = toolStripCPNTinFILEfonl.Text;
            FolderBrowserDialog theDialog = new FolderBrowserDialog();
            theDialog.SelectedPath = folderName;
            DialogResult result = theDialog.ShowDialog();
            // Cancelling the dialog keeps the existing path. The non-empty check keeps the box
            // from being cleared when there was no path to begin with.
            if (result == DialogResult.OK)
            {
                folderName = theDialog.SelectedPath;
            }
            if (folderName != "")
            {
                toolStripCPNTinFILEfonl.Text = folderName;
            }
        }

        /// <summary>
        /// Replaces the selected inbound node's children with one node per field in the header line
        /// of the first file that matches the folder and extension pattern.
        /// </summary>
        private void createStructureFromFirstRecordToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                string firstfile = "";
                // Convert.ToChar needs exactly one character, so the delimiter item must be a
                // single character after trimming. Anything else throws, and the catch shows the
                // error.
                char fieldDelim = Convert.ToChar(toolStripCPNTinFILEdeli.SelectedItem.ToString().Trim());
                TreeNode FoundTreeNode = treeViewIB.SelectedNode;
                string[] files = System.IO.Directory.GetFiles(toolStripCPNTinFILEcloc.Text, toolStripCPNTinFILEfext.Text);
                if (files.Length > 0)
                {
                    firstfile = files[0];
                } else {
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file ");
                    return;
                }
                using (System.IO.StreamReader sr = new System.IO.StreamReader(System.IO.File.OpenRead(firstfile)))
                {
                    var header = sr.ReadLine();
                    // An empty file makes ReadLine return null. The exception that follows is
                    // reported by the catch below, and the old child nodes are left in place.
                    var fields = header.Split(fieldDelim);
                    FoundTreeNode.Nodes.Clear();
                    foreach (var field in fields) {
                        // Spaces and slashes become underscores, so "Last Name/Title" becomes
                        // "Last_Name_Title".
                        FoundTreeNode.Nodes.Add(field.Replace(" ", "_").Replace("/", "_"));
                    }
                }
            } catch (Exception ex) { MessageBox.Show("Error: " + ex.Message); }
        }

        /// <summary>
        /// The Tag prefix chooses the direction: "IBF" creates an inbound component and any other
        /// prefix an outbound one. The key after the prefix is passed to createCPNT, and the
        /// project tree is then reloaded.
        /// </summary>
        private void kronosAPIToolStripMenuItem_Click(object sender, EventArgs e) {
            string ID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
                createCPNT(ID, "I", "15", "15");
            else
                createCPNT(ID, "O", "15", "15");
            loadProjectTree();
        }

        private void toolStripCPNToutKRONOSbag1_Enter(object sender, EventArgs e) {
            // The schema file's path comes from the "XMLAPISchema" global setting.
            string XMLSchemaPath = UtilClass.GetFromGlob("XMLAPISchema", "0");
            XNamespace elem = XNamespace.Get("http://www.w3.org/2001/XMLSchema");
            XDocument xDoc = XDocument.Load(XMLSchemaPath);

            foreach (var complexType in xDoc.Descendants(elem + "complexType"))
            {
                // Every named complex type except one excluded by name is offered in the list. Its
                // "Type" text is removed, so "PersonType" is listed as "Person".
                if (complexType.Attribute("name") != null && complexType.Attribute("name").Value.Trim() != "Kronos_WFCType")
                    toolStripCPNToutKRONOSbag1.Items.Add(complexType.Attribute("name").Value.Replace("Type", ""));
            }
        }

        /// <summary>
        /// Writes schema compile messages to the console. Warnings and errors each get a prefix,
        /// and messages of any other severity are written without one.
        /// </summary>
        private static void ValidationCallback(object sender, ValidationEventArgs args) {
            if (args.Severity == XmlSeverityType.Warning)
                Console.Write("WARNING: ");
            else if (args.Severity == XmlSeverityType.Error)
                Console.Write("ERROR: ");

            Console.WriteLine(args.Message);
        }

        private void toolStripCPNToutKRONOSbag1_SelectedIndexChanged(object sender, EventArgs e) {
            string file = UtilClass.GetFromGlob("XMLAPISchema", "0");
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);
            // The schema file is added under a fixed target namespace and compiled. Compile errors
            // and warnings go to ValidationCallback.
            schemas.Add("http://www.tempuri.org", file);
            schemas.Compile();
            XmlSchema xmlSchema = null;
            // The loop keeps only the last schema in the set, and that schema is the one searched
            // below.
            foreach (XmlSchema schema in schemas.Schemas())
            {
                xmlSchema = schema;
            }

            treeViewOB.Nodes.Clear();

            // The tree gets two fixed levels: key "S0" is labelled with the upper-cased type name
            // plus "TYPE", and key "S1" holds the plain name. The schema's elements are loaded
            // under "S1".
            var nodeType1Root = treeViewOB.Nodes.Add("S0", toolStripCPNToutKRONOSbag1.Text.ToUpper() + "TYPE");
            var nodeTypeRoot = nodeType1Root.Nodes.Add("S1", toolStripCPNToutKRONOSbag1.Text.ToUpper());
            toolStripCPNToutKRONOScnam.Text = toolStripCPNToutKRONOSbag1.Text.ToUpper() + "TYPE";
            // "Type" is added back to the list text to get the schema type's name, "Person" giving
            // "PersonType". The original case is kept because schema names are case-sensitive.
            LoadSchematoTreeviewOB(xmlSchema, toolStripCPNToutKRONOSbag1.Text + "Type", nodeTypeRoot);
            nodeType1Root.ExpandAll();
        }

        /// <summary>
        /// Searches only the schema's top-level items for complex types with exactly this name, and
        /// passes each match's particle to OutputElements with the given parent node. Nothing is
        /// added when no type matches.
        /// </summary>
        private static void LoadSchematoTreeviewOB(XmlSchema xmlSchema, string ComplexType, TreeNode Parentnode) {
            foreach (XmlSchemaObject schemaObject in xmlSchema.Items)
            {
                XmlSchemaComplexType schemaComplexType = schemaObject as XmlSchemaComplexType;
                if (schemaComplexType != null)
                {
                    if (schemaComplexType.Name == ComplexType)
                    {
                        OutputElements(schemaComplexType.Particle, Parentnode, xmlSchema);
                    }
                }
            }
        }

        # endregion
    }
}
