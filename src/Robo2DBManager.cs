/*
 * Keeps an in-memory typed dataset in step with a database file opened through the ACE OLE DB
 * provider. InitDatabase must run first. It stores the file name in the static CurrentDatabase,
 * points the table adapter manager and its adapters at one new connection, and fills the dataset
 * tables. Later calls insert plate, sample, well, recording, correction, analysis and compound
 * rows through the adapters, then refill or query the dataset. PerformUpdateActions_1_2 changes
 * the schema directly with SQL, and DBQueryHelper reads plate summaries from a filled dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using RoboDataReader;
using RoboPropDll;
using RoboTools;
using PropRobo2Analyzer;

namespace Robo2DB
{
  public class Robo2DBManager
  {
    /// <summary>
    /// This provider name goes into every connection string the class builds.
    /// </summary>
    private const string OleDBProvider = "Microsoft.ACE.OLEDB.12.0";
    /// <summary>
    /// Because this field is static, the file from the latest InitDatabase is shared by all
    /// instances. Each constructor call resets it to empty.
    /// </summary>
    public static string CurrentDatabase;

    /// <summary>
    /// The caller supplies this manager. InitDatabase replaces its connection and the connections
    /// of its adapters.
    /// </summary>
    private readonly TableAdapterManager roboDBTam;
    private readonly Roboocyte2DataSet roboDBDataset;

    /// <summary>
    /// Clearing CurrentDatabase means that building a second manager forgets the file an earlier
    /// one opened, until InitDatabase runs again.
    /// </summary>
    public Robo2DBManager(TableAdapterManager tam, Roboocyte2DataSet ds)
    {
      roboDBTam = tam;
      roboDBDataset = ds;
      CurrentDatabase = string.Empty;
    }

    /// <summary>
    /// Plates, VersionHistory, CorrectionROIs, AnalysisROIs and ROICompounds are loaded without a
    /// null check, so those adapters must exist. The other adapters are skipped when null, which
    /// leaves their dataset tables empty.
    /// </summary>
    public void InitDatabase(string dbFileName)
    {
      CurrentDatabase = dbFileName;

      // The string is built by concatenation, so the file data.accdb gives
      // Provider=Microsoft.ACE.OLEDB.12.0;Data Source=data.accdb.
      string connString = "Provider=" + OleDBProvider + ";Data Source=";
      connString += dbFileName;
      // The manager and every adapter set below share this single connection. It is not opened
      // here; Fill opens a closed connection itself and closes it again afterwards.
      OleDbConnection acquisitionCon = new OleDbConnection(connString);
      roboDBTam.Connection = acquisitionCon;

      roboDBTam.PlatesTableAdapter.Connection = acquisitionCon;
      roboDBTam.PlatesTableAdapter.Fill(roboDBDataset.Plates);

      // This null check and the similar ones below let the other tables load when the Sample,
      // SampleInfos, Wells, WellInfos, ValveLog, PlateRecordings or AppliedCompounds adapter is
      // absent.
      if (roboDBTam.SampleTableAdapter != null)
      {
        roboDBTam.SampleTableAdapter.Connection = acquisitionCon;
        roboDBTam.SampleTableAdapter.Fill(roboDBDataset.Sample);
      }

      if (roboDBTam.SampleInfosTableAdapter != null)
      {
        roboDBTam.SampleInfosTableAdapter.Connection = acquisitionCon;
        roboDBTam.SampleInfosTableAdapter.Fill(roboDBDataset.SampleInfos);
      }

      if (roboDBTam.WellsTableAdapter != null)
      {
        roboDBTam.WellsTableAdapter.Connection = acquisitionCon;
        roboDBTam.WellsTableAdapter.Fill(roboDBDataset.Wells);
      }

      if (roboDBTam.WellInfosTableAdapter != null)
      {
        roboDBTam.WellInfosTableAdapter.Connection = acquisitionCon;
        roboDBTam.WellInfosTableAdapter.Fill(roboDBDataset.WellInfos);
      }

      roboDBTam.VersionHistoryTableAdapter.Connection = acquisitionCon;
      roboDBTam.VersionHistoryTableAdapter.Fill(roboDBDataset.VersionHistory);

      if (roboDBTam.ValveLogTableAdapter != null)
      {
        roboDBTam.ValveLogTableAdapter.Connection = acquisitionCon;
        roboDBTam.ValveLogTableAdapter.Fill(roboDBDataset.ValveLog);
      }

      if (roboDBTam.PlateRecordingsTableAdapter != null)
      {
        roboDBTam.PlateRecordingsTableAdapter.Connection = acquisitionCon;
        roboDBTam.PlateRecordingsTableAdapter.Fill(roboDBDataset.PlateRecordings);
      }

      roboDBTam.CorrectionROIsTableAdapter.Connection = acquisitionCon;
      roboDBTam.CorrectionROIsTableAdapter.Fill(roboDBDataset.CorrectionROIs);

      roboDBTam.AnalysisROIsTableAdapter.Connection = acquisitionCon;
      roboDBTam.AnalysisROIsTableAdapter.Fill(roboDBDataset.AnalysisROIs);

      roboDBTam.ROICompoundsTableAdapter.Connection = acquisitionCon;
      roboDBTam.ROICompoundsTableAdapter.Fill(roboDBDataset.ROICompounds);

      if (roboDBTam.AppliedCompoundsTableAdapter != null)
      {
        roboDBTam.AppliedCompoundsTableAdapter.Connection = acquisitionCon;
        roboDBTam.AppliedCompoundsTableAdapter.Fill(roboDBDataset.AppliedCompounds);
      }
    }

    /// <summary>
    /// Reloads the five plate-related tables without a filter. It depends on InitDatabase having
    /// given each adapter its connection, and it does not check PlateRecordingsTableAdapter for
    /// null.
    /// </summary>
    public void FillAllPlates()
    {
      roboDBTam.PlatesTableAdapter.Fill(roboDBDataset.Plates);
      roboDBTam.PlateRecordingsTableAdapter.Fill(roboDBDataset.PlateRecordings);
      roboDBTam.AnalysisROIsTableAdapter.Fill(roboDBDataset.AnalysisROIs);
      roboDBTam.CorrectionROIsTableAdapter.Fill(roboDBDataset.CorrectionROIs);
      roboDBTam.ROICompoundsTableAdapter.Fill(roboDBDataset.ROICompounds);
    }

    /// <summary>
    /// Refreshes the same five tables as FillAllPlates, but each through FillBy with the plate ID
    /// as the query parameter.
    /// </summary>
    public void FillPlate(string plateID)
    {
      roboDBTam.PlatesTableAdapter.FillBy(roboDBDataset.Plates, plateID);
      roboDBTam.PlateRecordingsTableAdapter.FillBy(roboDBDataset.PlateRecordings, plateID);
      roboDBTam.AnalysisROIsTableAdapter.FillBy(roboDBDataset.AnalysisROIs, plateID);
      roboDBTam.CorrectionROIsTableAdapter.FillBy(roboDBDataset.CorrectionROIs, plateID);
      roboDBTam.ROICompoundsTableAdapter.FillBy(roboDBDataset.ROICompounds, plateID);
    }

    /// <summary>
    /// Searches only the in-memory Plates table, so it sees just the rows loaded by the last Fill
    /// or FillBy, not rows that exist only in the file. It returns true on any match. With several
    /// matches, plateID ends as the last match's ID; with none, plateID is empty.
    /// </summary>
    public bool PlateInDatabase(string plateGuid, out string plateID)
    {
      var matches = from plate in roboDBDataset.Tables["Plates"].AsEnumerable()
                    where plate.Field<string>("PlateGUID") == plateGuid
                    select new {PlateGuidField = plate.Field<string>("PlateGUID"), plateIDField = plate.Field<string>("PlateID") };

      plateID = string.Empty;
      if (matches.Count() > 0)
      {
        foreach (var match in matches)
        {
          plateID = match.plateIDField;
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// The dbFileName argument is used only while CurrentDatabase is empty, which means before
    /// InitDatabase; afterwards the argument is ignored. The VersionHistory adapter is moved to a
    /// new connection of its own and refilled, so from then on it no longer shares the connection
    /// the other adapters use.
    /// </summary>
    public int GetLatestDBVersion(string dbFileName)
    {
      string connString = "Provider=" + OleDBProvider + ";Data Source=";
      if (CurrentDatabase != "")
        connString += CurrentDatabase;
      else
        connString += dbFileName;
      OleDbConnection acquisitionCon = new OleDbConnection(connString);
      roboDBTam.VersionHistoryTableAdapter.Connection = acquisitionCon;
      roboDBTam.VersionHistoryTableAdapter.Fill(roboDBDataset.VersionHistory);
      
      // Returns the largest DatabaseVersion. Max throws InvalidOperationException if
      // VersionHistory has no rows.
      return (from vi in roboDBDataset.Tables["VersionHistory"].AsEnumerable()
              select vi.Field<int>("DatabaseVersion")).Max();
    }

    /// <summary>
    /// Passes CurrentDatabase. Before InitDatabase that value is empty, so the connection string
    /// gets an empty Data Source.
    /// </summary>
    public string GetLatestDBVersionString()
    {
      return GetLatestDBVersion(CurrentDatabase).ToString();
    }


    /// <summary>
    /// Insert writes the row straight to the database. The trailing "", -1 pairs fill the last six
    /// parameters, a pattern every insert in this class ends with. Update then sends any pending
    /// VersionHistory changes held in the dataset.
    /// </summary>
    public void AddVersionHistoryToDatabase(DBVersionInfo versionInfo)
    {
      roboDBTam.VersionHistoryTableAdapter.Insert(versionInfo.DatabaseVersion, versionInfo.VersionDate, versionInfo.VersionInfo,
                                                  versionInfo.ProgramVersionRoboInject, versionInfo.ProgramVersionRoboocyte2,
                                                  "", -1, "", -1, "", -1);
      roboDBTam.VersionHistoryTableAdapter.Update(roboDBDataset);
    }

    /// <summary>
    /// Migrates one database file's schema with direct SQL on a connection of its own, bypassing
    /// the adapters. It adds integer DCOffset_UC and DCOffset_UV columns to PlateRecordings, sets
    /// both to 0, and changes AnalysisROIs.Area to Double. The statements run with no transaction,
    /// so a failure leaves the earlier ones applied. Running it twice fails at the first ALTER,
    /// because the column already exists.
    /// </summary>
    internal void PerformUpdateActions_1_2(string databaseFile)
    {
      using OleDbConnection acquisitionCon = new OleDbConnection("Provider=" + OleDBProvider + "; Data Source = " + databaseFile);
      acquisitionCon.Open();

      string sqlStatement = "alter table PlateRecordings add column DCOffset_UC Int";
      OleDbCommand command = new OleDbCommand(sqlStatement, acquisitionCon);
      command.ExecuteNonQuery();

      sqlStatement = "alter table PlateRecordings add column DCOffset_UV Int";
      command = new OleDbCommand(sqlStatement, acquisitionCon);
      command.ExecuteNonQuery();

      // Rows written before the columns existed get 0 instead of null. These updates must come
      // after the two ALTER statements.
      sqlStatement = "update PlateRecordings set DCOffset_UC = 0";
      command = new OleDbCommand(sqlStatement, acquisitionCon);
      command.ExecuteNonQuery();
      
      sqlStatement = "update PlateRecordings set DCOffset_UV = 0";
      command = new OleDbCommand(sqlStatement, acquisitionCon);
      command.ExecuteNonQuery();

      sqlStatement = "alter table AnalysisROIs alter column Area Double";
      command = new OleDbCommand(sqlStatement, acquisitionCon);
      command.ExecuteNonQuery();

      acquisitionCon.Close();
    }


    /// <summary>
    /// Copies one plate's description from the RoboInject dataset. The first PlateInfo row becomes
    /// a Plates row. Then every Samples, Wells and WellSampleInfos row is inserted under the
    /// plate's GUID and ID. Plates is refilled straight after its insert so that PlateInDatabase
    /// sees the new plate. Field&lt;int&gt;, Field&lt;bool&gt;, Field&lt;double&gt; and
    /// Field&lt;DateTime&gt; throw on a DBNull value.
    /// </summary>
    public void AddPlateToDatabase(RoboInjectPlateData data, string plateGuid, string plateID, string fileName, string programVersion)
    {
      // Only Rows[0] of PlateInfo is read, and an empty PlateInfo table throws
      // IndexOutOfRangeException.
      int rows = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<int>("Rows");
      int cols = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<int>("Columns");
      DateTime plateDate = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<DateTime>("PlateDate");
      string roboInjectVersion = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("RoboInjectVersion");

      // The plate date and the DateTime.Now import time are separate columns. The six trailing "",
      // -1 values fill the adapter's last parameters.
      roboDBTam.PlatesTableAdapter.Insert(plateID,
                                          data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("PlateType"),
                                          rows,
                                          cols,
                                          plateDate,
                                          data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("Comment"),
                                          plateGuid,
                                          fileName,
                                          DateTime.Now,
                                          roboInjectVersion,
                                          programVersion,
                                          data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<int>("RoboInjectManual"),
                                          data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("CultureName"),
                                          "",
                                          -1,
                                          "",
                                          -1,
                                          "",
                                          -1);
      roboDBTam.PlatesTableAdapter.Update(roboDBDataset);
      roboDBTam.PlatesTableAdapter.Fill(roboDBDataset.Plates);

      foreach (DataRow sample in data.RoboInjectPlateDS.Tables["Samples"].Rows)
      {
        string sampleType = sample.Field<string>("SampleType");
        // SampleType must be an exact, case-sensitive enSampleType member name or a number.
        // Anything else makes Enum.Parse throw ArgumentException after the Plates row has already
        // been inserted.
        int sampleTypeNumber = (int)System.Enum.Parse(typeof(enSampleType), sampleType);

        roboDBTam.SampleTableAdapter.Insert(plateGuid, plateID,
                                            sample.Field<int>("SampleID"),
                                            sample.Field<string>("UserID"),
                                            sample.Field<string>("SampleName"),
                                            sampleTypeNumber,
                                            sampleType,
                                            sample.Field<string>("Concentration"));
      }
      roboDBTam.SampleTableAdapter.Update(roboDBDataset);

      foreach (DataRow well in data.RoboInjectPlateDS.Tables["Wells"].Rows)
      {
        // A constant false goes between the Recorded and IsVoid values of every new well.
        roboDBTam.WellsTableAdapter.Insert(plateGuid, plateID,
                                            well.Field<int>("WellID"),
                                            well.Field<string>("WellName"),
                                            well.Field<bool>("Recorded"),
                                            false,
                                            well.Field<bool>("IsVoid"));
      }
      roboDBTam.WellsTableAdapter.Update(roboDBDataset);

      // Gathers the sample IDs for each well in order of appearance, four at most. For example,
      // well 3 with samples 10 and 11 gives {10, 11, -1, -1}.
      Dictionary<int,InjectedSamples> injSamplesDict = new Dictionary<int,InjectedSamples>();
      // get all injected samples per well
      foreach (DataRow sampleInfo in data.RoboInjectPlateDS.Tables["WellSampleInfos"].Rows)
      {
        int wellID = sampleInfo.Field<int>("WellID");
        int sampleID = sampleInfo.Field<int>("SampleID");

        if (!injSamplesDict.ContainsKey(wellID))
        {
          InjectedSamples samples = new InjectedSamples();
          injSamplesDict.Add(wellID, samples);
        }
        // Stores sampleID in the first slot that is still -1, and break stops after that single
        // write. Writing to an array while iterating it with foreach is allowed. A fifth sample
        // for the same well finds no free slot and is not recorded.
        int counter = 0;
        foreach (int iSample in injSamplesDict[wellID].SampleID)
        {
          if (iSample == -1)
          {
            injSamplesDict[wellID].SampleID[counter] = sampleID;
            break;
          }
          counter++;
        }
      }


      
      // This second pass over WellSampleInfos inserts every row, including wells with more than
      // four samples.
      foreach (DataRow sampleInfo in data.RoboInjectPlateDS.Tables["WellSampleInfos"].Rows)
      {
        roboDBTam.SampleInfosTableAdapter.Insert(plateGuid, plateID,
                                                 sampleInfo.Field<int>("WellID"),
                                                 sampleInfo.Field<int>("SampleID"),
                                                 sampleInfo.Field<bool>("Injected"),
                                                 sampleInfo.Field<DateTime>("InjectionDate"),
                                                 sampleInfo.Field<int>("MountImpalementPos"),
                                                 sampleInfo.Field<int>("MountImpalementVelocity"),
                                                 sampleInfo.Field<int>("WaitAfterImpalement"),
                                                 sampleInfo.Field<int>("MountInjectionPos"),
                                                 sampleInfo.Field<int>("MountInjectionVelocity"),
                                                 sampleInfo.Field<double>("InjectVolume"),
                                                 sampleInfo.Field<int>("InjectVelocity"),
                                                 sampleInfo.Field<int>("InjectPrePause"),
                                                 sampleInfo.Field<int>("InjectPostPause"),
                                                 sampleInfo.Field<int>("InjectionType"),
                                                 sampleInfo.Field<string>("InjectionTypeString"));
      }
      roboDBTam.SampleInfosTableAdapter.Update(roboDBDataset);
    }

    /// <summary>
    /// Returns false only when the GUID is already known under a different plate ID. Otherwise it
    /// imports the plate if it is missing and returns true. It relies on Plates having been filled,
    /// because PlateInDatabase queries only the dataset.
    /// </summary>
    public bool AddPlateToDBIfNecessary(RoboInjectPlateData plateData, string plateGuid, string plateID, string fileName, string productVersion)
    {
      string fileID;
      if (PlateInDatabase(plateGuid, out fileID))
      {
        if (fileID != plateID) // Should never happen
        {
          return false;
        }
      }
      else
      {
        AddPlateToDatabase(plateData, plateGuid, plateID, fileName, productVersion);
      }

      return true;
    }

    /// <summary>
    /// Arguments follow the column order. DCOffset_UC and DCOffset_UV come last, after the six "",
    /// -1 values; these are the columns PerformUpdateActions_1_2 adds to existing files.
    /// </summary>
    public void AddPlateRecordingsInfoToDatabase(PlateRecordingsTable pt)
    {
      roboDBTam.PlateRecordingsTableAdapter.Insert(pt.RecordingID, pt.PlateGuid, pt.PlateID, pt.WellRecordingID, pt.TimestampStart, pt.TimestampStop,
                                                   pt.WellID, pt.Row, pt.Column, pt.Series, pt.Group, pt.RecordingType, pt.RecordingTypeString, pt.RecordingTag, pt.RecordingTagString,
                                                   pt.RecordingMode, pt.RecordingModeString, pt.ScriptFileName, pt.SampleRateUV, pt.SampleRateUS, pt.SampleRateUC,
                                                   pt.SampleRateIC, pt.LeakSubtractionEnabled, pt.FirstLeakRecordingID, pt.LeakHoldingVoltage, pt.LeakSweeps,
                                                   pt.LeakType, pt.LeakTypeString, pt.LeakSubtractionOn, pt.RelevantVoltage, pt.IsIVCurve, pt.IVCurveID,
                                                   pt.IVRecordingIndex, pt.IVProtocolName, pt.Enabled, pt.Canceled, "", -1, "", -1, "", -1, pt.DCOffset_UC, pt.DCOffset_UV);
      roboDBTam.PlateRecordingsTableAdapter.Update(roboDBDataset);
    }


    /// <summary>
    /// Passes the buffer and five triples of compound name, concentration and unit, in column
    /// order.
    /// </summary>
    public void AddAppliedCompoundsToDatabase(AppliedCompoundsTable ct)
    {
      roboDBTam.AppliedCompoundsTableAdapter.Insert(ct.RecordingID, ct.PlateGuid, ct.PlateID, ct.WellID, ct.WellRecordingID, ct.Valve, ct.ValveTimestamp, ct.GilsonSlot, ct.GilsonRackName,
                                                    ct.GilsonTube, ct.GilsonTimestamp, ct.LiquidConfiguration, ct.BufferName, ct.CompoundName1, ct.Conc1, ct.ConcUnit1, ct.CompoundName2, ct.Conc2, ct.ConcUnit2,
                                                    ct.CompoundName3, ct.Conc3, ct.ConcUnit3, ct.CompoundName4, ct.Conc4, ct.ConcUnit4, ct.CompoundName5, ct.Conc5, ct.ConcUnit5,
                                                    "", -1, "", -1, "", -1);
      roboDBTam.AppliedCompoundsTableAdapter.Update(roboDBDataset);
    }

    public void AddCorrectionROIsInfoToDatabase(CorrectionROIsTable t)
    {
      roboDBTam.CorrectionROIsTableAdapter.Insert(t.RecordingID, t.PlateGuid, t.PlateID, t.WellID, t.WellRecordingID, t.BaselineCursorLeft, t.BaselineCursorRight, t.BaselineAverage,
        t.BaselineCorrectionOn, t.DriftCorrectionCursorLeft, t.DriftCorrectionCursorRight, t.DriftCorrectionAverageLeft, t.DriftCorrectionAverageRight, t.DriftCorrectionSlope, t.DriftCorrectionYValue,
        t.DriftCorrectionOn, "", -1, "", -1, "", -1);
      roboDBTam.CorrectionROIsTableAdapter.Update(roboDBDataset);
    }

    public void AddAnalysisROIsInfoToDatabase(AnalysisROIsTable at)
    {
      roboDBTam.AnalysisROIsTableAdapter.Insert(at.RecordingID, at.PlateGuid, at.PlateID, at.WellID, at.WellRecordingID, at.RoiIndex, at.AnalysisCursorLeft, at.AnalysisCursorRight, at.Minimum,
                                                at.PosMinimum, at.Maximum, at.PosMaximum, at.Area, at.Average, at.Valve, at.GilsonSlot, at.GilsonTube, at.ClampCurrent, at.ClampVoltage,
                                                at.Enabled, "", -1, "", -1, "", -1);
      roboDBTam.AnalysisROIsTableAdapter.Update(roboDBDataset);
    }

    /// <summary>
    /// Writes the same compound data as AddAppliedCompoundsToDatabase, with roiIndex placed after
    /// PlateID to tie the row to one analysis ROI.
    /// </summary>
    public void AddRoiCompoundInfoToDatabase(AppliedCompoundsTable compTable, int roiIndex)
    {
      roboDBTam.ROICompoundsTableAdapter.Insert(compTable.RecordingID, compTable.PlateGuid, compTable.PlateID, roiIndex, compTable.WellID, compTable.WellRecordingID, 
        compTable.Valve, compTable.ValveTimestamp, compTable.GilsonSlot, compTable.GilsonRackName,
                                                compTable.GilsonTube, compTable.GilsonTimestamp, compTable.LiquidConfiguration, compTable.BufferName, compTable.CompoundName1, compTable.Conc1,
                                                compTable.ConcUnit1, compTable.CompoundName2, compTable.Conc2, compTable.ConcUnit2, compTable.CompoundName3, compTable.Conc3,
                                                compTable.ConcUnit3, compTable.CompoundName4, compTable.Conc4, compTable.ConcUnit4, compTable.CompoundName5, compTable.Conc5, 
                                                compTable.ConcUnit5, "", -1, "", -1, "", -1);
      roboDBTam.ROICompoundsTableAdapter.Update(roboDBDataset);
    }

    /// <summary>
    /// Refills Wells first, so that wells inserted by AddPlateToDatabase are visible. If no row
    /// matches both the plate GUID and the well ID, the call does nothing.
    /// </summary>
    public void AddWellInfoToDatabase(WellInfoTable wi)
    {
      roboDBTam.WellsTableAdapter.Fill(roboDBDataset.Wells);
      var addedWell = from r in roboDBDataset.Tables["Wells"].AsEnumerable()
                      where r.Field<string>("PlateGUID") == wi.PlateGuid
                      && r.Field<int>("WellID") == wi.WellID 
                      select r;

      if (addedWell.Count() > 0)
      {
        // WellInfos is refilled before the Insert, so the in-memory table does not hold the new
        // entry afterwards. No Update follows, because Insert writes to the database directly.
        roboDBTam.WellInfosTableAdapter.Fill(roboDBDataset.WellInfos);
        roboDBTam.WellInfosTableAdapter.Insert(wi.PlateGuid,wi.PlateID,wi.WellID,wi.Timestamp,wi.Key,wi.Value,"",-1,"",-1,"",-1);
      } 
    }
  }


  /// <summary>
  /// Projects each loaded Plates row into a DBPlateInfo, with R2Version taken from the
  /// Roboocyte2Version column. Field&lt;DateTime&gt; throws if a PlateDate is null.
  /// </summary>
  public class DBQueryHelper
  {
    public static List<DBPlateInfo> GetPlateInfo(Roboocyte2DataSet ds)
    {
       var platesInfo = from plate in ds.Tables["Plates"].AsEnumerable()
                             select new DBPlateInfo
                                      {
                                        PlateID = plate.Field<string>("PlateID"),
                                        PlateType = plate.Field<string>("PlateType"),
                                        PlateDate = plate.Field<DateTime>("PlateDate"),
                                        FileName = plate.Field<string>("FileName"),
                                        Comment = plate.Field<string>("Comment"),
                                        R2Version = plate.Field<string>("Roboocyte2Version"),
                                        PlateGuid = plate.Field<string>("PlateGuid"),
                                      };

      return platesInfo.ToList();
    }

  }

  /// <summary>
  /// Four sample slots per well, where -1 marks an empty slot. AddPlateToDatabase fills them from
  /// left to right.
  /// </summary>
  internal class InjectedSamples
  {
    public int[] SampleID = new int[] { -1, -1, -1, -1 };
  }

}
