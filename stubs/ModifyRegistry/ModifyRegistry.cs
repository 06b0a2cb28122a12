// Stands in for Utility.ModifyRegistry, the registry wrapper TelsaTor uses: values under BaseRegistryKey\SubKey.
using Microsoft.Win32;

namespace Utility.ModifyRegistry
{
    public class ModifyRegistry
    {
        // Callers that set neither read and write the monitor's own key of the current user, where
        // "SERVERS\<name>" meets the keys Connections and Form1 open directly.
        public RegistryKey BaseRegistryKey { get; set; } = Registry.CurrentUser;

        public string SubKey { get; set; } = @"SOFTWARE\obnolix\PDCGateway\Monitor";

        // The value as text, or null when the key or the value is not there.
        public string Read(string KeyName)
        {
            return ReadValueFromSubKey(null, KeyName);
        }

        public void Write(string KeyName, object Value)
        {
            WriteNewKey(null, KeyName, Value);
        }

        // Reads a value of the key subKey below SubKey.
        public string ReadValueFromSubKey(string subKey, string KeyName)
        {
            using (RegistryKey key = BaseRegistryKey.OpenSubKey(Path(subKey)))
            {
                return key == null ? null : key.GetValue(KeyName)?.ToString();
            }
        }

        // Creates the key subKey below SubKey when it is not there and sets the value in it.
        public void WriteNewKey(string subKey, string KeyName, object Value)
        {
            using (RegistryKey key = BaseRegistryKey.CreateSubKey(Path(subKey)))
            {
                key.SetValue(KeyName, Value);
            }
        }

        // Deletes the key KeyName, with its subkeys, from the key subKey below SubKey.
        public void DeleteKeyFromSubKey(string subKey, string KeyName)
        {
            using (RegistryKey key = BaseRegistryKey.OpenSubKey(Path(subKey), true))
            {
                key?.DeleteSubKeyTree(KeyName, false);
            }
        }

        private string Path(string subKey)
        {
            return string.IsNullOrEmpty(subKey) ? SubKey : SubKey + @"\" + subKey;
        }
    }
}
