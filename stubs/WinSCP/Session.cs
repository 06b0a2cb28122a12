// Stand-in for the WinSCP .NET assembly (WinSCPnet.dll, namespace WinSCP): SFTP sessions over NuGet SSH.NET.
//
// Members provided (SFTP only; remote paths use '/'; local paths may use '/' or '\'):
//   enum Protocol { Sftp }
//   enum TransferMode { Binary }
//   class SessionOptions { Protocol Protocol; string HostName; int PortNumber (0 = 22); string UserName;
//       string Password; string SshHostKeyFingerprint }   - the fingerprint is required: "ssh-ed25519 255 <base64
//       SHA-256 of the key, '=' padding optional>", "ssh-rsa 2048 xx:xx:...:xx" (MD5), the bare hash alone, or
//       several of these separated by ';'
//   class Session : IDisposable
//       void Open(SessionOptions sessionOptions)   - connects and logs in; a host key that matches none of the
//           fingerprints, a refused login or a network error throw SessionRemoteException; a missing or
//           malformed fingerprint throws ArgumentException
//       TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false,
//           TransferOptions options = null)   - uploads one local file; remotePath is a folder (existing, or
//           ending in '/') the file goes into under its own name, or else the remote file name
//       TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false,
//           TransferOptions options = null)   - downloads one remote file; localPath is a folder (existing, or
//           ending in '/' or '\') or else the local file name; remove = true deletes the remote file after
//       RemoteDirectoryInfo ListDirectory(string path)   - throws SessionRemoteException when it can't be read
//       void Dispose()
//   class TransferOptions { TransferMode TransferMode }
//   class TransferOperationResult { ReadOnlyCollection<TransferEventArgs> Transfers;
//       ReadOnlyCollection<SessionRemoteException> Failures; bool IsSuccess; void Check() (throws Failures[0]) }
//   class TransferEventArgs { string FileName (the source path); SessionRemoteException Error (null if done) }
//   class RemoteDirectoryInfo { ReadOnlyCollection<RemoteFileInfo> Files }   - the folder's entries, the parent
//       ".." among them as a directory: skip IsDirectory entries to keep the files
//   class RemoteFileInfo { string Name; string FullName; bool IsDirectory; long Length; DateTime LastWriteTime }
//   class SessionRemoteException : Exception
using System;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace WinSCP
{
    public enum Protocol
    {
        Sftp
    }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshHostKeyFingerprint { get; set; }
    }

    public class SessionRemoteException : Exception
    {
        public SessionRemoteException(string message) : base(message)
        {
        }

        public SessionRemoteException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public sealed partial class Session : IDisposable
    {
        private SftpClient client;

        public void Open(SessionOptions sessionOptions)
        {
            if (sessionOptions == null)
            {
                throw new ArgumentNullException("sessionOptions");
            }
            if (client != null)
            {
                throw new InvalidOperationException("Session is already opened");
            }
            if (string.IsNullOrEmpty(sessionOptions.HostName))
            {
                throw new ArgumentException("SessionOptions.HostName is not set.");
            }
            string[] expected = ParseFingerprints(sessionOptions.SshHostKeyFingerprint);

            int port = sessionOptions.PortNumber == 0 ? 22 : sessionOptions.PortNumber;
            ConnectionInfo info = new ConnectionInfo(sessionOptions.HostName, port, sessionOptions.UserName ?? "",
                new PasswordAuthenticationMethod(sessionOptions.UserName ?? "", sessionOptions.Password ?? ""));
            SftpClient sftp = new SftpClient(info);
            string refusedKey = null;
            sftp.HostKeyReceived += (sender, e) =>
            {
                e.CanTrust = KeyMatches(e.HostKey, expected);
                if (!e.CanTrust)
                {
                    refusedKey = DescribeKey(e.HostKey);
                }
            };
            try
            {
                sftp.Connect();
            }
            catch (Exception e)
            {
                sftp.Dispose();
                if (refusedKey != null)
                {
                    throw new SessionRemoteException("Host key does not match the configured key \"" + sessionOptions.SshHostKeyFingerprint
                        + "\". The server's key is \"" + refusedKey + "\".", e);
                }
                if (e is SshAuthenticationException)
                {
                    throw new SessionRemoteException("Authentication failed for user \"" + sessionOptions.UserName + "\".", e);
                }
                if (e is SshException || e is SocketException || e is System.IO.IOException)
                {
                    throw new SessionRemoteException("Network error: " + e.Message, e);
                }
                throw;
            }
            client = sftp;
        }

        public void Dispose()
        {
            if (client != null)
            {
                if (client.IsConnected)
                {
                    client.Disconnect();
                }
                client.Dispose();
                client = null;
            }
        }

        private SftpClient Client
        {
            get
            {
                if (client == null)
                {
                    throw new InvalidOperationException("Session is not opened");
                }
                return client;
            }
        }

        // Each fingerprint of the ';' list as "type|hash": the key type ("" when not given) and the hash, which is
        // either MD5 as 16 hex pairs with ':' or SHA-256 in base64 with the padding taken off.
        private static string[] ParseFingerprints(string fingerprints)
        {
            if (string.IsNullOrWhiteSpace(fingerprints))
            {
                throw new ArgumentException("SessionOptions.SshHostKeyFingerprint is not set: the server's host key cannot be verified.");
            }
            return fingerprints.Split(';').Select(f =>
            {
                string[] parts = f.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                string hash = parts.Length > 0 ? parts[parts.Length - 1] : "";
                bool md5 = hash.Length == 47 && hash.Split(':').All(p => p.Length == 2 && p.All(Uri.IsHexDigit));
                bool sha256 = hash.TrimEnd('=').Length == 43 && hash.Length <= 44
                    && hash.TrimEnd('=').All(c => char.IsLetterOrDigit(c) && c < 128 || c == '+' || c == '/');
                if (parts.Length > 3 || !(md5 || sha256))
                {
                    throw new ArgumentException("SSH host key fingerprint \"" + f.Trim() + "\" does not match pattern "
                        + "[<key-type> [<bits>]] <MD5 hex pairs separated by ':' | base64 SHA-256>.");
                }
                return (parts.Length > 1 ? parts[0] : "") + "|" + (md5 ? hash.ToLowerInvariant() : hash.TrimEnd('='));
            }).ToArray();
        }

        private static bool KeyMatches(byte[] key, string[] expected)
        {
            string type = KeyType(key);
            string md5;
            string sha256;
            using (MD5 h = MD5.Create())
            {
                md5 = string.Join(":", h.ComputeHash(key).Select(b => b.ToString("x2")));
            }
            using (SHA256 h = SHA256.Create())
            {
                sha256 = Convert.ToBase64String(h.ComputeHash(key)).TrimEnd('=');
            }
            return expected.Any(f =>
            {
                string[] p = f.Split('|');
                return (p[0] == "" || p[0] == type) && (p[1] == md5 || p[1] == sha256);
            });
        }

        // The key blob starts with its type name as an SSH string (4-byte big-endian length, then the bytes).
        private static string KeyType(byte[] key)
        {
            int length = key[0] << 24 | key[1] << 16 | key[2] << 8 | key[3];
            return System.Text.Encoding.ASCII.GetString(key, 4, length);
        }

        private static string DescribeKey(byte[] key)
        {
            using (SHA256 h = SHA256.Create())
            {
                return KeyType(key) + " " + Convert.ToBase64String(h.ComputeHash(key)).TrimEnd('=');
            }
        }
    }
}
