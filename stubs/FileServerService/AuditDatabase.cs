// Part of the stand-in for the file-server service: the audit database the console's audit window
// reads (SQLite, tables Incompressible and Paths). One row per file a run walked, replaced when a
// later run walks it again; folder paths are kept in the Win32 long-path form (\\?\ or \\?\UNC\)
// that the window's queries strip.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace FileServerService
{
    internal sealed class AuditDatabase : IDisposable
    {
        /// <summary>Rows written between commits, so the audit window sees a run's progress.</summary>
        const int RowsPerCommit = 200;

        readonly SQLiteConnection _connection;
        readonly Dictionary<string, long> _pathIds = new Dictionary<string, long>();
        SQLiteTransaction _transaction;
        int _pendingRows;

        internal static string PathIn(string stateDir) => Path.Combine(stateDir, "audit.db");

        /// <summary>Creates the database and its tables when they are missing.</summary>
        internal static void EnsureCreated(string file)
        {
            using (var db = new AuditDatabase(file))
            {
            }
        }

        internal AuditDatabase(string file)
        {
            var builder = new SQLiteConnectionStringBuilder { DataSource = file };
            _connection = new SQLiteConnection(builder.ToString());
            _connection.Open();
            Execute("CREATE TABLE IF NOT EXISTS Paths (pathId INTEGER PRIMARY KEY, path TEXT NOT NULL UNIQUE)");
            Execute("CREATE TABLE IF NOT EXISTS Incompressible (fileName TEXT NOT NULL, pathId INTEGER NOT NULL, " +
                    "lastModTime INTEGER NOT NULL, fileSize INTEGER NOT NULL, status INTEGER NOT NULL, PRIMARY KEY (pathId, fileName))");
        }

        internal void Record(string folder, string fileName, DateTime lastWriteTimeUtc, long fileSize, int status)
        {
            if (_transaction == null)
            {
                _transaction = _connection.BeginTransaction();
            }
            using (var cmd = _connection.CreateCommand())
            {
                cmd.Transaction = _transaction;
                cmd.CommandText = "INSERT OR REPLACE INTO Incompressible (fileName, pathId, lastModTime, fileSize, status) " +
                                  "VALUES (@fileName, @pathId, @lastModTime, @fileSize, @status)";
                cmd.Parameters.AddWithValue("@fileName", fileName);
                cmd.Parameters.AddWithValue("@pathId", PathId(folder));
                cmd.Parameters.AddWithValue("@lastModTime", lastWriteTimeUtc.ToFileTimeUtc());
                cmd.Parameters.AddWithValue("@fileSize", fileSize);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.ExecuteNonQuery();
            }
            if (++_pendingRows >= RowsPerCommit)
            {
                Commit();
            }
        }

        internal void Commit()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction.Dispose();
                _transaction = null;
            }
            _pendingRows = 0;
        }

        long PathId(string folder)
        {
            string stored = LongPathForm(folder);
            long id;
            if (_pathIds.TryGetValue(stored, out id))
            {
                return id;
            }
            using (var cmd = _connection.CreateCommand())
            {
                cmd.Transaction = _transaction;
                cmd.CommandText = "SELECT pathId FROM Paths WHERE path=@path";
                cmd.Parameters.AddWithValue("@path", stored);
                object found = cmd.ExecuteScalar();
                if (found != null && found != DBNull.Value)
                {
                    id = Convert.ToInt64(found);
                }
                else
                {
                    cmd.CommandText = "INSERT INTO Paths (path) VALUES (@path)";
                    cmd.ExecuteNonQuery();
                    id = _connection.LastInsertRowId;
                }
            }
            _pathIds[stored] = id;
            return id;
        }

        static string LongPathForm(string folder)
        {
            if (folder.StartsWith(@"\\?\"))
            {
                return folder;
            }
            if (folder.StartsWith(@"\\"))
            {
                return @"\\?\UNC\" + folder.Substring(2);
            }
            return @"\\?\" + folder;
        }

        void Execute(string sql)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Commit();
            _connection.Dispose();
        }
    }
}
