/*
 * Imports an interface definition from an XML file into the SQL database, under the project node
 * selected in treeView1. The menu handler loads the file and inserts one DTFL row. That row's
 * returned id, GWID, becomes the parent key for everything that follows. The handler then inserts
 * a CPNT row for each INBOUND and OUTBOUND component, each with its STRU child rows. Only after
 * all components exist does it pass each GATEWAY element to ImportGateway. ImportGateway finds
 * those components by description and recurses through nested PRCS elements, writing TRNS, GMAP,
 * CCSI and PRCS rows. Every insert that returns OUTPUT INSERTED.Id hands that id down to its child
 * rows, and progress or errors appear in the status strip.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.DirectoryServices.AccountManagement;
using System.Web.Services.Description;
using Microsoft.Web.Services3.Design;


namespace TelsaTor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs the whole import synchronously on the UI thread. Any exception from the dialog, the
        /// XML parse or SQL ends in the catch block, which shows only the message. No transaction
        /// wraps the inserts, so rows written before a failure stay in the database.
        /// </summary>
        private void importInterfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                // Refresh forces the status strip to repaint now; while this handler keeps the UI
                // thread busy, the new text would otherwise not appear until it returns.
                toolStripStatusLabel1.Text = "Importing Interface";
                statusStrip1.Refresh();
                // Drops the first three characters of the selected node's Tag, so a Tag of "ABC42"
                // gives "42". With no node selected this throws a NullReferenceException, and a
                // Tag shorter than three characters makes Remove throw; both end in the catch
                // block.
                string PRID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
                // The new DTFL row's SEQ is one past whatever UtilClass.GetMAX_PRCS_SEQ returns
                // for PRID, so 4 gives 5.
                int seq = UtilClass.GetMAX_PRCS_SEQ(PRID) + 1;
                string input = "";
                openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                // On cancel the status text is cleared and the handler returns before touching the
                // database.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    input = openFileDialog1.FileName;
                }
                else
                {
                    toolStripStatusLabel1.Text = "";
                    statusStrip1.Refresh();
                    return;
                }
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With Prohibit, a file that contains a DOCTYPE makes the load throw instead of
                // being parsed.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                // A null resolver means the reader resolves no external resources while parsing.
                readerSettings.XmlResolver = null;
                XDocument xDoc;
                // The reader and file close when the using block ends; xDoc already holds the
                // whole tree in memory.
                using (XmlReader reader = XmlReader.Create(input, readerSettings))
                {
                    xDoc = XDocument.Load(reader);
                }

                // DNAM comes from whichever attribute appears first on the root element, not from
                // a named one. A root with no attributes throws a NullReferenceException here.
                var DNAM = xDoc.Root.FirstAttribute.Value.Trim();
                string GWID = "";
                // One connection carries the DTFL, CPNT and STRU inserts. ImportGateway opens its
                // own connections while this one is still open.
                using (SqlConnection con = new SqlConnection(CString))
                {
                    con.Open();
                    //ADD DTFL
                    string strSQL = "INSERT INTO DTFL (PRID,DNAM,CLNT,SEQ) OUTPUT INSERTED.Id Values(@PRID,@DNAM,@CLNT,@SEQ)";

                    using (SqlCommand cmd = new SqlCommand(strSQL, con))
                    {
                        cmd.Parameters.AddWithValue("@PRID", PRID);
                        cmd.Parameters.AddWithValue("@DNAM", DNAM);
                        cmd.Parameters.AddWithValue("@CLNT", currClient);
                        cmd.Parameters.AddWithValue("@SEQ", seq);

                        // ExecuteScalar returns the value from OUTPUT INSERTED.Id, kept as a
                        // string. Every CPNT row and every gateway process below is keyed to it.
                        GWID = cmd.ExecuteScalar().ToString();
                    }

                    //ADD INBOUND COMPONENTS
                    foreach (XElement inbound in xDoc.Root.Elements("INBOUND"))
                    {
                        // Holds the id of the most recently inserted inbound CPNT row, so each
                        // STRU insert below is tied to the component just written above it.
                        string IBID = "0" ;
                        foreach (XElement comp in inbound.Elements("CPNT"))
                        {
                            // Attribute(...).Value throws a NullReferenceException when an
                            // attribute is absent, so every one of these fourteen attributes is
                            // required on each CPNT.
                            string DSCR = comp.Attribute("DSCR").Value.Trim();
                            string CLOC = comp.Attribute("CLOC").Value.Trim();
                            string LTYP = comp.Attribute("LTYP").Value.Trim();
                            string CTYP = comp.Attribute("CTYP").Value.Trim();
                            string CNAM = comp.Attribute("CNAM").Value.Trim();
                            string FEXT = comp.Attribute("FEXT").Value.Trim();
                            string FONL = comp.Attribute("FONL").Value.Trim();
                            string DOCS = comp.Attribute("DOCS").Value.Trim();
                            string ABNM = comp.Attribute("ABNM").Value.Trim();
                            string DELI = comp.Attribute("DELI").Value.Trim();
                            string BAG1 = comp.Attribute("BAG1").Value.Trim();
                            string BAG2 = comp.Attribute("BAG2").Value.Trim();
                            string BAG3 = comp.Attribute("BAG3").Value.Trim();
                            string BAG4 = comp.Attribute("BAG4").Value.Trim();
                            
                            strSQL = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM, FEXT, FONL,DOCS,ABNM,DELI,BAG1,BAG2,BAG3,BAG4) " +
                                " OUTPUT INSERTED.Id Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM, @FEXT, @FONL,@DOCS,@ABNM,@DELI,@BAG1,@BAG2,@BAG3,@BAG4)";
                            using (SqlCommand cmd = new SqlCommand(strSQL, con))
                            {
                                cmd.Parameters.AddWithValue("@GWID", GWID);
                                cmd.Parameters.AddWithValue("@DSCR", DSCR);
                                cmd.Parameters.AddWithValue("@CLNT", currClient);
                                cmd.Parameters.AddWithValue("@CLOC", CLOC);
                                // "I" marks the row as inbound. ImportGateway later finds
                                // components by GWID, DSCR and this flag through
                                // UtilClass.GetCPNTID.
                                cmd.Parameters.AddWithValue("@IO", "I");
                                cmd.Parameters.AddWithValue("@LTYP", LTYP);
                                cmd.Parameters.AddWithValue("@CTYP", CTYP);
                                cmd.Parameters.AddWithValue("@CNAM", CNAM);
                                cmd.Parameters.AddWithValue("@FEXT", FEXT);
                                cmd.Parameters.AddWithValue("@FONL", FONL);
                                cmd.Parameters.AddWithValue("@DOCS", DOCS);
                                cmd.Parameters.AddWithValue("@ABNM", ABNM);
                                cmd.Parameters.AddWithValue("@DELI", DELI);
                                cmd.Parameters.AddWithValue("@BAG1", BAG1);
                                cmd.Parameters.AddWithValue("@BAG2", BAG2);
                                cmd.Parameters.AddWithValue("@BAG3", BAG3);
                                cmd.Parameters.AddWithValue("@BAG4", BAG4);
                                // Captures the new CPNT id for the STRU rows nested inside this
                                // component.
                                IBID = cmd.ExecuteScalar().ToString();
                            }
                            foreach (XElement stru in comp.Elements("STRU"))
                            {
                                string STID = "";
                                string PNOD = stru.Attribute("PNOD").Value.Trim();
                                // The local named STID carries the NNUM attribute into the NNUM
                                // column. The STID column receives IBID, the parent CPNT id.
                                STID = stru.Attribute("NNUM").Value.Trim();
                                string NNAM = stru.Attribute("NNAM").Value.Trim();
                                string SEQ = stru.Attribute("SEQ").Value.Trim();
                                string IKEY = stru.Attribute("IKEY").Value.Trim();
                                strSQL = "INSERT INTO STRU (STID,PNOD,NNUM,NNAM,SEQ,IKEY) " +
                                  " OUTPUT INSERTED.Id Values(@STID,@PNOD,@NNUM,@NNAM,@SEQ,@IKEY)";
                                using (SqlCommand cmd = new SqlCommand(strSQL, con))
                                {
                                    cmd.Parameters.AddWithValue("@STID", IBID);
                                    cmd.Parameters.AddWithValue("@PNOD", PNOD);
                                    cmd.Parameters.AddWithValue("@NNUM", STID);
                                    cmd.Parameters.AddWithValue("@NNAM", NNAM);
                                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                                    cmd.Parameters.AddWithValue("@IKEY", IKEY);

                                    // The returned id is read but not kept; STRU rows have no
                                    // children here.
                                    cmd.ExecuteScalar().ToString();
                                }
                            }
                        }
                    }

                    //ADD OUTBOUND COMPONENTS
                    foreach (XElement outbound in xDoc.Root.Elements("OUTBOUND"))
                    {
                        // Same flow as the inbound block, but rows are flagged "O" and STRU rows
                        // are tied to OBID.
                        string OBID = "0";
                        foreach (XElement comp in outbound.Elements("CPNT"))
                        {
                            string DSCR = comp.Attribute("DSCR").Value.Trim();
                            string CLOC = comp.Attribute("CLOC").Value.Trim();
                            string LTYP = comp.Attribute("LTYP").Value.Trim();
                            string CTYP = comp.Attribute("CTYP").Value.Trim();
                            string CNAM = comp.Attribute("CNAM").Value.Trim();
                            string FEXT = comp.Attribute("FEXT").Value.Trim();
                            string FONL = comp.Attribute("FONL").Value.Trim();
                            string DOCS = comp.Attribute("DOCS").Value.Trim();
                            string ABNM = comp.Attribute("ABNM").Value.Trim();
                            string DELI = comp.Attribute("DELI").Value.Trim();
                            string BAG1 = comp.Attribute("BAG1").Value.Trim();
                            string BAG2 = comp.Attribute("BAG2").Value.Trim();
                            string BAG3 = comp.Attribute("BAG3").Value.Trim();
                            string BAG4 = comp.Attribute("BAG4").Value.Trim();

                            strSQL = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM, FEXT, FONL,DOCS,ABNM,DELI,BAG1,BAG2,BAG3,BAG4) " +
                                " OUTPUT INSERTED.Id Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM, @FEXT, @FONL,@DOCS,@ABNM,@DELI,@BAG1,@BAG2,@BAG3,@BAG4)";
                            using (SqlCommand cmd = new SqlCommand(strSQL, con))
                            {
                                cmd.Parameters.AddWithValue("@GWID", GWID);
                                cmd.Parameters.AddWithValue("@DSCR", DSCR);
                                cmd.Parameters.AddWithValue("@CLNT", currClient);
                                cmd.Parameters.AddWithValue("@CLOC", CLOC);
                                // "O" marks the row as outbound. ImportGateway passes this flag to
                                // GetCPNTID when a CPNT's IO attribute is not "I".
                                cmd.Parameters.AddWithValue("@IO", "O");
                                cmd.Parameters.AddWithValue("@LTYP", LTYP);
                                cmd.Parameters.AddWithValue("@CTYP", CTYP);
                                cmd.Parameters.AddWithValue("@CNAM", CNAM);
                                cmd.Parameters.AddWithValue("@FEXT", FEXT);
                                cmd.Parameters.AddWithValue("@FONL", FONL);
                                cmd.Parameters.AddWithValue("@DOCS", DOCS);
                                cmd.Parameters.AddWithValue("@ABNM", ABNM);
                                cmd.Parameters.AddWithValue("@DELI", DELI);
                                cmd.Parameters.AddWithValue("@BAG1", BAG1);
                                cmd.Parameters.AddWithValue("@BAG2", BAG2);
                                cmd.Parameters.AddWithValue("@BAG3", BAG3);
                                cmd.Parameters.AddWithValue("@BAG4", BAG4);
                                // New outbound CPNT id, used as the STID column for the STRU rows
                                // below.
                                OBID = cmd.ExecuteScalar().ToString();
                            }
                            foreach (XElement stru in comp.Elements("STRU"))
                            {
                                string STID = "";
                                string PNOD = stru.Attribute("PNOD").Value.Trim();
                                // As in the inbound block, NNUM feeds the NNUM column while the
                                // STID column gets OBID.
                                STID = stru.Attribute("NNUM").Value.Trim();
                                string NNAM = stru.Attribute("NNAM").Value.Trim();
                                string SEQ = stru.Attribute("SEQ").Value.Trim();
                                string IKEY = stru.Attribute("IKEY").Value.Trim();
                                strSQL = "INSERT INTO STRU (STID,PNOD,NNUM,NNAM,SEQ,IKEY) " +
                                  " OUTPUT INSERTED.Id Values(@STID,@PNOD,@NNUM,@NNAM,@SEQ,@IKEY)";
                                using (SqlCommand cmd = new SqlCommand(strSQL, con))
                                {
                                    cmd.Parameters.AddWithValue("@STID", OBID);
                                    cmd.Parameters.AddWithValue("@PNOD", PNOD);
                                    cmd.Parameters.AddWithValue("@NNUM", STID);
                                    cmd.Parameters.AddWithValue("@NNAM", NNAM);
                                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                                    cmd.Parameters.AddWithValue("@IKEY", IKEY);

                                    // The returned id is discarded, as in the inbound block.
                                    cmd.ExecuteScalar().ToString();
                                }
                            }
                        }
                    }


                    // Gateways are imported only after every component is inserted, because
                    // ImportGateway looks up component ids by description against those new rows.
                    // "0" as PCID marks top-level processes with no parent.
                    foreach (XElement gateway in xDoc.Root.Elements("GATEWAY"))
                    {
                            ImportGateway(gateway,GWID, "0");
                    }
                }

                // Reloads the tree so the new DTFL row shows. This runs only when every insert
                // above succeeded.
                loadProjectTree();
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
                toolStripStatusLabel1.Text = "Imported Interface Successfully";
            }
            catch (Exception error)
            {
                // Any failure shows its message in red, but inserts that already ran are not
                // undone.
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel1.Text = error.Message;
            }
        }

        /// <summary>
        /// Inserts every PRCS child of gw under GWID, with PCID as the parent process id. It then
        /// calls itself on each new PRCS element with that row's id, so nested PRCS elements become
        /// child processes. It returns the id of the last PRCS inserted at this level, or "0" when
        /// gw has no PRCS children.
        /// </summary>
        private string ImportGateway(XElement gw, string GWID, string PCID)
        {
            string strSQL = "";
            string PRCID = "0";

            // Each call, including each recursive one, opens its own connection. A chain of nested
            // PRCS elements therefore holds one open connection per level, plus the caller's.
            using (SqlConnection con = new SqlConnection(CString))
            {
                con.Open();
                foreach (XElement prcs in gw.Elements("PRCS"))
                {
                    string DSCR = prcs.Attribute("DSCR").Value.Trim();
                    string ENBL = prcs.Attribute("ENBL").Value.Trim();
                    string RSLT = prcs.Attribute("RSLT").Value.Trim();
                    string PTYP = prcs.Attribute("PTYP").Value.Trim();

                    // SEQ is the only optional PRCS attribute and defaults to "0"; DSCR, ENBL,
                    // RSLT and PTYP throw if absent.
                    string SEQ = "0";
                    if(prcs.Attribute("SEQ")!=null)
                    {
                        SEQ = prcs.Attribute("SEQ").Value.Trim();
                    }
                    // These ids reset to "0" for each PRCS, so a process with no TRNS, CCSI or
                    // matching CPNT stores "0" in that column. Within one PRCS they carry over
                    // between TRNS elements, and the PRCS row gets the values left by the last
                    // one.
                    string TRID = "0";
                    string SCID = "0";
                    string IBID = "0";
                    string OBID = "0";
                    foreach (XElement trns in prcs.Elements("TRNS"))
                    {
                        string TNAM = trns.Attribute("TNAM").Value.Trim();
                        foreach (XElement comp in trns.Elements("CPNT"))
                        {
                            // The comparison is exact and untrimmed, so any value other than "I",
                            // such as "i" or " I", takes the outbound branch.
                            if (comp.Attribute("IO").Value == "I")
                            {
                                string CNIN = comp.Attribute("DSCR").Value.Trim();
                                // Resolves the component id by GWID, description and direction. It
                                // depends on the CPNT rows the caller inserted before gateways
                                // were processed.
                                IBID = UtilClass.GetCPNTID(GWID, CNIN, "I");
                            }
                            else
                            {
                                string CNOT = comp.Attribute("DSCR").Value.Trim();
                                OBID = UtilClass.GetCPNTID(GWID, CNOT, "O");
                            }
                        }
                        // Inserted after its CPNT children are resolved because the row stores
                        // their ids as CNIN and CNOT.
                        strSQL = "INSERT INTO TRNS (TNAM,CNIN,CNOT,CLNT) " +
                                " OUTPUT INSERTED.Id Values(@TNAM,@CNIN,@CNOT,@CLNT)";
                        using (SqlCommand cmd = new SqlCommand(strSQL, con))
                        {
                            cmd.Parameters.AddWithValue("@CLNT", currClient);
                            cmd.Parameters.AddWithValue("@TNAM", TNAM);
                            cmd.Parameters.AddWithValue("@CNIN", IBID);
                            cmd.Parameters.AddWithValue("@CNOT", OBID);
                            // TRID links the GMAP rows below to this transformation, and its final
                            // value is stored on the PRCS row.
                            TRID = cmd.ExecuteScalar().ToString();
                        }
                        foreach (XElement gmap in trns.Elements("GMAP"))
                        {
                            string DFVD = gmap.Attribute("DFVD").Value.Trim();
                            string FLDD = gmap.Attribute("FLDD").Value.Trim();
                            string FLDS = gmap.Attribute("FLDS").Value.Trim();
                            string SEGD = gmap.Attribute("SEGD").Value.Trim();
                            string SEGS = gmap.Attribute("SEGS").Value.Trim();
                            string GDST = gmap.Attribute("GDST").Value.Trim();
                            // PROC stays empty when the GMAP has no CCSI child. Otherwise it
                            // becomes "S" plus the id of the last CCSI inserted, so id 17 gives
                            // "S17".
                            string PROC = "";

                            foreach (XElement ccsi in gmap.Elements("CCSI"))
                            {
                                string SNAM = ccsi.Attribute("SNAM").Value.Trim();
                                string STYP = ccsi.Attribute("STYP").Value.Trim();
                                string XLANG = ccsi.Attribute("LANG").Value.Trim();
                                string PDAT = ccsi.Attribute("PDAT").Value.Trim();
                                string LSCH = ccsi.Attribute("LSCH").Value.Trim();
                                string ORDA = ccsi.Attribute("ORDA").Value.Trim();
                                // Unlike the attributes, the script text is not trimmed.
                                // XElement.Value joins all descendant text, whitespace included.
                                string SCPT = ccsi.Value;
                                strSQL = "INSERT INTO CCSI (SNAM,STYP,LANG,PDAT,LSCH,ORDA,SCPT,CLNT) " +
                                "OUTPUT INSERTED.Id Values(@SNAM,@STYP,@LANG,@PDAT,@LSCH,@ORDA,@SCPT,@CLNT)";
                                using (SqlCommand cmd = new SqlCommand(strSQL, con))
                                {
                                    cmd.Parameters.AddWithValue("@CLNT", currClient);
                                    cmd.Parameters.AddWithValue("@SNAM", SNAM);
                                    cmd.Parameters.AddWithValue("@STYP", STYP);
                                    cmd.Parameters.AddWithValue("@LANG", XLANG);
                                    cmd.Parameters.AddWithValue("@PDAT", PDAT);
                                    cmd.Parameters.AddWithValue("@LSCH", LSCH);
                                    cmd.Parameters.AddWithValue("@ORDA", ORDA);
                                    cmd.Parameters.AddWithValue("@SCPT", SCPT);
                                    PROC = "S"+cmd.ExecuteScalar().ToString().Trim();
                                }
                            }

                            // PROC is bracketed because it is a reserved keyword in T-SQL.
                            strSQL = "INSERT INTO GMAP (DFVD,FLDD,FLDS,SEGD,SEGS,GDST,[PROC],TRID) " +
                                "Values(@DFVD,@FLDD,@FLDS,@SEGD,@SEGS,@GDST,@PROC,@TRID)";

                            using (SqlCommand cmd = new SqlCommand(strSQL, con))
                            {
                                cmd.Parameters.AddWithValue("@DFVD", DFVD);
                                cmd.Parameters.AddWithValue("@FLDD", FLDD);
                                cmd.Parameters.AddWithValue("@FLDS", FLDS);
                                cmd.Parameters.AddWithValue("@SEGD", SEGD);
                                cmd.Parameters.AddWithValue("@SEGS", SEGS);
                                cmd.Parameters.AddWithValue("@GDST", GDST);
                                cmd.Parameters.AddWithValue("@PROC", PROC);
                                cmd.Parameters.AddWithValue("@TRID", TRID);
                                // ExecuteNonQuery is enough here because this insert has no OUTPUT
                                // clause and no id is needed.
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    //GATEWAY PROCESSING
                    foreach (XElement ccsi in prcs.Elements("CCSI"))
                    {
                        // Process-level CCSI elements sit directly under PRCS. SCID keeps the id
                        // of the last one inserted, or "0" if there are none.
                        string SNAM = ccsi.Attribute("SNAM").Value.Trim();
                        string STYP = ccsi.Attribute("STYP").Value.Trim();
                        string XLANG = ccsi.Attribute("LANG").Value.Trim();
                        string PDAT = ccsi.Attribute("PDAT").Value.Trim();
                        string LSCH = ccsi.Attribute("LSCH").Value.Trim();
                        string ORDA = ccsi.Attribute("ORDA").Value.Trim();
                        string SCPT = ccsi.Value;
                        strSQL = "INSERT INTO CCSI (SNAM,STYP,LANG,PDAT,LSCH,ORDA,SCPT,CLNT) " +
                                "OUTPUT INSERTED.Id Values(@SNAM,@STYP,@LANG,@PDAT,@LSCH,@ORDA,@SCPT,@CLNT)";
                        using (SqlCommand cmd = new SqlCommand(strSQL, con))
                        {
                            cmd.Parameters.AddWithValue("@CLNT", currClient);
                            cmd.Parameters.AddWithValue("@SNAM", SNAM);
                            cmd.Parameters.AddWithValue("@STYP", STYP);
                            cmd.Parameters.AddWithValue("@LANG", XLANG);
                            cmd.Parameters.AddWithValue("@PDAT", PDAT);
                            cmd.Parameters.AddWithValue("@LSCH", LSCH);
                            cmd.Parameters.AddWithValue("@ORDA", ORDA);
                            cmd.Parameters.AddWithValue("@SCPT", SCPT);
                            SCID = cmd.ExecuteScalar().ToString();
                        }
                    }

                    // The PRCS row is written last because it stores the TRID, SCID, IBID and OBID
                    // gathered from its children above.
                    strSQL = "INSERT INTO PRCS (GWID,DSCR,ENBL,RSLT,PTYP,CLNT,PCID,TRID,SCID,IBID,OBID,SEQ) " +
                            "OUTPUT INSERTED.Id Values(@GWID,@DSCR,@ENBL,@RSLT,@PTYP,@CLNT,@PCID,@TRID,@SCID,@IBID,@OBID,@SEQ)";
                    using (SqlCommand cmd = new SqlCommand(strSQL, con))
                    {
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@CLNT", currClient);
                        cmd.Parameters.AddWithValue("@DSCR", DSCR);
                        cmd.Parameters.AddWithValue("@ENBL", ENBL);
                        cmd.Parameters.AddWithValue("@RSLT", RSLT);
                        cmd.Parameters.AddWithValue("@PTYP", PTYP);
                        cmd.Parameters.AddWithValue("@PCID", PCID);
                        cmd.Parameters.AddWithValue("@TRID", TRID);
                        cmd.Parameters.AddWithValue("@SCID", SCID);
                        cmd.Parameters.AddWithValue("@IBID", IBID);
                        cmd.Parameters.AddWithValue("@OBID", OBID);
                        cmd.Parameters.AddWithValue("@SEQ", SEQ); 
                        // PRCID is the new row's id and becomes the PCID of any nested PRCS
                        // elements.
                        PRCID = cmd.ExecuteScalar().ToString();
                        // Recurses on the current PRCS element, so GATEWAY > PRCS A > PRCS B
                        // inserts A with PCID "0" and, if A gets id 10, inserts B with PCID "10".
                        // Recursion stops at a PRCS with no PRCS children. The returned id is not
                        // used here.
                        ImportGateway(prcs,GWID, PRCID);
                    }

                }
            }
            // Only the id of the last PRCS handled at this level is returned, and the top-level
            // caller ignores it.
            return PRCID; 
        }

    }
}
