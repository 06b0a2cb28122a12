// Stand-in for the WinSCP .NET assembly (WinSCPnet.dll): transfers and listings of a Session, over SSH.NET's SFTP client.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace WinSCP
{
    public enum TransferMode
    {
        Binary
    }

    public sealed class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
    }

    public sealed class TransferEventArgs : EventArgs
    {
        internal TransferEventArgs(string fileName, SessionRemoteException error)
        {
            FileName = fileName;
            Error = error;
        }

        public string FileName { get; private set; }
        public SessionRemoteException Error { get; private set; }
    }

    public sealed class TransferOperationResult
    {
        internal TransferOperationResult(TransferEventArgs transfer)
        {
            Transfers = new ReadOnlyCollection<TransferEventArgs>(new[] { transfer });
            Failures = new ReadOnlyCollection<SessionRemoteException>(
                transfer.Error == null ? new SessionRemoteException[0] : new[] { transfer.Error });
        }

        public ReadOnlyCollection<TransferEventArgs> Transfers { get; private set; }
        public ReadOnlyCollection<SessionRemoteException> Failures { get; private set; }

        public bool IsSuccess
        {
            get { return Failures.Count == 0; }
        }

        public void Check()
        {
            if (!IsSuccess)
            {
                throw Failures[0];
            }
        }
    }

    public sealed class RemoteFileInfo
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public long Length { get; internal set; }
        public DateTime LastWriteTime { get; internal set; }
    }

    public sealed class RemoteDirectoryInfo
    {
        internal RemoteDirectoryInfo(IList<RemoteFileInfo> files)
        {
            Files = new ReadOnlyCollection<RemoteFileInfo>(files);
        }

        public ReadOnlyCollection<RemoteFileInfo> Files { get; private set; }
    }

    public sealed partial class Session
    {
        /// <summary>
        /// In this stub, options is never read and localPath is always opened as one file. In
        /// WinSCP, TransferOptions set the transfer mode, and localPath may be a mask or a
        /// directory, which sends many files in one call.
        /// </summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            SftpClient sftp = Client;
            string target = remotePath;
            if (target.EndsWith("/") || (sftp.Exists(target) && sftp.GetAttributes(target).IsDirectory))
            {
                target = target.TrimEnd('/') + "/" + LastName(localPath);
            }
            try
            {
                using (FileStream local = File.OpenRead(localPath))
                {
                    sftp.UploadFile(local, target, true);
                }
                if (remove)
                {
                    File.Delete(localPath);
                }
                return new TransferOperationResult(new TransferEventArgs(localPath, null));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SshException)
            {
                return new TransferOperationResult(new TransferEventArgs(localPath,
                    new SessionRemoteException("Upload of \"" + localPath + "\" to \"" + target + "\" failed: " + e.Message, e)));
            }
        }

        /// <summary>
        /// In this stub, options is never read and remotePath is always fetched as one file. In
        /// WinSCP, TransferOptions set the transfer mode, and remotePath may be a mask that fetches
        /// many files into localPath.
        /// </summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false, TransferOptions options = null)
        {
            SftpClient sftp = Client;
            string target = localPath;
            if (target.EndsWith("/") || target.EndsWith("\\") || Directory.Exists(target))
            {
                target = target.TrimEnd('/', '\\') + "/" + LastName(remotePath);
            }
            string partial = target + ".filepart";
            try
            {
                // Written beside the target first, so a broken transfer leaves no half file under the target's name.
                using (FileStream local = File.Create(partial))
                {
                    sftp.DownloadFile(remotePath, local);
                }
                File.Delete(target);
                File.Move(partial, target);
                if (remove)
                {
                    sftp.DeleteFile(remotePath);
                }
                return new TransferOperationResult(new TransferEventArgs(remotePath, null));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SshException)
            {
                try
                {
                    File.Delete(partial);
                }
                catch (Exception)
                {
                }
                return new TransferOperationResult(new TransferEventArgs(remotePath,
                    new SessionRemoteException("Download of \"" + remotePath + "\" to \"" + target + "\" failed: " + e.Message, e)));
            }
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            SftpClient sftp = Client;
            try
            {
                return new RemoteDirectoryInfo(sftp.ListDirectory(path).Where(f => f.Name != ".").Select(f => new RemoteFileInfo
                {
                    Name = f.Name,
                    FullName = f.FullName,
                    IsDirectory = f.IsDirectory,
                    Length = f.Length,
                    LastWriteTime = f.LastWriteTime
                }).ToList());
            }
            catch (SshException e)
            {
                throw new SessionRemoteException("Error listing directory \"" + path + "\": " + e.Message, e);
            }
        }

        private static string LastName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        }
    }
}
