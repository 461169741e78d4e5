/*
 * Decides whether a database file matches the running product version and, when the database is
 * older, applies update actions and records a version-history entry. DBVersionUpdateTable holds
 * rows that map a database version number to a product-version range. DBVersionUpdater seeds it
 * with row 1 and optionally row 2, reads the file's version through Robo2DBManager, classifies it,
 * and reports the outcome in a DBUpdateResult. Rows must be added before PerformDBUpdate, in
 * ascending version order, because the latest version is taken from the last row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Robo2DB
{
    /// <summary>
    /// One table row: a database version number and the product-version range it belongs to, with
    /// both range ends parsed into ProductVersionHelper objects at construction.
    /// </summary>
    public class DBVersionInfoTableRow
    {
        public int DBVersion;
        public ProductVersionHelper VersionFrom;
        public ProductVersionHelper versionTo;
        public DateTime versionDate;

        public DBVersionInfoTableRow(int dbVersion, string from, string to, DateTime vDate)
        {
            DBVersion = dbVersion;
            VersionFrom = new ProductVersionHelper(from);
            versionTo = new ProductVersionHelper(to);
            versionDate = vDate;
        }

        /// <summary>
        /// Same as the first constructor, except that the date is built from parts with seconds set
        /// to zero.
        /// </summary>
        public DBVersionInfoTableRow(int dbVersion, string from, string to, int year, int month, int day, int hour,int minute)
        {
            DBVersion = dbVersion;
            VersionFrom = new ProductVersionHelper(from);
            versionTo = new ProductVersionHelper(to);
            versionDate = new DateTime(year,month,day,hour,minute,0);

        }
    }

    public class DBVersionUpdateTable
    {
        /// <summary>
        /// Rows are kept in insertion order; lookups take the first match by DBVersion and the
        /// latest-version queries take the last row.
        /// </summary>
        List<DBVersionInfoTableRow> dbVersionInfos;

        public DBVersionUpdateTable()
        {
            dbVersionInfos = new List<DBVersionInfoTableRow>();
        }

        internal void Add(DBVersionInfoTableRow row)
        {
            dbVersionInfos.Add(row);
        }

        internal void Clear()
        {
            dbVersionInfos.Clear();
        }

        public DBCheckState  IsDBUpdateNecessary(int dbVersion, string productVersion)
        {
            DBVersionInfoTableRow updateInfo = dbVersionInfos.Find(dbV => dbV.DBVersion == dbVersion);
            if (updateInfo != null)
            {
                if (updateInfo.VersionFrom.Compare(productVersion) == 1)
                {
                    return DBCheckState.DBNewer;
                }
                else if (updateInfo.VersionFrom.Compare(productVersion) == -1)
                {
                    if (updateInfo.versionTo.Compare(productVersion) == 1)
                    {
                        return DBCheckState.DBOK;
                    }
                    else
                    {
                        return DBCheckState.DBOlder;
                    }
                }
                return DBCheckState.DBOK;
            }
            return DBCheckState.DBError;
        }

        public int GetLatestDBVersion()
        {
            // Enumerable.Last throws InvalidOperationException on an empty list, so this needs at
            // least one row, which the DBVersionUpdater constructor supplies unless Clear is
            // called.
            return dbVersionInfos.Last().DBVersion ;
        }

        public DateTime GetLatestDBVersionDate()
        {
            return dbVersionInfos.Last().versionDate;
        }

    }

    public class DBUpdateResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public DBCheckState State { get; set; }

        /// <summary>
        /// Sets all three properties together, so each outcome path in PerformDBUpdate fills the
        /// result with a single call.
        /// </summary>
        public void SetProperties(bool suc, string msg, DBCheckState state)
        {
            Success = suc;
            Message = msg;
            State = state;
        }
    }


    public class DBVersionUpdater
    {
        readonly DBVersionUpdateTable dbVersionUpdateTable;

        public DBVersionUpdater()
        {
            dbVersionUpdateTable = new DBVersionUpdateTable();

            // Row 1 is always present, and its to-version is where row 2's from-version starts.
            DateTime versionDate = new DateTime(2010,9,29,15,11,0);
            DBVersionInfoTableRow dbVersion1 = new DBVersionInfoTableRow(1, "0.0.0.0", "1.2.0.0", versionDate);
            dbVersionUpdateTable.Add(dbVersion1);
        }

        /// <summary>
        /// Appends row 2, and CreateUpdateTableR2PlusV2 appends an identical row. Without either
        /// call, a database reporting version 2 finds no row and is reported as DBError. Calling
        /// them more than once adds further rows with DBVersion 2, and the lookup uses the first.
        /// </summary>
        public void CreateUpdateTableR2V2()
        {
            DateTime dbv2Date = new DateTime(2012, 1, 12, 10, 1, 0);
            DBVersionInfoTableRow dbVersion2 = new DBVersionInfoTableRow(2, "1.2.0.0", "99.99.99.99", dbv2Date);
            dbVersionUpdateTable.Add(dbVersion2);
        }

        public void CreateUpdateTableR2PlusV2()
        {
            DateTime dbv2Date = new DateTime(2012, 1, 12, 10, 1, 0);
            DBVersionInfoTableRow dbVersion2 = new DBVersionInfoTableRow(2, "1.2.0.0", "99.99.99.99", dbv2Date);
            dbVersionUpdateTable.Add(dbVersion2);
        }

        /// <summary>
        /// Errors raised inside the try block are turned into the returned DBUpdateResult, whose
        /// Success tells the caller whether the database can be used.
        /// </summary>
        public DBUpdateResult PerformDBUpdate(string dbFile, Robo2DBManager dbMan, string productVersion)
        {
            DBUpdateResult result = new DBUpdateResult();
            try
            {
                int latestDBVersion = 0;

                int dbVersion = dbMan.GetLatestDBVersion(dbFile);
                DBCheckState checkState = dbVersionUpdateTable.IsDBUpdateNecessary(dbVersion, productVersion);

                switch (checkState)
                {
                    case DBCheckState.DBError:
                        {
                            result.SetProperties(false, "Failed to update database\nReason: Version information not found", DBCheckState.DBError);
                            break;
                        }
                    case DBCheckState.DBNewer:
                        {
                            // The message sets the version read from the file against the last
                            // table row's version, not against productVersion.
                            latestDBVersion = dbVersionUpdateTable.GetLatestDBVersion();
                            string message = String.Format(@"The currently running Roboocyte2 version does not support the database because the version found (version {0}) is not " +
                                "compatible with the current version ({1})", dbVersion, latestDBVersion);
                            result.SetProperties(false, message, DBCheckState.DBNewer);

                            break;
                        }

                    case DBCheckState.DBOlder:
                        {
                            latestDBVersion = dbVersionUpdateTable.GetLatestDBVersion();
                            // The history entry records the last table row's version and date, and
                            // its description names the version read from the file.
                            DBVersionInfo versionInfo = new DBVersionInfo(latestDBVersion, dbVersionUpdateTable.GetLatestDBVersionDate(), 
                                "Update from " + dbVersion.ToString() + " to " + latestDBVersion.ToString(), string.Empty,  productVersion);
                            // Update actions run before the history entry is added, so if they
                            // throw, no history is written and a catch block reports the failure.
                            dbMan.PerformUpdateActions_1_2(dbFile);
                            dbMan.AddVersionHistoryToDatabase(versionInfo);
                            result.SetProperties(true, "Update OK", DBCheckState.DBOlder);
                            break;
                        }
                    case DBCheckState.DBOK:
                        {
                            result.SetProperties(true, "OK", DBCheckState.DBOK);
                            break;
                        }
                    default:
                        {
                            // Any state not handled by the cases above is reported as a failure
                            // with DBError.
                            result.SetProperties(false, "Unknow reason", DBCheckState.DBError);
                            break;
                        }
                }
            }
            catch (System.Data.OleDb.OleDbException oex)
            {
                // OleDbException is caught before the general handler because it is more specific;
                // both handlers set OleDBError as the state and append the database path to the
                // message.
                result.SetProperties(false, "Error loading database tables: " + oex.Message + "\nDatabase: " + dbFile, DBCheckState.OleDBError);
            }
            catch (Exception ex)
            {
                result.SetProperties(false, "Failed to initialize database.\nReason: " + ex.Message + "\nDatabase: " + dbFile, DBCheckState.OleDBError);
            }
            return result;

        }
    }
}
