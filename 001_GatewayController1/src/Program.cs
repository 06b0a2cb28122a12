using System;
using System.IO;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Timers;
using Microsoft.VisualBasic;
using System.Net.Sockets;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Dynamic;
using System.Web.Services;
using WinSCP;


namespace GatewayController1
{
    static public partial class Program
    {
        /// <summary>
        /// Builds a VB string literal that only ever holds printable ASCII other than the double
        /// quote. Every other character is spliced in as ChrW(code), so quotes, line breaks and
        /// non-ASCII text cannot end the literal or break the generated line. For example, a"b
        /// becomes "a" &amp; ChrW(34) &amp; "b". A null value yields "".
        /// </summary>
        private static string ToVBStringLiteral(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in value ?? "")
            {
                if (c >= ' ' && c <= '~' && c != '"')
                    sb.Append(c);
                else
                    sb.Append("\" & ChrW(").Append((int)c).Append(") & \"");
            }
            return sb.Append('"').ToString();
        }

        static string ExecuteScript(string SCID, string inCode, int intPSID, ref string strPost)
        {
            try
            {

                SqlConnection cn = new SqlConnection(CString);
                cn.Open();
                string thisSQLarg = "";
                string whatScript = "";
                bool PDATA = false;
                thisSQLarg = "SELECT * From CCSI where ID = @ID";
                string Lang;
                string strOut;
                SqlDataReader dr = null;
                SqlCommand cmd = new SqlCommand(thisSQLarg, cn);
                cmd.Parameters.AddWithValue("@ID", (object)SCID ?? DBNull.Value);
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    whatScript = dr["SCPT"].ToString();
                    Lang = Convert.ToString(dr["LANG"]).Trim();
                    // Convert.ToBoolean throws on a DBNull PDAT value. The outer catch then
                    // returns the exception message as the result.
                    if (Convert.ToBoolean(dr["PDAT"]))
                    {
                        PDATA = true;
                    }
                    // The reader and connection are closed before compiling, so the connection is
                    // not held open while the script compiles and runs.
                    dr.Close();
                    cn.Close();
                        
                    strOut = "VB.NET";

                    if (String.Compare(strOut, "VB.NET") == 0)
                    { //build it on the fly      
                        if (strPost != null)
                        {
                            // Double quotes are replaced with single quotes before the post data
                            // is embedded. Only the "\n\r" sequence is removed, so a "\r\n" pair
                            // stays in the text.
                            strPost = strPost.Trim();
                            strPost = strPost.Replace("\"", "'");
                            strPost = strPost.Replace("\n\r", "");
                        }
                        else
                        {
                            strPost = "";
                        }

                        try
                        {
                            bool Supporting = false;
                            // The DB2 assembly reference and its Imports are added together.
                            // Neither may appear without the other, or the generated source will
                            // not compile.
                            if (PDCScriptAPI.API.GetFromGlob("DB2Support") == "true")
                            {
                                Supporting = true;
                            }


                            CodeDomProvider codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
                            CompilerParameters parameters = new CompilerParameters();
                            parameters.GenerateExecutable = false;
                            parameters.IncludeDebugInformation = false;
                            parameters.GenerateInMemory = true;
                            parameters.TempFiles = new TempFileCollection(System.IO.Path.GetTempPath(), false);
                            parameters.ReferencedAssemblies.Add("System.dll");
                            parameters.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
                            parameters.ReferencedAssemblies.Add("System.Xml.dll");
                            Assembly _thisassembly = Assembly.GetExecutingAssembly();
                            // Referencing this executing assembly lets the script use the types in
                            // GatewayController1 that the Imports line exposes.
                            parameters.ReferencedAssemblies.Add(_thisassembly.Location);
                            parameters.ReferencedAssemblies.Add("System.Data.dll");
                            parameters.ReferencedAssemblies.Add("System.Net.dll");
                            parameters.ReferencedAssemblies.Add("PDCScriptAPI.dll");
                            if (Supporting)
                            {
                                parameters.ReferencedAssemblies.Add("IBM.Data.DB2.iSeries.dll");
                            }
                            parameters.ReferencedAssemblies.Add("WinSCPnet.dll");
                            parameters.ReferencedAssemblies.Add("System.IO.dll");
                            parameters.ReferencedAssemblies.Add("System.Core.dll");

                            StringBuilder buffer = new StringBuilder();
                            buffer.Append(" Imports System \r\n");
                            buffer.Append(" Imports System.Text \r\n");
                            buffer.Append(" Imports Microsoft.VisualBasic \r\n");
                            buffer.Append(" Imports System.Data \r\n");
                            buffer.Append(" Imports System.Net \r\n");
                            buffer.Append(" Imports System.Data.SqlClient \r\n");
                            buffer.Append(" Imports System.Collections.Specialized \r\n");
                            buffer.Append(" Imports System.Xml \r\n");
                            buffer.Append(" Imports System.Diagnostics \r\n");
                            buffer.Append(" Imports GatewayController1 \r\n");
                            buffer.Append(" Imports PDCScriptAPI \r\n");
                            if (Supporting)
                            {
                                buffer.Append(" Imports IBM.Data.DB2.iSeries \r\n");
                            }
                            buffer.Append(" Imports WinSCP \r\n");
                            buffer.Append(" Imports System.IO \r\n");
                            buffer.Append(" Imports System.Linq \r\n");

                            buffer.Append(" Namespace GatewayController1  \r\n");
                            buffer.Append(" Class ScriptingHost \r\n");
                            buffer.Append(" public function  EvalCode() as Object \r\n");
                            

                            buffer.Append(" Dim InData as Object \r\n");
                            buffer.Append(" Dim InCode as Object \r\n");
                            buffer.Append(" Dim OutCode as Object \r\n");
                            buffer.Append(" Dim PSID as Object \r\n");
                            
                            //Other Locals;
                            buffer.Append(" Dim OutData as Object \r\n");
                            buffer.Append(" InCode = " + ToVBStringLiteral(inCode) + " \r\n");
                            // PSID is given to the script as a string, while updatePSID below gets
                            // the integer written as a literal.
                            buffer.Append(" PSID = \"" + intPSID.ToString() + "\" \r\n");

                            if (PDATA == true)
                                buffer.Append(" InData = " + ToVBStringLiteral(strPost) + " \r\n");
                            buffer.Append(" Dim iapi as Object \r\n");
                            buffer.Append(" iapi = New API() \r\n");
                            // The stored script is pasted as raw VB into the body of EvalCode. It
                            // can read InCode, PSID, InData and iapi, and it is expected to assign
                            // OutCode and OutData.
                            buffer.Append(whatScript + "\r\n");
                            // This runs after the script, so the OutCode that the script set is
                            // recorded against this process step. The result returned below is
                            // read back from that record.
                            buffer.Append(" Call iapi.updatePSID(" + intPSID + ",OutCode )\n\r");

                            //End the functions at bottom
                            buffer.Append(" Return OutData \r\n");
                            buffer.Append(" End Function \r\n");
                            buffer.Append(" End Class \r\n");
                            buffer.Append(" End Namespace \r\n");

                            CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, buffer.ToString());
                            if (results.Errors.Count == 0)
                            {
                                Assembly assem = results.CompiledAssembly;
                                object o = assem.CreateInstance("GatewayController1.ScriptingHost");

                                Type t = o.GetType();
                                MethodInfo meth = t.GetMethod("EvalCode");
                                object s = meth.Invoke(o, null);
                                // The value the script left in OutData is handed back to the
                                // caller through strPost. A cast failure here lands in the inner
                                // catch, which returns "".
                                strPost = (string)s;
                                // The return value comes from the result stored for the process
                                // step, not from EvalCode itself.
                                return PDCScriptAPI.API.GetRSLTfromPSID(intPSID);
                            }
                            else
                            {
                                Logfileout("ScriptCompileError.txt", "**** Process Script Compile Errors (script # " + SCID + ") ****");
                                foreach (CompilerError CompErr in results.Errors)
                                {
                                    // Subtracting 22 maps a compiler line number back to a line of
                                    // the stored script. This holds only while exactly 22 lines
                                    // come before the script text, for example with DB2Support
                                    // off. Each Imports or Dim line added or removed above the
                                    // script changes that offset, and so does the extra Imports
                                    // line written when DB2Support is "true".
                                    Logfileout("ScriptCompileError.txt", CompErr.ErrorText + " @ Line " + (CompErr.Line - 22));
                                }
                                // A compile failure returns "" after logging one header line plus
                                // one line per error.
                                return "";
                            }
                        }
                        catch
                        {
                            cn.Close();
                            return "";
                        }
                    }
                    else
                    {
                        return "N-No Script or invalid Script Type";
                    }
                }
                else
                {
                    dr.Close();
                    cn.Close();
                    return "N-No Script or invalid Scipt Type";
                }
            }
            catch (Exception ex)
            {
               
                // Any failure outside the inner try, including a failed database connection or
                // query, is returned as the exception message rather than thrown.
                return ex.Message;
            }
        }
    }
}
