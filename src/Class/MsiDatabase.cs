using System;
using System.IO;
using WindowsInstaller;

namespace BrandingTool.Class
{
    /// <summary>
    /// An open MSI database whose queries take their values as parameters: each '?' in the SQL
    /// is filled from the values, in order (a string, an int, or a FileInfo whose file becomes
    /// a stream).
    /// </summary>
    internal class MsiDatabase : IDisposable
    {
        private IntPtr m_handle;

        public MsiDatabase(string path, MsiDbPersistMode mode)
        {
            MsiError msiError = MsiInterop.MsiOpenDatabase(path, (IntPtr)mode, out m_handle);
            if (msiError != MsiError.NoError)
                throw new myCustomException("MsiOpenDatabase failed with error " + msiError + " for " + path);
        }

        public IntPtr Handle
        {
            get { return m_handle; }
        }

        /// <summary>
        /// Runs the statement; for a SELECT, returns the first field of the first row, or null.
        /// </summary>
        public string Execute(string sql, params object[] values)
        {
            IntPtr view = IntPtr.Zero;
            IntPtr record = MsiInterop.MsiCreateRecord((uint)values.Length);
            IntPtr row = IntPtr.Zero;
            try
            {
                for (int i = 0; i < values.Length; i++)
                {
                    uint field = (uint)i + 1;
                    MsiError set = values[i] is int ? MsiInterop.MsiRecordSetInteger(record, field, (int)values[i])
                        : values[i] is FileInfo ? MsiInterop.MsiRecordSetStream(record, field, ((FileInfo)values[i]).FullName)
                        : MsiInterop.MsiRecordSetString(record, field, (string)values[i]);
                    Check(set, "MsiRecordSet");
                }
                Check(MsiInterop.MsiDatabaseOpenView(m_handle, sql, out view), "MsiDatabaseOpenView");
                Check(MsiInterop.MsiViewExecute(view, record), "MsiViewExecute");
                if (!sql.StartsWith("SELECT") || MsiInterop.MsiViewFetch(view, ref row) != MsiError.NoError)
                    return null;
                uint size = 0;
                MsiInterop.MsiRecordGetString(row, 1, null, ref size);
                string buffer = new string('\0', (int)size + 1);
                size++;
                Check(MsiInterop.MsiRecordGetString(row, 1, buffer, ref size), "MsiRecordGetString");
                return buffer.Substring(0, (int)size);
            }
            finally
            {
                if (row != IntPtr.Zero)
                    MsiInterop.MsiCloseHandle(row);
                if (view != IntPtr.Zero)
                {
                    MsiInterop.MsiViewClose(view);
                    MsiInterop.MsiCloseHandle(view);
                }
                MsiInterop.MsiCloseHandle(record);
            }
        }

        /// <summary>
        /// Inserts or updates a Property row; an empty value is left out.
        /// </summary>
        public void SetProperty(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            if (Execute("SELECT `Value` FROM `Property` WHERE `Property` = ?", name) != null)
                Execute("UPDATE `Property` SET `Value` = ? WHERE `Property` = ?", value, name);
            else
                Execute("INSERT INTO `Property` (`Property`, `Value`) VALUES (?, ?)", name, value);
        }

        /// <summary>
        /// Replaces the Binary row of that name with the file's bytes; an empty path is left out.
        /// </summary>
        public void SetBinary(string name, string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            Execute("DELETE FROM `Binary` WHERE `Name` = ?", name);
            Execute("INSERT INTO `Binary` (`Name`, `Data`) VALUES (?, ?)", name, new FileInfo(path));
        }

        public void Commit()
        {
            Check(MsiInterop.MsiDatabaseCommit(m_handle), "MsiDatabaseCommit");
        }

        private static void Check(MsiError msiError, string call)
        {
            if (msiError != MsiError.NoError)
                throw new myCustomException(call + " failed with error " + msiError);
        }

        public void Dispose()
        {
            if (m_handle != IntPtr.Zero)
                MsiInterop.MsiCloseHandle(m_handle);
            m_handle = IntPtr.Zero;
        }
    }
}
