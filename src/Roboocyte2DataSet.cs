/*
 * Builds the thirteen in-memory tables of the plate database from compact column lists, one string
 * per table, in which a name is text unless a suffix gives another type. Every table gets an
 * auto-numbered integer ID as its first column and primary key, followed by the listed columns in
 * the order written. The table adapters read that order to write their SQL, so changing a list
 * changes which columns they insert and update.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Robo2DB
{
  /// <summary>
  /// The plate database's tables as schema version 2 has them (Roboocyte2DB.sql is version 1). Each
  /// table starts with ID, its primary key; rows added here take negative IDs until they are saved.
  /// </summary>
  public class Roboocyte2DataSet : DataSet
  {
    /// <summary>
    /// Three text and three integer columns, appended to Plates, WellInfos, VersionHistory,
    /// PlateRecordings, CorrectionROIs, AnalysisROIs and, through Compounds, to both compound
    /// tables.
    /// </summary>
    private const string Spare = " SpareText1 SpareNumber1:Int SpareText2 SpareNumber2:Int SpareText3 SpareNumber3:Int";
    /// <summary>
    /// Columns shared by AppliedCompounds and ROICompounds: the valve and rack source, the buffer
    /// and five compound slots, each with a name, a decimal concentration and a unit as text.
    /// </summary>
    private const string Compounds = " Valve:Int ValveTimestamp:DateTime GilsonSlot:Int GilsonRackName GilsonTube:Int" +
      " GilsonTimestamp:DateTime LiquidConfiguration BufferName CompoundName1 Conc1:Decimal ConcUnit1" +
      " CompoundName2 Conc2:Decimal ConcUnit2 CompoundName3 Conc3:Decimal ConcUnit3 CompoundName4 Conc4:Decimal ConcUnit4" +
      " CompoundName5 Conc5:Decimal ConcUnit5" + Spare;

    /// <summary>
    /// An unknown suffix, such as a misspelt type, makes the lookup in AddTable throw
    /// KeyNotFoundException; the keys are matched case-sensitively.
    /// </summary>
    private static readonly Dictionary<string, Type> ColumnTypes = new Dictionary<string, Type>
    {
      { "Text", typeof(string) }, { "Int", typeof(int) }, { "DateTime", typeof(DateTime) }, { "Bit", typeof(bool) },
      { "Double", typeof(double) }, { "Decimal", typeof(decimal) },
    };

    public DataTable Plates { get; }
    public DataTable Sample { get; }
    public DataTable Wells { get; }
    public DataTable SampleInfos { get; }
    public DataTable WellInfos { get; }
    public DataTable VersionHistory { get; }
    public DataTable ValveLog { get; }
    public DataTable Results { get; }
    public DataTable PlateRecordings { get; }
    public DataTable AppliedCompounds { get; }
    public DataTable ROICompounds { get; }
    public DataTable CorrectionROIs { get; }
    public DataTable AnalysisROIs { get; }

    public Roboocyte2DataSet() : base("Roboocyte2DataSet")
    {
      Plates = AddTable("Plates", "PlateID PlateType Rows:Int Columns:Int PlateDate:DateTime Comment PlateGUID FileName" +
        " ImportDate:DateTime RoboInjectVersion Roboocyte2Version RoboInjectManual:Int CultureName" + Spare);
      Sample = AddTable("Sample", "PlateGUID PlateID SampleID:Int UserID SampleName SampleType:Int SampleTypeString Concentration");
      Wells = AddTable("Wells", "PlateGUID PlateID WellID:Int WellName Recorded:Bit Analyzed:Bit IsVoid:Bit");
      SampleInfos = AddTable("SampleInfos", "PlateGUID PlateID WellID:Int SampleID:Int Injected:Bit InjectionDate:DateTime" +
        " MountImpalementPos:Int MountImpalementVelocity:Int WaitAfterImpalement:Int MountInjectionPos:Int" +
        " MountInjectionVelocity:Int InjectVolume:Double InjectVelocity:Int InjectPrePause:Int InjectPostPause:Int" +
        " InjectionType:Int InjectionTypeString");
      WellInfos = AddTable("WellInfos", "PlateGUID PlateID WellID:Int Timestamp:DateTime Key Value" + Spare);
      VersionHistory = AddTable("VersionHistory", "DatabaseVersion:Int VersionDate:DateTime VersionInfo" +
        " ProgramVersionRoboInject ProgramVersionRoboocyte2" + Spare);
      ValveLog = AddTable("ValveLog", "PlateGUID PlateID");
      Results = AddTable("Results", "PlateGUID PlateID");
      // Here Spare comes before the two DCOffset columns, so those are the last columns of
      // PlateRecordings and the last values an adapter's insert takes.
      PlateRecordings = AddTable("PlateRecordings", "RecordingID:Int PlateGUID PlateID WellRecordingID:Int" +
        " TimestampStart:DateTime TimestampStop:DateTime WellID:Int Row:Int Column:Int Series:Int Group:Int" +
        " RecordingType:Int RecordingTypeString RecordingTag:Int RecordingTagString RecordingMode:Int RecordingModeString" +
        " ScriptFileName SampleRateUV:Int SampleRateUS:Int SampleRateUC:Int SampleRateIC:Int LeakSubtractionEnabled:Bit" +
        " FirstLeakRecordingID:Int LeakHoldingVoltage:Int LeakSweeps:Int LeakType:Int LeakTypeString LeakSubtractionOn:Bit" +
        " RelevantVoltage:Int IsIVCurve:Bit IVCurveID:Int IVRecordingIndex:Int IVProtocolName Enabled:Bit Canceled:Bit" +
        Spare + " DCOffset_UC:Int DCOffset_UV:Int");
      AppliedCompounds = AddTable("AppliedCompounds", "RecordingID:Int PlateGUID PlateID WellID:Int WellRecordingID:Int" + Compounds);
      ROICompounds = AddTable("ROICompounds", "RecordingID:Int PlateGUID PlateID RoiIndex:Int WellID:Int WellRecordingID:Int" + Compounds);
      CorrectionROIs = AddTable("CorrectionROIs", "RecordingID:Int PlateGUID PlateID WellID:Int WellRecordingID:Int" +
        " BaselineCursorLeft:Int BaselineCursorRight:Int BaselineAverage:Int BaselineCorrectionOn:Bit" +
        " DriftCorrectionCursorLeft:Int DriftCorrectionCursorRight:Int DriftCorrectionAverageLeft:Int" +
        " DriftCorrectionAverageRight:Int DriftCorrectionSlope:Int DriftCorrectionYValue:Int DriftCorrectionOn:Bit" + Spare);
      AnalysisROIs = AddTable("AnalysisROIs", "RecordingID:Int PlateGUID PlateID WellID:Int WellRecordingID:Int RoiIndex:Int" +
        " AnalysisCursorLeft:Int AnalysisCursorRight:Int Minimum:Int PosMinimum:Int Maximum:Int PosMaximum:Int Area:Double" +
        " Average:Int Valve:Int GilsonSlot:Int GilsonTube:Int ClampCurrent:Int ClampVoltage:Int Enabled:Bit" + Spare);
    }

    /// <summary>
    /// Columns are "Name" for text or "Name:Type" with the type as the schema names it.
    /// </summary>
    private DataTable AddTable(string name, string columns)
    {
      DataTable table = Tables.Add(name);
      DataColumn id = table.Columns.Add("ID", typeof(int));
      // With seed and step of -1, the first added row gets -1, the next -2, and so on.
      id.AutoIncrement = true;
      id.AutoIncrementSeed = -1;
      id.AutoIncrementStep = -1;
      // With ID as primary key, DataAdapter.Fill refreshes a row whose ID is already present
      // instead of adding a second copy, and Rows.Find can look rows up by ID.
      table.PrimaryKey = new[] { id };
      // RemoveEmptyEntries drops the empty piece that the leading space of Spare and Compounds
      // would otherwise leave.
      foreach (string column in columns.Split(' ', StringSplitOptions.RemoveEmptyEntries))
      {
        // Appending a default type turns every entry into at least a pair: "PlateID" becomes
        // "PlateID:Text" and gives text, while "Rows:Int" becomes "Rows:Int:Text", whose second
        // part Int still wins.
        string[] nameAndType = (column + ":Text").Split(':');
        // A name listed twice makes Columns.Add throw DuplicateNameException.
        table.Columns.Add(nameAndType[0], ColumnTypes[nameAndType[1]]);
      }
      return table;
    }
  }
}
