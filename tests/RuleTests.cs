/*
 * Pins the rules and failure paths beneath the normal uses. It covers how a product version is
 * placed in the version table, what PerformDBUpdate reports for newer, unknown and missing
 * databases, and what a failed plate import leaves behind. It also covers how applied-compound
 * entries are resolved from valve and rack configurations, and that UpdateAll rolls back every
 * table when one fails. Each database test builds its own TestDatabase, a fresh file brought to
 * version 2. The compound tests work only on the in-memory fixtures of TestDatabase and
 * UsageTests.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using PropRobo2Analyzer;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Robo2DB.Tests
{
  /// <summary>
  /// The rules, branches and error paths that those uses rest on.
  /// </summary>
  public class RuleTests
  {
    [Theory]
    [InlineData(2, "1.1.0.0", DBCheckState.DBNewer)]
    [InlineData(2, "1.2.0.0", DBCheckState.DBOK)]
    [InlineData(2, "5.0.0.0", DBCheckState.DBOK)]
    [InlineData(1, "1.2.0.0", DBCheckState.DBOlder)]
    [InlineData(3, "2.0.0.0", DBCheckState.DBError)]
    public void IsDBUpdateNecessary_PlacesTheProductInTheVersionsRange(int dbVersion, string productVersion, DBCheckState expected)
    {
      DBVersionUpdateTable table = new DBVersionUpdateTable();
      table.Add(new DBVersionInfoTableRow(1, "0.0.0.0", "1.2.0.0", 2010, 9, 29, 15, 11));
      table.Add(new DBVersionInfoTableRow(2, "1.2.0.0", "99.99.99.99", 2012, 1, 12, 10, 1));

      Assert.Equal(expected, table.IsDBUpdateNecessary(dbVersion, productVersion));
    }

    [Fact]
    public void PerformDBUpdate_ReportsNewerUnknownAndUnreadableDatabases()
    {
      using TestDatabase db = new TestDatabase();
      DBVersionUpdater updater = new DBVersionUpdater();
      updater.CreateUpdateTableR2V2();

      DBUpdateResult newer = updater.PerformDBUpdate(db.File, db.Manager, "1.1.0.0");
      Assert.Equal((false, DBCheckState.DBNewer), (newer.Success, newer.State));
      Assert.Equal("The currently running Roboocyte2 version does not support the database because the version found (version 2) is not " +
                   "compatible with the current version (2)", newer.Message);

      // A version-7 history row makes 7 the latest version, and the update table has no row for
      // it.
      db.Manager.AddVersionHistoryToDatabase(new DBVersionInfo(7, DateTime.Today, "future", "", ""));
      DBUpdateResult unknown = updater.PerformDBUpdate(db.File, db.Manager, "2.0.0.0");
      Assert.Equal((DBCheckState.DBError, "Failed to update database\nReason: Version information not found"), (unknown.State, unknown.Message));

      // A path with no file behind it fails while the tables load; the message ends with the path
      // after a newline.
      DBUpdateResult missing = updater.PerformDBUpdate(db.File + ".missing", new Robo2DBManager(db.Tam, db.Ds), "2.0.0.0");
      Assert.Equal((false, DBCheckState.OleDBError), (missing.Success, missing.State));
      Assert.StartsWith("Error loading database tables: ", missing.Message);
      Assert.EndsWith("\nDatabase: " + db.File + ".missing", missing.Message);
    }

    [Fact]
    public void PerformUpdateActions_1_2_FailsOnAnUpgradedDatabase()
    {
      using TestDatabase db = new TestDatabase();

      // The file already has the version-2 columns, so rerunning the 1-to-2 actions fails when
      // adding them again. The second assert reads this process's open descriptors in the Linux
      // /proc view and expects none to link to the file, so the connection is closed even though
      // the update threw.
      Assert.Contains("duplicate column", Assert.Throws<OleDbException>(() => db.Manager.PerformUpdateActions_1_2(db.File)).Message);
      Assert.DoesNotContain(db.File, Directory.GetFiles("/proc/self/fd").Select(fd => new FileInfo(fd).LinkTarget));
    }

    [Fact]
    public void AddPlateToDatabase_UnknownSampleTypeThrowsAfterThePlateRow()
    {
      using TestDatabase db = new TestDatabase();

      // Serum is not a sample type. The import throws only after the plate row is stored and
      // before any well row, so afterwards the guid reports as present while the plate has no
      // wells.
      Assert.Throws<ArgumentException>(() => db.Manager.AddPlateToDatabase(TestDatabase.Plate("Serum"), TestDatabase.Guid1, "P1", "P1.xml", "2.0.0.0"));

      Assert.Equal((1L, 0L), (db.Count("Plates"), db.Count("Wells")));
      Assert.True(db.Manager.PlateInDatabase(TestDatabase.Guid1, out _));
    }

    /// <summary>
    /// One rack in configuration slot 1, whose tube 5 holds ACh in Ringer. Slots and tubes here are
    /// numbered one above the recording's zero-based entries.
    /// </summary>
    private static GilsonCompoundConfiguration Racks()
    {
      RackCompoundInfo rack = new RackCompoundInfo { RackName = "Rack 24" };
      rack.Tubes[5] = new WellCompoundInfo { BufferName = "Ringer" };
      rack.Tubes[5][0].CompoundName = "ACh";
      rack.Tubes[5][0].Concentration = 0.1m;
      GilsonCompoundConfiguration racks = new GilsonCompoundConfiguration { Name = "ACh racks" };
      racks[1] = rack;
      return racks;
    }

    [Fact]
    public void GetAppliedCompoundsEntries_ResolvesValvesAndRacks()
    {
      PropRecordingInfo recording = TestDatabase.Recording();
      // The recording applies zero-based valve 1, which is valve 2 in a configuration. This
      // configuration knows only valve 1, yet an entry still comes back with the configuration's
      // name, an empty buffer and no compound.
      ValveCompoundConfiguration otherValves = new ValveCompoundConfiguration { Name = "other" };
      otherValves.Valves.Add(new ValveCompoundInfo { Valve = 1, BufferName = "ND96" });

      AppliedCompoundsTable unknownValve = Assert.Single(AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, otherValves, Racks(), TestDatabase.Guid1, "P1"));
      Assert.Equal(("other", "", null), (unknownValve.LiquidConfiguration, unknownValve.BufferName, unknownValve.CompoundName1));

      // Slot 0 and tube 4 become slot 1 and tube 5, the rack's filled tube, and a null valve
      // configuration does not matter when the entry is a tube.
      recording.LiquidHandlingInfos.Entries[0] = new LiquidHandlingInfo { GilsonSlot = 0, GilsonTube = 4, Timestamp = DateTime.Today };
      AppliedCompoundsTable tube = Assert.Single(AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, null, Racks(), TestDatabase.Guid1, "P1"));
      Assert.Equal((1, 5, "Rack 24", "ACh racks", "Ringer", "ACh", 0.1m, DateTime.Today),
                   (tube.GilsonSlot, tube.GilsonTube, tube.GilsonRackName, tube.LiquidConfiguration, tube.BufferName, tube.CompoundName1, tube.Conc1, tube.GilsonTimestamp));
    }

    [Fact]
    public void GetAppliedCompoundsEntries_IsNullWhenAnEntryCannotBeResolved()
    {
      PropRecordingInfo recording = TestDatabase.Recording();
      // Unlike a configuration that lacks the valve, no valve configuration at all makes the whole
      // result null rather than giving a blank entry.
      Assert.Null(AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, null, Racks(), TestDatabase.Guid1, "P1"));

      // The entry now also names slot 3, which is configuration slot 4 and missing from the racks.
      // Without any racks the result is null as well.
      recording.LiquidHandlingInfos.Entries[0].GilsonSlot = 3;
      Assert.Null(AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, null, Racks(), TestDatabase.Guid1, "P1"));
      Assert.Null(AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, null, null, TestDatabase.Guid1, "P1"));
    }

    [Fact]
    public void AppliedCompoundsTable_FillsFromAValveOrARack()
    {
      PropRecordingInfo recording = TestDatabase.Recording();
      // The added tube entry supplies the Gilson timestamp, found by slot 1 and tube 5 after the
      // shift by one.
      recording.LiquidHandlingInfos.Entries.Add(new LiquidHandlingInfo { GilsonSlot = 0, GilsonTube = 4, Timestamp = DateTime.Today });

      // Built from valve 2 of the GABA configuration. Its timestamp comes from the entry with
      // zero-based valve 1, the Gilson fields keep their invalid marker, and the second compound
      // fills the second name and unit.
      AppliedCompoundsTable valve = new AppliedCompoundsTable(recording, UsageTests.Valves().Valves[0], 0, 0, null, TestDatabase.Guid1, "P1", "GABA dose");
      Assert.Equal((2, new DateTime(2026, 12, 2, 10, 0, 30), LiquidHandlingInfos.INVALID_SLOT_ID, "Picrotoxin", "mM"),
                   (valve.Valve, valve.ValveTimestamp, valve.GilsonSlot, valve.CompoundName2, valve.ConcUnit2));

      // Built from a rack with no valve, so Valve holds the invalid marker; the well comes from
      // the recording's WellID 14.
      AppliedCompoundsTable tube = new AppliedCompoundsTable(recording, null, 1, 5, Racks()[1], TestDatabase.Guid1, "P1", "ACh racks");
      Assert.Equal((LiquidHandlingInfos.INVALID_VALVE_ID, "Rack 24", DateTime.Today, "Ringer", "ACh", 14),
                   (tube.Valve, tube.GilsonRackName, tube.GilsonTimestamp, tube.BufferName, tube.CompoundName1, tube.WellID));
    }

    [Fact]
    public void CreatePlateRecordingsData_WithoutLeakSubtractionInfoWritesDefaults()
    {
      PropRecordingInfo recording = TestDatabase.Recording();
      // Without leak information every leak field gets a default, and FirstLeakRecordingID becomes
      // -1 although the recording holds 6.
      recording.LeakSubtractionInfo = null;

      PlateRecordingsTable record = PlateRecordingsTable.CreatePlateRecordingsData(recording, new PropAmplifier(), TestDatabase.Settings());

      Assert.Equal((false, -1, 0, 0, "None", false), (record.LeakSubtractionEnabled, record.FirstLeakRecordingID, record.LeakHoldingVoltage,
                                                      record.LeakSweeps, record.LeakTypeString, record.LeakSubtractionOn));
    }

    [Fact]
    public void CreateAnalysisROIData_FromAppliedCompoundsTakesClampCurrentFromConc1()
    {
      AppliedCompoundsTable compounds = AppliedCompoundsTable.GetAppliedCompoundsEntries(TestDatabase.Recording(), UsageTests.Valves(), null, TestDatabase.Guid1, "P1")[0];

      // Cursors are cut toward zero, so 120.7 gives 120 (not 121) and 480.2 gives 480. Index 3,
      // area and minimum are copied unchanged. The remaining values, ClampCurrent 12 among them,
      // are pinned as the method derives them from these compounds.
      AnalysisROIsTable roi = AnalysisROIsTable.CreateAnalysisROIData(compounds, new ROIresult { X1 = 120.7, X2 = 480.2, Area = -2.5f, Minimum = -7 }, 3);

      Assert.Equal((3, 120, 480, -2.5, -7, 1, 12, 0, true), (roi.RoiIndex, roi.AnalysisCursorLeft, roi.AnalysisCursorRight, roi.Area, roi.Minimum,
                                                              roi.Valve, roi.ClampCurrent, roi.ClampVoltage, roi.Enabled));
    }

    [Fact]
    public void UpdateAll_RollsEveryTableBackWhenOneFails()
    {
      using TestDatabase db = new TestDatabase();
      // Dropping ValveLog on disk makes its insert fail; the null first value of each added row
      // takes that column's default.
      db.Scalar("drop table ValveLog");
      db.Ds.Plates.Rows.Add(null, "P3");
      db.Ds.ValveLog.Rows.Add(null, TestDatabase.Guid1, "P3");

      Assert.Throws<OleDbException>(() => db.Tam.UpdateAll(db.Ds));

      // The Plates insert that ran before the failure is undone, and the dataset keeps its pending
      // rows rather than marking them saved.
      Assert.Equal(0L, db.Count("Plates"));
      Assert.True(db.Ds.HasChanges());
    }
  }
}
