using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace PDCScriptAPI
{
    /// <summary>
    /// The calls the engine and its VB scripts make into the gateway database (PDC_GLOB, PSID),
    /// the mail server and the log files. The engine gives it the gateway connection string at
    /// start (CString); scripts run in the same process and see the same value.
    /// </summary>
    public class API
    {
        public static string CString = "";

        /// <summary>
        /// Returns PDC_GLOB.FVAL for the name (decrypted when ENCRYPT is set). With a blank client
        /// the first row of that name is used. A missing name or a failed query returns "".
        /// </summary>
        public static string GetFromGlob(string FieldName, string Client = "")
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    string strSQL = "SELECT * FROM PDC_GLOB WHERE FNAM = @FNAM";
                    if (Client.Trim() != "")
                    {
                        strSQL = "SELECT * FROM PDC_GLOB WHERE FNAM = @FNAM AND CLNT = @CLNT";
                    }
                    using (SqlCommand query = new SqlCommand(strSQL, conn))
                    {
                        query.Parameters.AddWithValue("@FNAM", FieldName.Trim());
                        if (Client.Trim() != "")
                        {
                            query.Parameters.AddWithValue("@CLNT", Client.Trim());
                        }
                        using (SqlDataReader sdr = query.ExecuteReader())
                        {
                            if (sdr.Read())
                            {
                                if (sdr["ENCRYPT"].ToString() == "True")
                                {
                                    string EncryedString = sdr["FVAL"].ToString().Trim();
                                    return DataToolsPDC.Security.Decrypt(DataToolsPDC.Security.Hex2String(EncryedString), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                                }
                                return sdr["FVAL"].ToString().Trim();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Sends a plain text mail through PDC_GLOB SMTP_HOST (SMTP_USER "none" = no login) to the
        /// ';'-separated addresses in To. Returns "Message Sent" or the error text; never throws.
        /// </summary>
        public static string SendEmail(string Subject, string Body, string From, string To)
        {
            string ret;
            SmtpClient client = new SmtpClient();
            MailMessage message = new MailMessage();

            try
            {
                client.Host = GetFromGlob("SMTP_HOST");
                if (GetFromGlob("SMTP_USER") != "none")
                {
                    client.Credentials = new NetworkCredential(GetFromGlob("SMTP_USER"), GetFromGlob("SMTP_PWD"));
                }
                else
                {
                    client.UseDefaultCredentials = false;
                }
                foreach (string ETo in To.Split(';'))
                {
                    if (ETo.Trim().Length > 0)
                    {
                        message.To.Add(ETo.Trim());
                    }
                }
                message.From = new MailAddress(From);
                message.Subject = Subject;
                message.Body = Body;
            }
            catch (Exception ex1)
            {
                ret = "Error sending e-mail - " + ex1.Message;
                return ret;
            }
            try
            {
                client.Send(message);
                ret = "Message Sent";
            }
            catch (Exception ex2)
            {
                ret = "Error sending e-mail - " + ex2.Message + " -> " + (ex2.InnerException != null ? ex2.InnerException.Message : "");
            }
            return ret;
        }

        /// <summary>
        /// Appends a line to the file at FileName. Errors are ignored.
        /// </summary>
        public static void Logfileout(string FileName, string Text)
        {
            try
            {
                using (StreamWriter LogFile = new StreamWriter(FileName, true))
                {
                    LogFile.WriteLine(Text);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The result stored on the run record PSID.ID, or "" when there is none.
        /// </summary>
        public static string GetRSLTfromPSID(int PSID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT RSLT FROM PSID WHERE ID = @ID", conn))
                    {
                        cmd.Parameters.AddWithValue("@ID", PSID);
                        object rslt = cmd.ExecuteScalar();
                        return rslt == null ? "" : rslt.ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                return "E - " + ex.Message;
            }
        }

        /// <summary>
        /// Stores a run's result (a script's OutCode) on its run record PSID.ID.
        /// </summary>
        public void updatePSID(int PSID, object OutCode)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("UPDATE PSID SET RSLT = @RSLT WHERE ID = @ID", conn))
                {
                    cmd.Parameters.AddWithValue("@RSLT", Convert.ToString(OutCode));
                    cmd.Parameters.AddWithValue("@ID", PSID);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
