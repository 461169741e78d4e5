// The caller's part: makes a plate database if need be, joins the adapters and the dataset to
// Robo2DBManager, upgrades the database, imports a plate and stores one recording of it.
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using PropRobo2Analyzer;
using Robo2DB;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using RoboDataReader;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;

string file = args.Length > 0 ? args[0] : "plates.mdb";
// Only a missing file is created; an existing one, whatever its version, goes straight to the
// version check below.
if (!File.Exists(file))
{
  // The installer's part: an empty file is an empty database, the template makes its tables.
  File.Create(file).Dispose();
  using OleDbConnection connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + file);
  connection.Open();
  // The template's whole text runs as one command on the freshly opened connection, which the
  // using declaration closes when the block ends.
  new OleDbCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Roboocyte2DB.sql")), connection).ExecuteNonQuery();
}

Roboocyte2DataSet ds = new Roboocyte2DataSet();
// One adapter for each of the thirteen tables of Roboocyte2DataSet; each is built without a
// connection, so its commands have none until one is assigned.
TableAdapterManager tam = new TableAdapterManager
{
  AnalysisROIsTableAdapter = new AnalysisROIsTableAdapter(), AppliedCompoundsTableAdapter = new AppliedCompoundsTableAdapter(),
  CorrectionROIsTableAdapter = new CorrectionROIsTableAdapter(), PlateRecordingsTableAdapter = new PlateRecordingsTableAdapter(),
  PlatesTableAdapter = new PlatesTableAdapter(), ResultsTableAdapter = new ResultsTableAdapter(),
  ROICompoundsTableAdapter = new ROICompoundsTableAdapter(), SampleTableAdapter = new SampleTableAdapter(),
  SampleInfosTableAdapter = new SampleInfosTableAdapter(), ValveLogTableAdapter = new ValveLogTableAdapter(),
  VersionHistoryTableAdapter = new VersionHistoryTableAdapter(), WellInfosTableAdapter = new WellInfosTableAdapter(),
  WellsTableAdapter = new WellsTableAdapter(),
};
Robo2DBManager manager = new Robo2DBManager(tam, ds);

DBVersionUpdater updater = new DBVersionUpdater();
// A file made from the template holds schema version 1, while the adapters insert and update every
// column of the version-2 dataset, so the update runs before any table is read or written.
updater.CreateUpdateTableR2V2();
DBUpdateResult update = updater.PerformDBUpdate(file, manager, "2.0.0.0");
Console.WriteLine("Database check: " + update.State + ", " + update.Message);
// A failed check ends the program with exit code 1 before InitDatabase loads the tables.
if (!update.Success)
{
  return 1;
}

manager.InitDatabase(file);

PlateSettings plate = new PlateSettings();
plate.PlateInfo.guid = new Guid("6f1c2a3e-8d4b-4f0a-9c1e-2b7d5e3f4a10");
plate.PlateInfo.PlateID = "Plate 1";
plate.Config.Rows = 8;
plate.Config.Columns = 12;

RoboInjectPlateData plateData = new RoboInjectPlateData();
DataSet p = plateData.RoboInjectPlateDS;
// Rows.Add takes its values by position, so each array follows the column order of that table in
// RoboInjectPlateDS.
p.Tables["PlateInfo"].Rows.Add("96 well", 8, 12, new DateTime(2026, 12, 1), "example plate", "1.0.0.0", 0, "Xenopus");
p.Tables["Samples"].Rows.Add(1, "user", "GABA-A a1b2g2", "RNA", "1 ng/nl");
p.Tables["Samples"].Rows.Add(2, "user", "water", "Water", "");
// Three wells, A1 to A3: only well 1 gets true as its third value, the sample ID is 1 for wells 1
// and 2 and 2 (the water sample) for well 3, and the timestamp's minute equals the well number.
for (int well = 1; well <= 3; well++)
{
  p.Tables["Wells"].Rows.Add(well, "A" + well, well == 1, false);
  p.Tables["WellSampleInfos"].Rows.Add(well, well == 3 ? 2 : 1, true, new DateTime(2026, 12, 1, 9, well, 0),
                                       100, 10, 5, 200, 10, 50.6, 20, 1, 1, 0, "Standard");
}
bool imported = manager.AddPlateToDBIfNecessary(plateData, plate.PlateInfo.guid.ToString(), plate.PlateInfo.PlateID, "plate1.xml", "2.0.0.0");
Console.WriteLine("Plate in database: " + imported);

// InitDatabase has loaded the stored recordings, so a second run on the same file finds rows here
// and does not add the recording, its compounds, ROIs and well note again.
if (ds.PlateRecordings.Rows.Count == 0)
{
  DateTime start = new DateTime(2026, 12, 2, 10, 0, 0);
  PropRecordingInfo recording = new PropRecordingInfo
  {
    RecordingID = 1, WellID = 1, WellRecordingID = 1, SampleRateIC = 500, TimestampStart = start,
    TimestampStop = start.AddSeconds(60), ScriptFileName = "gaba.scr", Series = 1, Group = 1, RelevantVoltage = -60,
  };
  recording.ROIs.BaselineROI = new PropROI { Left = 0, Right = 2 };
  recording.ROIs.DriftCursorLeft.Position = 1;
  recording.ROIs.DriftCursorRight.Position = 50;
  recording.ROIs.AnalysisROI = new PropROI { Left = 10, Right = 20 };
  recording.ROIs.RecordingInfo = new ROIRecordingInfo { ClampVoltage = -60, Valve = 1 };
  // The additional ROI at index 1 is tied to valve 2, the one valve that the configuration built
  // below describes, while the main ROI is tied to valve 1.
  recording.ROIs.AdditionalAnalysisROIs[1] = new PropROI { Left = 30, Right = 40 };
  recording.ROIs.AdditionalROIRecordingInfos[1] = new ROIRecordingInfo { ClampVoltage = -60, Valve = 2 };
  recording.LiquidHandlingInfos.Entries.Add(new LiquidHandlingInfo { ValveID = 1, Timestamp = start.AddSeconds(10) });

  PropAmplifier amplifier = new PropAmplifier();
  // Every channel gets the same 500 as the recording's SampleRateIC.
  foreach (ChannelInfo channel in amplifier.ChannelInfo)
  {
    channel.SampleRate = 500;
  }
  manager.AddPlateRecordingsInfoToDatabase(PlateRecordingsTable.CreatePlateRecordingsData(recording, amplifier, plate));

  ValveCompoundInfo valve = new ValveCompoundInfo { Valve = 2, BufferName = "ND96" };
  valve[0].CompoundName = "GABA";
  valve[0].Concentration = 10m;
  valve[0].UnitOfConcentration = enConcentrationUnit.uM;
  ValveCompoundConfiguration valves = new ValveCompoundConfiguration { Name = "GABA dose" };
  valves.Valves.Add(valve);
  var compounds = AppliedCompoundsTable.GetAppliedCompoundsEntries(recording, valves, null, plate.PlateInfo.guid.ToString(), plate.PlateInfo.PlateID);
  // Each entry goes through both AddAppliedCompoundsToDatabase and AddRoiCompoundInfoToDatabase,
  // the latter with ROI index 0.
  foreach (AppliedCompoundsTable compound in compounds)
  {
    manager.AddAppliedCompoundsToDatabase(compound);
    manager.AddRoiCompoundInfoToDatabase(compound, 0);
  }

  AnalyzerResult result = new AnalyzerResult { BaselineAverage = -12, Drift = 0.5 };
  result.ROIResults[0] = new ROIresult { Minimum = -950, PosMinimum = 6200, Maximum = -20, PosMaximum = 5000, Area = -1234.5f, Average = -400 };
  result.ROIResults[1] = new ROIresult { Minimum = -300, PosMinimum = 16000, Maximum = -10, PosMaximum = 15000, Area = -321.5f, Average = -100 };
  manager.AddCorrectionROIsInfoToDatabase(CorrectionROIsTable.CreateCorrectionROIsData(recording, result, plate));
  // CreateAnalysisROIData is called once for each of the two ROIResults entries set above, with
  // index 0 and then 1.
  manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, result, plate, 0));
  manager.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(recording, result, plate, 1));

  manager.AddWellInfoToDatabase(new WellInfoTable
  {
    PlateGuid = plate.PlateInfo.guid.ToString(), PlateID = plate.PlateInfo.PlateID, WellID = 1,
    Timestamp = start, Key = "Note", Value = "good expression",
  });
}

manager.FillAllPlates();
foreach (DBPlateInfo info in DBQueryHelper.GetPlateInfo(ds))
{
  Console.WriteLine($"Plate {info.PlateID} ({info.PlateType}, {info.PlateDate:yyyy-MM-dd}) {info.PlateGuid} from {info.FileName}, Roboocyte2 {info.R2Version}");
}
Console.WriteLine("Database version: " + manager.GetLatestDBVersionString());
manager.InitDatabase(file); // reloads every table
foreach (DataTable table in ds.Tables)
{
  // Names are left-aligned in 17 characters and counts right-aligned in 4; the longest name,
  // AppliedCompounds, has 16, so at least one space separates them.
  Console.WriteLine($"{table.TableName,-17}{table.Rows.Count,4} rows");
}
return 0;
