#!/usr/bin/env bash
# Writes this machine's settings into Mono's registry (MONO_REGISTRY_PATH), as TelsaTor writes them on Windows.
# Each key is flushed at once: Mono's delayed flush can be lost when csharp ends.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .run .run/engine
csharp -e 'var hklm = Microsoft.Win32.Registry.LocalMachine;
  var db = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Database");
  db.SetValue("DBName", "PDCGateway"); db.SetValue("DBServer", "127.0.0.1"); db.SetValue("DBType", "SQL Server");
  db.SetValue("DBUser", "obnolix"); db.SetValue("DBPassword", "obnolix"); db.Flush();
  var cc = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\ClockCom");
  cc.SetValue("LogFilePath", System.Environment.CurrentDirectory + "/.run/"); cc.SetValue("GenerateLogFile", "True"); cc.Flush();
  var en = hklm.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Engine"); en.SetValue("ServerKey", "");
  en.SetValue("ControllerKey", "1"); en.SetValue("Frequency", "5"); en.SetValue("GenerateLogFile", "True");
  en.SetValue("LogFilePath", System.Environment.CurrentDirectory + "/.run/engine/"); en.Flush();'
