/*
 * Drives each public use of Robo2DB once, through a Robo2DBManager over a fresh TestDatabase file.
 * Results are read back either by FillPlate or FillAllPlates into the dataset or by raw SQL
 * through Scalar. Data enters the way the program builds it: a plate through
 * AddPlateToDBIfNecessary, and rows from the static Create methods and GetAppliedCompoundsEntries.
 * Those take TestDatabase's recording, the Valves configuration and the Result defined here. The
 * ROI and correction checks trace the recording's times in seconds through its 400 Hz rate to
 * stored sample counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PropRobo2Analyzer;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Robo2DB.Tests
{
  /// <summary>
  /// One test for each use the library offers, each through Robo2DBManager as the program joins it, on a database made from the template.
  /// </summary>
  public class UsageTests
  {
    internal static ValveCompoundConfiguration Valves()
    {
      // Valve 2 in configuration numbering matches the recording's zero-based valve entry 1; GABA
      // in micromolar comes first and Picrotoxin in millimolar second.
      ValveCompoundInfo valve = new ValveCompoundInfo { Valve = 2, BufferName = "ND96" };
      valve[0].CompoundName = "GABA";
      valve[0].Concentration = 0.0125m;
      valve[0].UnitOfConcentration = enConcentrationUnit.uM;
      valve[1].CompoundName = "Picrotoxin";
      valve[1].Concentration = 3m;
      valve[1].UnitOfConcentration = enConcentrationUnit.mM;
      ValveCompoundConfiguration valves = new ValveCompoundConfiguration { Name = "GABA dose" };
      valves.Valves.Add(valve);
      return valves;
    }

    internal static AnalyzerResult Result()
    {
      // Results for ROI 0, the main ROI, and ROI 1, the recording's one additional ROI; Drift 2.7
      // is later stored as slope 2.
      AnalyzerResult result = new AnalyzerResult { BaselineAverage = -12, DriftCorrectionAverageLeft = -11, DriftCorrectionAverageRight = -9, Drift = 2.7, YOffset = 4 };
      result.ROIResults[0] = new ROIresult { Minimum = -950, PosMinimum = 1300, Maximum = -20, PosMaximum = 1250, Area = -1234.5f, Average = -400 };
      result.ROIResults[1] = new ROIresult { Minimum = -300, PosMinimum = 2100, Maximum = -10, PosMaximum = 2050, Area = -321.25f, Average = -100 };
      return result;
    }

    [Fact]
    public void InitDatabase_BindsEveryAdapterAndLoadsTheFile()
    {
      using TestDatabase db = new TestDatabase();
      db.Import("P1", TestDatabase.Guid1);
      Roboocyte2DataSet ds = new Roboocyte2DataSet();
      var tam = TestDatabase.NewManager();

      new Robo2DBManager(tam, ds).InitDatabase(db.File);

      // A second manager loads one plate, its two samples, two wells and two sample infos, and two
      // version rows: 1 from the template and 2 from the upgrade.
      Assert.Equal(new[] { 1, 2, 2, 2, 2 }, new[] { ds.Plates, ds.Sample, ds.Wells, ds.SampleInfos, ds.VersionHistory }.Select(t => t.Rows.Count));
      // The adapters share the manager's connection instead of keeping their own.
      Assert.Same(tam.Connection, tam.ROICompoundsTableAdapter.Connection);
    }

    [Fact]
    public void FillPlate_LoadsOnePlateAndFillAllPlates_LoadsAll()
    {
      using TestDatabase db = new TestDatabase();
      db.Import("P1", TestDatabase.Guid1);
      db.Import("P2", TestDatabase.Guid2);

      db.Manager.FillPlate("P2");
      // FillPlate leaves only the named plate in the table although both were imported.
      Assert.Equal("P2", ((DataRow)Assert.Single(db.Ds.Plates.Rows)).Field<string>("PlateID"));

      db.Manager.FillAllPlates();
      Assert.Equal(2, db.Ds.Plates.Rows.Count);
    }

    [Fact]
    public void PlateInDatabase_FindsALoadedPlateByGuid()
    {
      using TestDatabase db = new TestDatabase();
      db.Import("P1", TestDatabase.Guid1);

      Assert.True(db.Manager.PlateInDatabase(TestDatabase.Guid1, out string plateID));
      Assert.Equal("P1", plateID);
      Assert.False(db.Manager.PlateInDatabase(TestDatabase.Guid2, out plateID));
      // An unknown guid gives false and an empty plate ID, not null.
      Assert.Equal("", plateID);
    }

    [Fact]
    public void GetLatestDBVersion_ReadsTheHighestVersion()
    {
      using TestDatabase db = new TestDatabase(upgrade: false);
      // The unupgraded template is at version 1.
      Assert.Equal(1, db.Manager.GetLatestDBVersion(db.File));

      using TestDatabase upgraded = new TestDatabase();
      Assert.Equal("2", upgraded.Manager.GetLatestDBVersionString());
    }

    [Fact]
    public void AddVersionHistoryToDatabase_WritesTheRow()
    {
      using TestDatabase db = new TestDatabase();

      db.Manager.AddVersionHistoryToDatabase(new DBVersionInfo(3, new DateTime(2026, 12, 14), "test", "1.3.0.0", "2.1.0.0"));

      // The row is found by its version and product version; adding version 3 then makes it the
      // latest, since the latest is the highest number.
      Assert.Equal("test", db.Scalar("select VersionInfo from VersionHistory where DatabaseVersion = ? and ProgramVersionRoboocyte2 = ?", 3, "2.1.0.0"));
      Assert.Equal(3, db.Manager.GetLatestDBVersion(db.File));
    }

    [Fact]
    public void PerformDBUpdate_UpgradesVersion1To2()
    {
      using TestDatabase db = new TestDatabase(upgrade: false);
      // Rows present before the update show that it keeps existing data.
      db.Scalar("insert into PlateRecordings (RecordingID) values (?)", 1);
      db.Scalar("insert into AnalysisROIs (Area) values (?)", 1.5);
      DBVersionUpdater updater = new DBVersionUpdater();
      updater.CreateUpdateTableR2PlusV2();

      DBUpdateResult result = updater.PerformDBUpdate(db.File, db.Manager, "2.0.0.0");

      // State describes the database as found, DBOlder, while Success and Message report the
      // update done.
      Assert.Equal((true, "Update OK", DBCheckState.DBOlder), (result.Success, result.Message, result.State));
      // Existing recordings get 0 in both new offset columns, so their sum is 0.
      Assert.Equal(0L, db.Scalar("select DCOffset_UC + DCOffset_UV from PlateRecordings"));
      // Area is retyped to Double and keeps its 1.5.
      Assert.Equal("Double", db.Scalar("select type from pragma_table_info('AnalysisROIs') where name = 'Area'"));
      Assert.Equal(1.5, db.Scalar("select Area from AnalysisROIs"));
      Assert.Equal("Update from 1 to 2", db.Scalar("select VersionInfo from VersionHistory where DatabaseVersion = 2"));
      // A second run finds version 2 and only reports OK.
      result = updater.PerformDBUpdate(db.File, db.Manager, "2.0.0.0");
      Assert.Equal((true, "OK", DBCheckState.DBOK), (result.Success, result.Message, result.State));
    }

    [Fact]
    public void ProductVersionHelper_ComparesByTheFourParts()
    {
      ProductVersionHelper version = new ProductVersionHelper("1.10.3.4");

      Assert.Equal(-1, version.Compare("1.10.3.5"));
      Assert.Equal(0, version.Compare(new ProductVersionHelper("1.10.3.4")));
      Assert.Equal(1, version.Compare(new ProductVersionHelper("1.9.9.9")));
      Assert.Equal(1, version.Compare("1.9.9.9"));
    }

    [Fact]
    public void AddPlateToDBIfNecessary_ImportsAPlateOnce()
    {
      using TestDatabase db = new TestDatabase();

      db.Import("P1", TestDatabase.Guid1);
      // Both imports report true, but the counts show one stored copy; the same guid under a
      // different plate ID is refused further down.
      db.Import("P1", TestDatabase.Guid1);

      Assert.Equal((1L, 2L, 2L, 2L), (db.Count("Plates"), db.Count("Sample"), db.Count("Wells"), db.Count("SampleInfos")));
      // Plate fields come from PlateInfo, with the ID and guid given to the import.
      Assert.Equal("Xenopus", db.Scalar("select CultureName from Plates where PlateID = ? and PlateGUID = ? and [Rows] = 8", "P1", TestDatabase.Guid1));
      // Sample type is stored as the enum number beside its name.
      Assert.Equal((long)enSampleType.Water, db.Scalar("select SampleType from Sample where SampleTypeString = 'Water'"));
      // Well 14 keeps IsVoid and starts unanalyzed.
      Assert.Equal(1L, db.Scalar("select IsVoid from Wells where WellID = 14 and Analyzed = 0"));
      Assert.Equal(50.6, db.Scalar("select InjectVolume from SampleInfos where WellID = 14 and InjectionTypeString = 'Pressure'"));
      Assert.False(db.Manager.AddPlateToDBIfNecessary(TestDatabase.Plate(), TestDatabase.Guid1, "P9", "P9.xml", "2.0.0.0"));
      Assert.Equal(1L, db.Count("Plates"));
    }

    [Fact]
    public void AddPlateRecordingsInfoToDatabase_StoresTheRecordingsRow()
    {
      using TestDatabase db = new TestDatabase();
      PropAmplifier amplifier = new PropAmplifier();
      // Distinct rates prove each channel lands in its own column.
      amplifier.ChannelInfo[PropAmplifier.CHID_UV].SampleRate = 100;
      amplifier.ChannelInfo[PropAmplifier.CHID_US].SampleRate = 200;
      amplifier.ChannelInfo[PropAmplifier.CHID_UC].SampleRate = 300;
      amplifier.ChannelInfo[PropAmplifier.CHID_IC].SampleRate = 400;

      db.Manager.AddPlateRecordingsInfoToDatabase(PlateRecordingsTable.CreatePlateRecordingsData(TestDatabase.Recording(), amplifier, TestDatabase.Settings()));

      db.Manager.FillPlate("P1");
      DataRow row = Assert.Single(db.Ds.PlateRecordings.AsEnumerable());
      // Well 14 on 12 columns: (14 - 1) / 12 + 1 = 2 for the row and (14 - 1) % 12 + 1 = 2 for the
      // column.
      Assert.Equal((7, TestDatabase.Guid1, 14, 2, 2), (row.Field<int>("RecordingID"), row.Field<string>("PlateGUID"), row.Field<int>("WellID"), row.Field<int>("Row"), row.Field<int>("Column")));
      Assert.Equal(new[] { 100, 200, 300, 400 }, new[] { "UV", "US", "UC", "IC" }.Select(c => row.Field<int>("SampleRate" + c)));
      // Enum values are stored by name, and the leak fields come from the recording's
      // LeakSubtractionInfo.
      Assert.Equal(("IVCurve", "Compound", "PN", 6, -80, 4), (row.Field<string>("RecordingTypeString"), row.Field<string>("RecordingTagString"),
        row.Field<string>("LeakTypeString"), row.Field<int>("FirstLeakRecordingID"), row.Field<int>("LeakHoldingVoltage"), row.Field<int>("LeakSweeps")));
      Assert.Equal((new DateTime(2026, 12, 2, 10, 1, 0), 5, -3, true, "IV steps"), (row.Field<DateTime>("TimestampStop"), row.Field<int>("DCOffset_UC"),
        row.Field<int>("DCOffset_UV"), row.Field<bool>("Enabled"), row.Field<string>("IVProtocolName")));
    }

    [Fact]
    public void AddAppliedCompoundsToDatabase_StoresOneRowPerAppliedCompound()
    {
      using TestDatabase db = new TestDatabase();
      // The recording's one valve entry gives exactly one row.
      List<AppliedCompoundsTable> entries = AppliedCompoundsTable.GetAppliedCompoundsEntries(TestDatabase.Recording(), Valves(), null, TestDatabase.Guid1, "P1");

      db.Manager.AddAppliedCompoundsToDatabase(Assert.Single(entries));

      db.Tam.AppliedCompoundsTableAdapter.Fill(db.Ds.AppliedCompounds);
      DataRow row = Assert.Single(db.Ds.AppliedCompounds.AsEnumerable());
      Assert.Equal((7, 1, new DateTime(2026, 12, 2, 10, 0, 30), "GABA dose", "ND96"), (row.Field<int>("RecordingID"), row.Field<int>("Valve"),
        row.Field<DateTime>("ValveTimestamp"), row.Field<string>("LiquidConfiguration"), row.Field<string>("BufferName")));
      // The uM unit is written out as µM.
      Assert.Equal(("GABA", 0.0125m, "µM", "Picrotoxin", 3m, "mM"), (row.Field<string>("CompoundName1"), row.Field<decimal>("Conc1"), row.Field<string>("ConcUnit1"),
        row.Field<string>("CompoundName2"), row.Field<decimal>("Conc2"), row.Field<string>("ConcUnit2")));
    }

    [Fact]
    public void AddCorrectionROIsInfoToDatabase_StoresCursorsInSamples()
    {
      using TestDatabase db = new TestDatabase();

      db.Manager.AddCorrectionROIsInfoToDatabase(CorrectionROIsTable.CreateCorrectionROIsData(TestDatabase.Recording(), Result(), TestDatabase.Settings()));

      db.Manager.FillPlate("P1");
      DataRow row = Assert.Single(db.Ds.CorrectionROIs.AsEnumerable());
      // At 400 Hz the baseline 0.5 to 1.5 s gives 200 to 600 and the drift cursors at 2 and 10 s
      // give 800 and 4000. The 2.7 drift is stored as 2, cut rather than rounded.
      Assert.Equal(new[] { 200, 600, -12, 800, 4000, -11, -9, 2, 4 }, new[] { "BaselineCursorLeft", "BaselineCursorRight", "BaselineAverage",
        "DriftCorrectionCursorLeft", "DriftCorrectionCursorRight", "DriftCorrectionAverageLeft", "DriftCorrectionAverageRight",
        "DriftCorrectionSlope", "DriftCorrectionYValue" }.Select(c => row.Field<int>(c)));
    }

    [Fact]
    public void AddAnalysisROIsInfoToDatabase_StoresMainAndAdditionalROIs()
    {
      using TestDatabase db = new TestDatabase();
      PropRecordingInfo recording = TestDatabase.Recording();

      db.Manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, Result(), TestDatabase.Settings(), 0));
      db.Manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, Result(), TestDatabase.Settings(), 1));

      db.Manager.FillPlate("P1");
      string[] columns = { "RoiIndex", "AnalysisCursorLeft", "AnalysisCursorRight", "Minimum", "PosMinimum", "Maximum", "PosMaximum", "Average",
                           "Valve", "GilsonSlot", "GilsonTube", "ClampCurrent", "ClampVoltage" };
      // An empty filter sorted by RoiIndex puts the main ROI first.
      DataRow[] rows = db.Ds.AnalysisROIs.Select("", "RoiIndex");
      // The main ROI at 3 to 4 s gives 1200 to 1600, and its valve, slot and tube 1, 2, 3 become
      // 2, 3, 4. The additional ROI at 5 to 6 s gives 2000 to 2400, and its 4, 5, 6 become 5, 6,
      // 7. Clamp values pass unchanged.
      Assert.Equal(new[] { 0, 1200, 1600, -950, 1300, -20, 1250, -400, 2, 3, 4, 1, -60 }, columns.Select(c => rows[0].Field<int>(c)));
      Assert.Equal(new[] { 1, 2000, 2400, -300, 2100, -10, 2050, -100, 5, 6, 7, 2, -40 }, columns.Select(c => rows[1].Field<int>(c)));
      // The float areas arrive as doubles without loss, since -1234.5 and -321.25 are exact in
      // binary.
      Assert.Equal((-1234.5, -321.25, true), (rows[0].Field<double>("Area"), rows[1].Field<double>("Area"), rows[1].Field<bool>("Enabled")));
    }

    [Fact]
    public void AddRoiCompoundInfoToDatabase_StoresTheRoisCompounds()
    {
      using TestDatabase db = new TestDatabase();
      AppliedCompoundsTable compounds = AppliedCompoundsTable.GetAppliedCompoundsEntries(TestDatabase.Recording(), Valves(), null, TestDatabase.Guid1, "P1")[0];

      db.Manager.AddRoiCompoundInfoToDatabase(compounds, 2);

      db.Manager.FillPlate("P1");
      DataRow row = Assert.Single(db.Ds.ROICompounds.AsEnumerable());
      Assert.Equal((2, 7, 14, "GABA", 0.0125m, "ND96"), (row.Field<int>("RoiIndex"), row.Field<int>("RecordingID"), row.Field<int>("WellID"),
        row.Field<string>("CompoundName1"), row.Field<decimal>("Conc1"), row.Field<string>("BufferName")));
    }

    [Fact]
    public void AddWellInfoToDatabase_WritesOnlyForAnExistingWell()
    {
      using TestDatabase db = new TestDatabase();
      db.Import("P1", TestDatabase.Guid1);
      WellInfoTable note = new WellInfoTable { PlateGuid = TestDatabase.Guid1, PlateID = "P1", WellID = 14, Timestamp = DateTime.Today, Key = "Note", Value = "leaky" };

      db.Manager.AddWellInfoToDatabase(note);
      // Only wells 1 and 14 exist, so the same object sent again with well 15 adds no row.
      note.WellID = 15;
      db.Manager.AddWellInfoToDatabase(note);

      Assert.Equal(1L, db.Count("WellInfos"));
      Assert.Equal("leaky", db.Scalar("select [Value] from WellInfos where WellID = 14 and [Key] = 'Note'"));
    }

    [Fact]
    public void GetPlateInfo_ListsEveryLoadedPlate()
    {
      using TestDatabase db = new TestDatabase();
      db.Import("P1", TestDatabase.Guid1);
      db.Import("P2", TestDatabase.Guid2);

      List<DBPlateInfo> plates = DBQueryHelper.GetPlateInfo(db.Ds);

      // GetPlateInfo reads the dataset the imports filled and lists the plates in import order.
      Assert.Equal(new[] { "P1", "P2" }, plates.Select(p => p.PlateID));
      DBPlateInfo p2 = plates[1];
      // FileName and R2Version are the values passed to the import, not the plate's own RoboInject
      // version.
      Assert.Equal(("96 well", new DateTime(2026, 12, 1), "P2.xml", "batch 4", "2.0.0.0", TestDatabase.Guid2),
                   (p2.PlateType, p2.PlateDate, p2.FileName, p2.Comment, p2.R2Version, p2.PlateGuid));
    }

    [Fact]
    public void UpdateAll_WritesAddedChangedAndDeletedRows()
    {
      using TestDatabase db = new TestDatabase();
      PropRecordingInfo recording = TestDatabase.Recording();
      db.Manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, Result(), TestDatabase.Settings(), 0));
      db.Manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, Result(), TestDatabase.Settings(), 1));
      db.Manager.FillAllPlates();

      DataRow[] rows = db.Ds.AnalysisROIs.Select("", "RoiIndex");
      // One changed, one deleted and one added row make the three rows UpdateAll reports; the
      // WellInfos row is written here although no plate was imported.
      rows[0]["Enabled"] = false;
      rows[1].Delete();
      db.Ds.WellInfos.Rows.Add(null, TestDatabase.Guid1, "P1", 1, DateTime.Today, "Note", "added");

      Assert.Equal(3, db.Tam.UpdateAll(db.Ds));

      // A successful update accepts the changes, unlike the failed one in RuleTests.
      Assert.False(db.Ds.HasChanges());
      Assert.Equal(0L, db.Scalar("select Enabled from AnalysisROIs"));
      Assert.Equal((1L, 1L), (db.Count("AnalysisROIs"), db.Count("WellInfos")));
    }
  }
}
