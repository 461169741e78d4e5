/*
 * Gives each test its own .mdb file in the temp folder, built by running the Roboocyte2DB.sql
 * template through OleDb. A typed dataset and a TableAdapterManager with thirteen adapters are
 * joined by a Robo2DBManager. Unless told not to, the constructor upgrades the file to version 2
 * and calls InitDatabase, so the manager starts with the tables loaded. Scalar and Count reach the
 * file over their own connections to check what was really written, and the static Plate, Settings
 * and Recording builders supply fixtures to both test classes. Dispose deletes the file; the
 * assembly attribute runs tests one at a time.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Robo2DB;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using RoboDataReader;
using RoboPropDll;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Robo2DB.Tests
{
  /// <summary>
  /// A plate database made from Roboocyte2DB.sql, joined to a Robo2DBManager as the program joins it;
  /// by default brought to version 2 and opened.
  /// </summary>
  internal sealed class TestDatabase : IDisposable
  {
    /// <summary>
    /// Settings defaults to Guid1 with plate P1, the plate the recording tests store their rows
    /// under.
    /// </summary>
    public const string Guid1 = "6f1c2a3e-8d4b-4f0a-9c1e-2b7d5e3f4a10";
    public const string Guid2 = "0b9d8c7e-1a2b-4c3d-8e9f-a0b1c2d3e4f5";

    /// <summary>
    /// A fresh name per instance keeps tests from sharing a file.
    /// </summary>
    public readonly string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
    public readonly Roboocyte2DataSet Ds = new Roboocyte2DataSet();
    public readonly TableAdapterManager Tam = NewManager();
    public readonly Robo2DBManager Manager;

    public TestDatabase(bool upgrade = true)
    {
      // Creates the file and closes its handle at once, before any connection opens it.
      System.IO.File.Create(File).Dispose();
      Scalar(System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Roboocyte2DB.sql")));
      Manager = new Robo2DBManager(Tam, Ds);
      if (upgrade)
      {
        DBVersionUpdater updater = new DBVersionUpdater();
        updater.CreateUpdateTableR2V2();
        Assert.Equal(DBCheckState.DBOlder, updater.PerformDBUpdate(File, Manager, "2.0.0.0").State);
        // InitDatabase binds the adapters to the upgraded file and loads it, as UsageTests checks.
        Manager.InitDatabase(File);
      }
    }

    /// <summary>
    /// Static so a test can build a second manager over the same file.
    /// </summary>
    public static TableAdapterManager NewManager() => new TableAdapterManager
    {
      AnalysisROIsTableAdapter = new AnalysisROIsTableAdapter(), AppliedCompoundsTableAdapter = new AppliedCompoundsTableAdapter(),
      CorrectionROIsTableAdapter = new CorrectionROIsTableAdapter(), PlateRecordingsTableAdapter = new PlateRecordingsTableAdapter(),
      PlatesTableAdapter = new PlatesTableAdapter(), ResultsTableAdapter = new ResultsTableAdapter(),
      ROICompoundsTableAdapter = new ROICompoundsTableAdapter(), SampleTableAdapter = new SampleTableAdapter(),
      SampleInfosTableAdapter = new SampleInfosTableAdapter(), ValveLogTableAdapter = new ValveLogTableAdapter(),
      VersionHistoryTableAdapter = new VersionHistoryTableAdapter(), WellInfosTableAdapter = new WellInfosTableAdapter(),
      WellsTableAdapter = new WellsTableAdapter(),
    };

    /// <summary>
    /// Runs SQL on the file itself, apart from the manager's connection.
    /// </summary>
    public object Scalar(string sql, params object[] values)
    {
      using OleDbConnection connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + File);
      // Each call opens and closes its own connection, so nothing stays open between calls.
      connection.Open();
      OleDbCommand command = new OleDbCommand(sql, connection);
      foreach (object value in values)
      {
        // OleDb binds parameters by position, so values must follow the order of the question
        // marks in the SQL, and the name given here is not used.
        command.Parameters.AddWithValue("?", value);
      }
      // Gives the first column of the first row, or null when there is none; callers ignore it for
      // drop and insert.
      return command.ExecuteScalar();
    }

    /// <summary>
    /// The table name is pasted in brackets rather than passed as a parameter, so only fixed names
    /// belong here; the cast expects count(*) as a long.
    /// </summary>
    public long Count(string table) => (long)Scalar("select count(*) from [" + table + "]");

    /// <summary>
    /// Asserts the manager reported success; UsageTests imports the same plate twice and expects
    /// true both times.
    /// </summary>
    public void Import(string plateID, string guid) => Assert.True(Manager.AddPlateToDBIfNecessary(Plate(), guid, plateID, plateID + ".xml", "2.0.0.0"));

    /// <summary>
    /// A RoboInject plate of 8 x 12 wells with two samples, injected into wells 1 and 14.
    /// </summary>
    public static RoboInjectPlateData Plate(string secondSampleType = "Water")
    {
      // Rows follow the column order of the stub's AddTable lists. On 12 columns, well 14 is row
      // 2, column 2, hence B2; it is the void, unrecorded well.
      RoboInjectPlateData data = new RoboInjectPlateData();
      DataSet p = data.RoboInjectPlateDS;
      p.Tables["PlateInfo"].Rows.Add("96 well", 8, 12, new DateTime(2026, 12, 1), "batch 4", "1.3.0.0", 1, "Xenopus");
      p.Tables["Samples"].Rows.Add(1, "ab", "GABA-A a1b2g2", "RNA", "1 ng/nl");
      p.Tables["Samples"].Rows.Add(2, "ab", "control", secondSampleType, "");
      p.Tables["Wells"].Rows.Add(1, "A1", true, false);
      p.Tables["Wells"].Rows.Add(14, "B2", false, true);
      p.Tables["WellSampleInfos"].Rows.Add(1, 1, true, new DateTime(2026, 12, 1, 9, 0, 0), 100, 10, 5, 200, 11, 50.6, 20, 1, 2, 3, "Pressure");
      p.Tables["WellSampleInfos"].Rows.Add(14, 2, true, new DateTime(2026, 12, 1, 9, 5, 0), 100, 10, 5, 200, 11, 50.6, 20, 1, 2, 3, "Pressure");
      return data;
    }

    /// <summary>
    /// 8 x 12 like Plate(), so well 14 maps to row 2, column 2; the guid string must parse, or new
    /// Guid throws.
    /// </summary>
    public static PlateSettings Settings(string plateID = "P1", string guid = Guid1)
    {
      PlateSettings settings = new PlateSettings();
      settings.PlateInfo.guid = new Guid(guid);
      settings.PlateInfo.PlateID = plateID;
      settings.Config.Rows = 8;
      settings.Config.Columns = 12;
      return settings;
    }

    /// <summary>
    /// Recording 7 of well 14 at 400 Hz, with valve 1 applied and a main and an additional ROI.
    /// </summary>
    public static PropRecordingInfo Recording()
    {
      // At 400 Hz seconds become samples times 400, so the 3 to 4 s analysis ROI gives 1200 to
      // 1600. The liquid entry's ValveID 1 is zero-based and matches valve 2 of a configuration.
      // ROI valve, slot and tube values are stored one higher: 1, 2, 3 become 2, 3, 4.
      PropRecordingInfo r = new PropRecordingInfo
      {
        RecordingID = 7, WellID = 14, WellRecordingID = 2, SampleRateIC = 400, Series = 3, Group = 4,
        TimestampStart = new DateTime(2026, 12, 2, 10, 0, 0), TimestampStop = new DateTime(2026, 12, 2, 10, 1, 0),
        RecType = enRecordingType.IVCurve, RecTag = enRecordingTag.Compound, RecMode = enRecordingMode.VoltageClamp,
        ScriptFileName = "iv.scr", DCOffset_UC = 5, DCOffset_UV = -3, FirstLeakRecordingID = 6, RelevantVoltage = -60,
        IsIVCurve = true, IVCurveID = 2, IVRecordingIndex = 1, IVProtocolName = "IV steps",
        LeakSubtractionInfo = new LeakSubtractionInfo { Enabled = true, HoldingVoltage = -80, LeakSweeps = 4, Type = enLeakType.PN },
      };
      r.ROIs.BaselineROI = new PropROI { Left = 0.5, Right = 1.5 };
      r.ROIs.DriftCursorLeft.Position = 2;
      r.ROIs.DriftCursorRight.Position = 10;
      r.ROIs.AnalysisROI = new PropROI { Left = 3, Right = 4 };
      r.ROIs.RecordingInfo = new ROIRecordingInfo { ClampCurrent = 1, ClampVoltage = -60, Valve = 1, GilsonSlot = 2, GilsonTube = 3 };
      r.ROIs.AdditionalAnalysisROIs[1] = new PropROI { Left = 5, Right = 6 };
      r.ROIs.AdditionalROIRecordingInfos[1] = new ROIRecordingInfo { ClampCurrent = 2, ClampVoltage = -40, Valve = 4, GilsonSlot = 5, GilsonTube = 6 };
      r.LiquidHandlingInfos.Entries.Add(new LiquidHandlingInfo { ValveID = 1, Timestamp = new DateTime(2026, 12, 2, 10, 0, 30) });
      return r;
    }

    /// <summary>
    /// Only removes the file; Manager and Tam are not disposed.
    /// </summary>
    public void Dispose() => System.IO.File.Delete(File);
  }
}
