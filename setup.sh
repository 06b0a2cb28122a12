#!/usr/bin/env bash
# Writes this machine's settings into Mono's registry (MONO_REGISTRY_PATH), as TelsaTor writes them on Windows.
# Each key is flushed at once: Mono's delayed flush can be lost when csharp ends.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .run .run/engine
server="127.0.0.1"
if [ -n "${SQL_PORT:-}" ] && [ "$SQL_PORT" != "1433" ]; then server="127.0.0.1,$SQL_PORT"; fi
DB_SERVER="$server" csharp -e 'var hklm = Microsoft.Win32.Registry.LocalMachine;
  var db = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Database");
  db.SetValue("DBName", "PDCGateway"); db.SetValue("DBServer", System.Environment.GetEnvironmentVariable("DB_SERVER")); db.SetValue("DBType", "SQL Server");
  db.SetValue("DBUser", "obnolix"); db.SetValue("DBPassword", "obnolix"); db.Flush();
  var cc = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\ClockCom");
  cc.SetValue("LogFilePath", System.Environment.CurrentDirectory + "/.run/"); cc.SetValue("GenerateLogFile", "True"); cc.Flush();
  var en = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Engine"); en.SetValue("ServerKey", "");
  en.SetValue("ControllerKey", "1"); en.SetValue("Count", "1"); en.SetValue("Frequency", "5"); en.SetValue("GenerateLogFile", "True");
  en.SetValue("LogFilePath", System.Environment.CurrentDirectory + "/.run/engine/"); en.Flush();'

# TelsaTor's "Create New DB" reads baseTables<N>.sql and baseData<N>.sql from <Program Files>\obnolix\. Mono's
# Program Files folder on Linux is "", so with MONO_IOMAP=all that is /obnolix/ (needs root, as .ci/run has).
mkdir -p /obnolix && cp -L TelsaTor/obnolix/base*.sql /obnolix/

# The PDCGateway database from TelsaTor's scripts, as its "Create New DB" makes it (only when it is not there yet).
bash stubs/SqlServer/load.sh --new PDCGateway TelsaTor/obnolix/baseTables1.sql TelsaTor/obnolix/baseData1.sql

# PDC_GLOB settings that point the engine's jobs at the stand-ins (stubs/), one KEY=VALUE a line; each key's row is
# written anew. PeopleSoft: the URL is stored under the key named by PEOPLESOFT_DESTINATIONNODE.
GLOB="INFOR_URL_BASE=http://127.0.0.1:${INFOR_PORT:-8093}/services
INFOR_USER=gateway
INFOR_PASSWORD=infor-secret
PEOPLESOFT_DESTINATIONNODE=PSFT_HR
PSFT_HR=http://127.0.0.1:${PEOPLESOFT_PORT:-8094}/ib
ACUITY_URL_BASE=http://127.0.0.1:${ACUITY_PORT:-8092}/
ACUITY_USER=gateway@mail.example
ACUITY_PASSWORD=acuity-secret
SMTP_HOST=127.0.0.1
SMTP_USER=none
SMTP_PWD=
EMAIL_FROM=pdc.gateway@mail.example" DB_SERVER="$server" csharp -r:System.Data -e 'var cn = new System.Data.SqlClient.SqlConnection("Data Source=" + Environment.GetEnvironmentVariable("DB_SERVER") + ";Initial Catalog=PDCGateway;User ID=obnolix;Password=obnolix"); cn.Open();
  foreach (var line in Environment.GetEnvironmentVariable("GLOB").Split("\n".ToCharArray())) { var kv = line.Split("=".ToCharArray(), 2);
    var del = new System.Data.SqlClient.SqlCommand("DELETE FROM PDC_GLOB WHERE FNAM = @FNAM", cn); del.Parameters.AddWithValue("@FNAM", kv[0]); del.ExecuteNonQuery();
    var ins = new System.Data.SqlClient.SqlCommand("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES (@FNAM, @FVAL, @CLNT, @ENCRYPT)", cn);
    ins.Parameters.AddWithValue("@FNAM", kv[0]); ins.Parameters.AddWithValue("@FVAL", kv[1]); ins.Parameters.AddWithValue("@CLNT", "0");
    ins.Parameters.AddWithValue("@ENCRYPT", false); ins.ExecuteNonQuery(); }'

# The mail server's port is no PDC_GLOB setting: SmtpClient takes it from the program's configuration file
# (system.net/mailSettings/smtp/network; default 25, the SMTP stand-in's default). Only for another SMTP_PORT is it
# written there, into the built programs' files (for a program built later, run this again).
if [ -n "${SMTP_PORT:-}" ] && [ "$SMTP_PORT" != "25" ]; then
CONFIGS=$(ls */bin/*/net48/GatewayController1.exe.config */bin/*/net48/TelsaTor.exe.config 2>/dev/null || true) csharp -r:System.Xml.Linq -e 'foreach (var f in Environment.GetEnvironmentVariable("CONFIGS").Split(new[] { (char)10 }, StringSplitOptions.RemoveEmptyEntries)) {
    var doc = System.Xml.Linq.XDocument.Load(f);
    var e = doc.Root;
    foreach (var n in new[] { "system.net", "mailSettings", "smtp", "network" }) {
      if (e.Element(n) == null) e.Add(new System.Xml.Linq.XElement(n));
      e = e.Element(n);
    }
    e.SetAttributeValue("port", Environment.GetEnvironmentVariable("SMTP_PORT"));
    doc.Save(f);
  }'
fi
