/*
 * Posts pending punches from a simulated clock to a collection URL as XML packets, and holds
 * shared helpers for XML conversion, registry lookup, connection-string building, switchable text
 * logging and SFTP listing, download and upload. The send method claims INIT rows of CLOCKSIMPUNCH
 * by stamping them with a per-run SEND tag, builds one packet from those rows and posts it, then
 * posts a closing packet. Rows become SENT only when both replies carry the expected code;
 * otherwise they go back to INIT. The static fields hold state shared across these methods:
 * CString is read by the send method, and the log path and switch by Logfileout, which the send
 * and SFTP methods call. Each SFTP helper opens its own session and reports with a short status
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Data.Sql;
using System.Xml.Serialization;
using Microsoft.Win32;
using RestSharp;

using WinSCP;
using System.Net.Sockets;

namespace GatewayController1
{
	public static partial class Program
	{
        // The gateway database (with MARS), the engine's log and SFTP staging folder (ends with a
        // separator) and its log switch, set by Main from the registry.
        public static string CString;
        /// <summary>
        /// Empty by default, so Path.Combine in Logfileout yields the bare file name and the log
        /// lands in the process's current directory.
        /// </summary>
        public static string LogFilePath = "";
        /// <summary>
        /// False by default, so Logfileout writes nothing until this is switched on.
        /// </summary>
        public static bool GenerateLogFile = false;

        //------------ START OF SIMULATED SEND PUNCHES -----------------------//
        private static string SimClockSendPunches(Int32 intPRID)
        {
            string rtnExecute;
            string strURL = "";
            string strDeviceStatus = "";
            string strDeviceId = "";
            string strIdRead = "";
            // Starts empty and holds the latest reply, so the final acceptance check tests the
            // closing packet's reply when one was sent, else the first reply.
            string strXmlReturned = "";
            // Z counts the records put in the packet.
            int Z = 0;
            // Reused for affected-row counts: first the number of rows claimed as SEND, later the
            // number re-tagged SENT.
            int TRXI = 0;
            StringBuilder sb;
            Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Begin Simulated Clock Send Punches @ " + DateTime.Now);
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                  
                    // Only the first row is read; with an empty table all four values stay "" and
                    // the status test below lets the run proceed.
                    using (SqlCommand fnd = new SqlCommand("SELECT * FROM CLOCKSIMCONFIG", conn))
                    {
                        using (var readerConfig1 = fnd.ExecuteReader())
                        {
                            if (readerConfig1.Read())
                            {
                                strURL = readerConfig1["CollectionURL"].ToString().Trim();
                                strDeviceStatus = readerConfig1["DeviceStatus"].ToString().Trim();
                                strDeviceId = readerConfig1["DeviceID"].ToString().Trim();
                                // Seeds the ID written back later, so if the packet loop reads no
                                // rows the stored value is rewritten unchanged.
                                strIdRead = readerConfig1["LastIdCollected"].ToString().Trim();
                            }
                        }
                    }
                    // This exact trimmed status stops the run before any row is claimed or posted.
                    if (strDeviceStatus != "00080000")
                    {
                        // The run's tag, "SEND " plus the current time in the local culture's
                        // format; every later query finds this run's rows only by exact match on
                        // this string.
                        string COLLECT = "SEND " + DateTime.Now;
                        // Claiming moves only INIT rows, so rows already tagged by this or another
                        // run are left alone.
                        using (SqlCommand fnd3 = new SqlCommand("UPDATE CLOCKSIMPUNCH SET GWSTAT = @GWSTAT WHERE GWSTAT = 'INIT'", conn))
                        {
                            fnd3.Parameters.AddWithValue("@GWSTAT", COLLECT);
                            TRXI = fnd3.ExecuteNonQuery();
                        }
                        // With nothing claimed, no packet is built or posted and the method
                        // returns the "S - " text with Z still 0.
                        if (TRXI > 0)
                        {
                            sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            // Header shared by both packets: deviceId comes from the config row
                            // and time is local time without an offset, e.g. seconds precision in
                            // yyyy-MM-ddTHH:mm:ss form.
                            sb.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + strDeviceId + "\" time=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                            sb.Append("<set><Data><Fifo>");
                            // Ordering by GWID makes strIdRead end as the GWID of the last row
                            // read, the greatest under the column's sort.
                            using (SqlCommand fnd2 = new SqlCommand("SELECT * FROM CLOCKSIMPUNCH WHERE GWSTAT = @GWSTAT ORDER BY GWID", conn))
                            {
                                fnd2.Parameters.AddWithValue("@GWSTAT", COLLECT);
                                using (var reader3 = fnd2.ExecuteReader())
                                {
                                    while (reader3.Read())
                                    {
                                        // One Record element per row with twelve attributes; each
                                        // column is converted with ToString and trimmed, so a
                                        // database null becomes an empty attribute.
                                        sb.Append("<Record id=\"" + reader3["GWID"].ToString().Trim() + "\" locl=\"" + reader3["LOCL"].ToString().Trim() + "\" trxi=\"" + reader3["TRXI"].ToString().Trim() + "\" rtyp=\"" + reader3["RTYP"].ToString().Trim() + "\" rkey=\"" + reader3["RKEY"].ToString().Trim() + "\" dstf=\"" + reader3["DSTF"].ToString().Trim() + "\" ptyp=\"" + reader3["PTYP"].ToString().Trim() + "\" emid=\"" + reader3["EMID"].ToString().Trim() + "\" tola=\"" + reader3["TOLA"].ToString().Trim() + "\" fkey=\"" + reader3["FKEY"].ToString().Trim() + "\" suid=\"" + reader3["SUID"].ToString().Trim() + "\" gate=\"" + reader3["GATE"].ToString().Trim() + "\"></Record>");
                                        strIdRead = reader3["GWID"].ToString().Trim();
                                        Z = Z + 1;
                                    }
                                }
                            }
                            sb.Append("</Fifo></Data></set></presentation></packet>");
                                                      
                            // These log lines only reach disk when GenerateLogFile is set.
                            Logfileout("ClockSimLog.txt", "*************************Controller1 Entry*****************************");
                            Logfileout("ClockSimLog.txt", "**********************************");
                            Logfileout("ClockSimLog.txt", "Sent to server...");
                            Logfileout("ClockSimLog.txt", sb.ToString());
                            Logfileout("ClockSimLog.txt", "**********************************");
                            //************ SEND XML and GET XML RESPONSE ******************
                            strXmlReturned = Clock.PostXMLTransactionToPunchRcvr(strURL, sb.ToString());
                            Logfileout("ClockSimLog.txt", "**********************************");
                            Logfileout("ClockSimLog.txt", "Received from server...");
                            Logfileout("ClockSimLog.txt", strXmlReturned);
                            Logfileout("ClockSimLog.txt", "**********************************");
                           
                            // Only when the first reply contains the code is the closing packet
                            // posted; otherwise control falls through to the reset below with the
                            // rows still tagged SEND.
                            if (strXmlReturned.IndexOf("40000000") > 0)
                            {
                                sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                sb.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + strDeviceId + "\" time=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                // The closing packet carries a single empty Record marked
                                // last="true" and mode="online" instead of punch data.
                                sb.Append("<set><Data><Fifo><Record last=\"true\" mode=\"online\"></Record></Fifo></Data></set></presentation></packet>");
                                 
                                Logfileout("ClockSimLog.txt", "Sent to server...");
                                Logfileout("ClockSimLog.txt", sb.ToString());
                                Logfileout("ClockSimLog.txt", "**********************************");
                                //************ SEND XML and GET XML RESPONSE ******************
                                strXmlReturned = Clock.PostXMLTransactionToPunchRcvr(strURL, sb.ToString());
                                Logfileout("ClockSimLog.txt", "**********************************");
                                Logfileout("ClockSimLog.txt", "Received from server...");
                                Logfileout("ClockSimLog.txt", strXmlReturned);
                                Logfileout("ClockSimLog.txt", "**********************************");
                                Logfileout("ClockSimLog.txt", "***********************************************************************");

                                // Rows are re-tagged SENT only when both replies contain the code.
                                // Otherwise they are set back to INIT below, so a later run picks
                                // them up again.
                                if (strXmlReturned.IndexOf("40000000") > 0)
                                {
                                        Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Successfully Sent " + Z + " Punches.");
                                        // Timestamped like the SEND tag, so each run's sent rows
                                        // keep a distinct marker.
                                        string COLLECTED = "SENT " + DateTime.Now;
                                        // Limited to this run's SEND tag, so rows claimed by
                                        // another run are not marked.
                                        using (SqlCommand fnd2 = new SqlCommand("UPDATE CLOCKSIMPUNCH SET GWSTAT = @GWSTATSENT WHERE GWSTAT = @GWSTAT ", conn))
                                        {
                                            fnd2.Parameters.AddWithValue("@GWSTATSENT", COLLECTED);
                                            fnd2.Parameters.AddWithValue("@GWSTAT", COLLECT);
                                            TRXI = fnd2.ExecuteNonQuery();
                                            // TRXI now holds the count re-tagged SENT, which the
                                            // final check also reads.
                                            Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Successfully Marked " + TRXI + " Punches as sent. Last Punch ID Sent:" + strIdRead);
                                        }
                                }
                            }
                           
                            // Rows still carrying this run's SEND tag were not accepted and go back to INIT.
                            using (SqlCommand fnd4 = new SqlCommand("UPDATE CLOCKSIMPUNCH SET GWSTAT = 'INIT' WHERE GWSTAT = @GWSTAT", conn))
                            {
                                fnd4.Parameters.AddWithValue("@GWSTAT", COLLECT);
                                fnd4.ExecuteNonQuery();
                            }
                            // No WHERE clause, so every config row gets the new ID; it runs after
                            // any post, accepted or not, so the stored ID moves to the last GWID
                            // packed either way.
                            using (SqlCommand fnd3 = new SqlCommand("UPDATE CLOCKSIMCONFIG SET LastIdCollected = @LastIdCollected ", conn))
                            {
                                fnd3.Parameters.AddWithValue("@LastIdCollected", strIdRead);
                                fnd3.ExecuteNonQuery();
                            }
                        }
                        Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Complete SimClockSendPunches @ " + DateTime.Now );
                        // Claimed punches count as sent only when both replies carried "40000000".
                        if (TRXI > 0 && strXmlReturned.IndexOf("40000000") <= 0)
                        {
                            // Includes the last reply text, e.g. "ERROR SimClockSendPunches-> 3
                            // Punches not accepted: " followed by the server's reply.
                            return "ERROR SimClockSendPunches-> " + Z + " Punches not accepted: " + strXmlReturned;
                        }
                        // Z is the number of records packed, e.g. three rows give "S - Simulated
                        // Clock Sent 3 Punches".
                        rtnExecute = "S - Simulated Clock Sent " + Z + " Punches";
                        return rtnExecute;
                    }
                    // Reached only for the stopping status; Z is still 0 here, so the returned
                    // text reads "Sent 0 Punches".
                    Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Complete SimClockSendPunches @ " + DateTime.Now + " STATUS = 00080000 - NO PUNCHES SENT!");
                    Logfileout("ClockSimLog.txt", "*************************Controller1 Entry*****************************");
                    Logfileout("ClockSimLog.txt", " STATUS = 00080000 - NO PUNCHES SENT!");
                    Logfileout("ClockSimLog.txt", "***********************************************************************");
                    rtnExecute = "S - Simulated Clock Sent " + Z + " Punches STATUS = 00080000 - NO PUNCHES SENT!";
                    return rtnExecute;
                }
            }
            catch (Exception e)
            {
                // Any connection, SQL or post exception ends the run here with the message logged
                // and returned.
                Clock.PutCLOCKCOMLOG(CString, "", 1, "INDT", "Gateway Engine SimClockSendPunches Error:" + e.Message);
                rtnExecute = "ERROR SimClockSendPunches-> " + e.Message;
                return rtnExecute;
            }
            //------------ END OF SIMULATED SEND PUNCHES -----------------------//
        }
        //-------------------------------//
        //Function to Convert Linq XDocument to XmlDocument
        //-------------------------------//
        public static XmlDocument ToXmlDocument(this XDocument xDocument)
        {
            // Being in a static class, this is an extension method callable as
            // xDocument.ToXmlDocument().
            var xmlDocument = new XmlDocument();
            // Loading through the XDocument's reader brings over the nodes but not the
            // declaration, which is rebuilt below.
            using (var xmlReader = xDocument.CreateReader())
            {
                xmlDocument.Load(xmlReader);
            }

            var xmlDeclaration = xDocument.Declaration;
            if (xmlDeclaration != null)
            {
                var xmlNodeDeclaration = xmlDocument.CreateXmlDeclaration(xmlDeclaration.Version, xmlDeclaration.Encoding, xmlDeclaration.Standalone);
                // Inserted before the first child so the declaration sits at the top of the
                // document.
                xmlDocument.InsertBefore(xmlNodeDeclaration, xmlDocument.FirstChild);
            }

            return xmlDocument;
        }
        //-------------------------------//
        // Function to Read Registry Keys
        //-------------------------------//
        public static string ReadValueFromSubKey(string SubKey, string KeyName)
        {
            // Looks under HKLM\SOFTWARE\obnolix\PDCGateway\<SubKey>. A missing key at either
            // level returns null rather than throwing.
            RegistryKey LocalMachineKey = Registry.LocalMachine;
            // Opened read-only; the gateway key must exist under HKLM or the method returns null.
            RegistryKey subkey1 = LocalMachineKey.OpenSubKey("SOFTWARE\\obnolix\\PDCGateway");
            if (subkey1 == null)
                return null;
            RegistryKey subkey2 = subkey1.OpenSubKey(SubKey);
            if (subkey2 == null)
                return null;
            try
            {
                // The value name is matched in any case (the file registry under Mono keeps value
                // names case-sensitive). A value that is not a string fails the cast and yields
                // null, as does any other read error.
                return (string)subkey2.GetValue(subkey2.GetValueNames().FirstOrDefault(n => string.Equals(n, KeyName, StringComparison.OrdinalIgnoreCase)) ?? KeyName);
            }
            catch (Exception)
            {
                return null;
            }
        }
        //-------------------------------//
        // Gateway database connection string from HKLM\SOFTWARE\obnolix\PDCGateway\Database
        //-------------------------------//
        public static string GetConnectionString()
        {
            // Each value comes from the Database subkey via ReadValueFromSubKey.
            String db = ReadValueFromSubKey(@"Database", "DBName");

            String password = ReadValueFromSubKey(@"Database", "DBPassword");

            // A password written as "|hex|" is stored encrypted.
            if (password.StartsWith("|"))
            {
                // Strips every bar, e.g. "|4A6B|" becomes "4A6B"; the hex text is turned into a
                // string and decrypted with fixed parameters.
                String epassword = password.Replace("|", "");
                password = DataToolsPDC.Security.Decrypt(DataToolsPDC.Security.Hex2String(epassword), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER_1", 256);
            }

            String server = ReadValueFromSubKey(@"Database", "DBServer");

            String dbuser = ReadValueFromSubKey(@"Database", "DBUser");
            // A blank DBUser selects integrated Windows security and the password is not used.
            if (dbuser.Trim() == "")
            {
                return "Data Source=" + server + ";Initial Catalog=" + db + ";Integrated Security=True;MultipleActiveResultSets=True";
            }
            else
            {
                // Values are joined into the string as read, after the password has been decrypted
                // when needed.
                return "Data Source=" + server + ";Initial Catalog=" + db + ";User ID=" + dbuser + ";Password=" + password + ";MultipleActiveResultSets=True";
            }
        }
        //-------------------------------//
        // Function to append a line to a log file in LogFilePath (or at a full path)
        //-------------------------------//
        public static void Logfileout(string FileName, string Text)
        {
            // Returning here when logging is off skips all file access.
            if (!GenerateLogFile)
                return;
            try
            {
                // Opened in append mode, creating the file if absent; a rooted FileName makes
                // Path.Combine ignore LogFilePath.
                using (StreamWriter LogFile = new StreamWriter(Path.Combine(LogFilePath, FileName), true))
                {
                    // Opening and closing the file per call writes each line out at once.
                    LogFile.WriteLine(Text);
                }
            }
            catch (Exception)
            {
            }
        }
		//-------------------------------//
		// Function to list the files of an SFTP folder
		//-------------------------------//
		public static List<string> GetSFTPDirectoryList(String inHostName, String inPortNumber, String inUserName, String inPassword, String inSshHostKeyFingerprint, String inRemotePath)
		{
			// On any failure the list gathered so far is returned, possibly empty, with the error
			// only logged.
			List<string> files = new List<string>();
			try
			{
				// Convert.ToInt32 on the port text throws on a non-numeric value, which lands in
				// the catch.
				SessionOptions sessionOptions = new SessionOptions
				{
					Protocol = Protocol.Sftp,
					HostName = inHostName,
					PortNumber = Convert.ToInt32(inPortNumber),
					UserName = inUserName,
					Password = inPassword,
					SshHostKeyFingerprint = inSshHostKeyFingerprint
				};

				using (Session session = new Session())
				{
					session.Open(sessionOptions);
					// Only bare file names are collected; directory entries are skipped.
					foreach (RemoteFileInfo file in session.ListDirectory(inRemotePath).Files)
					{
						if (!file.IsDirectory)
						{
							files.Add(file.Name);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logfileout("TranslationSQL.txt", "SFTP List error : " + e.Message);
			}
			return files;
		}
		//-------------------------------//
		// Function to fetch (move) a file by SFTP
		//-------------------------------//
		public static string GetSFTP(String inFileName, String inHostName, String inPortNumber, String inUserName, String inPassword, String inSshHostKeyFingerprint, String inRemoteFile)
		{
			// Returns "S" on success, "E" on a reported failure, or "E-" plus the exception
			// message.
			try
			{
				SessionOptions sessionOptions = new SessionOptions
				{
					Protocol = Protocol.Sftp,
					HostName = inHostName,
					PortNumber = Convert.ToInt32(inPortNumber),
					UserName = inUserName,
					Password = inPassword,
					SshHostKeyFingerprint = inSshHostKeyFingerprint
				};

				using (Session session = new Session())
				{
					session.Open(sessionOptions);

					TransferOptions transferOptions = new TransferOptions();
					// Binary mode copies the bytes unchanged.
					transferOptions.TransferMode = TransferMode.Binary;

					// The remote file is removed once it is here, so the next run takes the next
					// file; the local copy is archived by the caller.
					TransferOperationResult transferResult = session.GetFiles(inRemoteFile, inFileName, true, transferOptions);
					// Check throws when the transfer recorded failures, sending control to the
					// catch and its "E-" result.
					transferResult.Check();

					if (transferResult.IsSuccess)
					{
						// Logged only when GenerateLogFile is set.
						Logfileout("TranslationSQL.txt", "Download succeeded : " + inRemoteFile + " via SFTP");
						return "S";
					}
					Logfileout("TranslationSQL.txt", "*********** Download failed : " + inRemoteFile + " via SFTP ********** ");
					return "E";
				}
			}
			catch (Exception e)
			{
				Logfileout("TranslationSQL.txt", "SFTP Download error : " + e.Message);
				return "E-" + e.Message;
			}
		}
		//-------------------------------//
		// Function to SFTP a File
		//-------------------------------//
		public static string SendSFTP(String outFileName, String outHostName, String outPortNumber, String outUserName, String outPassword, String outSshHostKeyFingerprint,String outRemotePath)
		{
			// Same result codes as GetSFTP: "S", "E" or "E-" plus the message.
			try
			{

				SessionOptions sessionOptions = new SessionOptions
				{
					Protocol = Protocol.Sftp,
					HostName = outHostName,
					PortNumber = Convert.ToInt32(outPortNumber),
					UserName = outUserName,
					Password = outPassword,
					SshHostKeyFingerprint = outSshHostKeyFingerprint
				};

				using (Session session = new Session())
				{
					// Connect
					session.Open(sessionOptions);

					TransferOptions transferOptions = new TransferOptions();
					transferOptions.TransferMode = TransferMode.Binary;

					// Upload files
					TransferOperationResult transferResult;
					// The false argument keeps the local file after upload.
					transferResult = session.PutFiles(outFileName, outRemotePath, false, transferOptions);
					// Check throws on recorded failures, so the error path below is handled by the
					// catch in that case.
					transferResult.Check();

					if (transferResult.IsSuccess)
					{
						// Print results
						foreach (TransferEventArgs transfer in transferResult.Transfers)
						{
							// Each uploaded file is reported on the console as well as in the log.
							Console.WriteLine("Upload of {0} succeeded", transfer.FileName);
							Logfileout("TranslationSQL.txt", "Upload succeeded : " + transfer.FileName + " via SFTP");
						}
						return "S";
					}
					else
					{
						foreach (TransferEventArgs transfer in transferResult.Transfers)
						{
							Console.WriteLine("********** Upload of {0} failed ***********", transfer.FileName);
							Console.WriteLine(transferResult.Failures[0].ToString());
							Logfileout("TranslationSQL.txt", "*********** Upload failed : " + transfer.FileName + " via SFTP ********** ") ;
							Logfileout("TranslationSQL.txt", transfer.Error.ToString());
							Logfileout("TranslationSQL.txt", transferResult.Failures[0].ToString());
						}
						return "E";
					}
				}
			}
			catch (Exception e)
			{
				// The full exception goes to the console; only its message reaches the log and the
				// returned string.
				Console.WriteLine("Error: {0}", e);
				Logfileout("TranslationSQL.txt", "SFTP Upload error : " + e.Message);
				return "E-" + e.Message;
			}

		}
	}
}
