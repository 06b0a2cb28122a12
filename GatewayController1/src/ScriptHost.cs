/*
 * Compiles a user-written VB.NET fragment as the body of a generated function, runs it and returns
 * its result as a string. Source writes the Imports and opens
 * GatewayController1.ScriptingHost.EvalCode, EvalVB appends the variable setup, the script text
 * and the closing lines, and Parameters supplies the matching references. The DB2Support global
 * flag must drive the Imports and the references the same way. The source is compiled in memory
 * through VBCodeProvider, and EvalCode is called by reflection. Compile errors are written to
 * ScriptCompileError.txt instead of being thrown.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;

namespace GatewayController1
{
    /// <summary>
    /// Runs a field script (CCSI, the "Field VB.NET Script" of the admin window) for one mapped
    /// value. The script sees invalue (the incoming value), xmlin (an XmlDocument of the whole
    /// inbound record) and sets outvalue, which is returned ("SKIP" drops the record).
    /// </summary>
    static class ScriptHost
    {
        /// <summary>
        /// Every call compiles and loads a new assembly, and nothing is cached between calls; each
        /// Append ends in CRLF, so every piece becomes its own VB line.
        /// </summary>
        public static string EvalVB(string script, string inValue, string allNodes, string scriptName)
        {
            bool db2Support = false;
            // Only the exact text "true" turns DB2 support on; "True" or an absent key leaves it
            // off.
            if (PDCScriptAPI.API.GetFromGlob("DB2Support") == "true")
            {
                db2Support = true;
            }

            CodeDomProvider codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
            CompilerParameters parameters = Parameters(db2Support);
            StringBuilder buffer = Source(db2Support);
            buffer.Append(" Dim invalue as Object \r\n");
            buffer.Append(" Dim outvalue as Object \r\n");
            buffer.Append(" Dim xmlin as Object \r\n");
            buffer.Append(" invalue = " + Program.ToVBStringLiteral(inValue) + " \r\n");
            buffer.Append(" xmlin = New XmlDocument() \r\n");
            // With no inbound record, xmlin stays an empty XmlDocument rather than Nothing.
            if (!String.IsNullOrEmpty(allNodes))
            {
                buffer.Append(" xmlin.LoadXml(" + Program.ToVBStringLiteral(allNodes) + ") \r\n");
            }
            buffer.Append(script + "\r\n");
            buffer.Append(" Return outvalue \r\n");
            buffer.Append(" End Function \r\n");
            buffer.Append(" End Class \r\n");
            buffer.Append(" End Namespace \r\n");

            CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, buffer.ToString());
            if (results.Errors.Count == 0)
            {
                // The type name must match the Namespace and Class that Source writes; EvalCode
                // takes no arguments, so Invoke gets null.
                object o = results.CompiledAssembly.CreateInstance("GatewayController1.ScriptingHost");
                object s = o.GetType().GetMethod("EvalCode").Invoke(o, null);
                // Convert.ToString turns a script that never sets outvalue (Nothing) into an empty
                // string.
                return Convert.ToString(s);
            }
            Program.Logfileout("ScriptCompileError.txt", "**** Field Script Compile Errors (script " + scriptName + ") ****");
            foreach (CompilerError CompErr in results.Errors)
            {
                Program.Logfileout("ScriptCompileError.txt", CompErr.ErrorText + " @ Line " + CompErr.Line);
            }
            return "";
        }

        /// <summary>
        /// The compiler settings and references of every VB.NET script the engine runs (process and field scripts).
        /// </summary>
        internal static CompilerParameters Parameters(bool db2Support)
        {
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.IncludeDebugInformation = false;
            // GenerateInMemory lets EvalVB read CompiledAssembly directly; the temp collection
            // uses the system temp folder and, with keepFiles false, does not keep intermediate
            // files.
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
            // Must get the same flag as Source, or an Imports line names a namespace with no
            // reference and every script fails to compile.
            if (db2Support)
            {
                parameters.ReferencedAssemblies.Add("IBM.Data.DB2.iSeries.dll");
            }
            parameters.ReferencedAssemblies.Add("WinSCPnet.dll");
            parameters.ReferencedAssemblies.Add("System.IO.dll");
            parameters.ReferencedAssemblies.Add("System.Core.dll");
            return parameters;
        }

        /// <summary>
        /// The Imports and the opening of GatewayController1.ScriptingHost.EvalCode that every script is set in.
        /// </summary>
        internal static StringBuilder Source(bool db2Support)
        {
            // Returns the buffer left open inside EvalCode; the caller appends the body, then End
            // Function, End Class and End Namespace in that order.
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
            if (db2Support)
            {
                buffer.Append(" Imports IBM.Data.DB2.iSeries \r\n");
            }
            buffer.Append(" Imports WinSCP \r\n");
            buffer.Append(" Imports System.IO \r\n");
            buffer.Append(" Imports System.Linq \r\n");

            buffer.Append(" Namespace GatewayController1  \r\n");
            buffer.Append(" Class ScriptingHost \r\n");
            buffer.Append(" public function  EvalCode() as Object \r\n");
            return buffer;
        }
    }
}
