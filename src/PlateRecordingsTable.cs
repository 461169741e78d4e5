namespace Robo2DB
{
  /// <summary>
  /// Field bag for one PlateRecordings row. The insert takes these values in the table's column
  /// order, which differs from the order declared here.
  /// </summary>
  public class PlateRecordingsTable
  {
    public int RecordingID;
    public string PlateGuid;
    public string PlateID;
    public int WellID;
    public int WellRecordingID;
    public System.DateTime TimestampStart;
    public System.DateTime TimestampStop;
    public int Row;
    public int Column;
    public int Group;
    public int Series;

    public int RecordingType;
    public string RecordingTypeString;
    public int RecordingTag;
    public string RecordingTagString;
    public int RecordingMode;
    public string RecordingModeString;

    public string ScriptFileName;
    public int SampleRateUC;
    public int SampleRateUS;
    public int SampleRateUV;
    public int SampleRateIC;
    /// <summary>
    /// These columns exist only from schema version 2 on.
    /// </summary>
    public int DCOffset_UC;
    public int DCOffset_UV;

    public bool LeakSubtractionEnabled;
    public int FirstLeakRecordingID;
    public int LeakHoldingVoltage;
    public int LeakSweeps;
    public int LeakType; 
    public string LeakTypeString;
    public bool LeakSubtractionOn;

    public bool Enabled;
    public bool Canceled;

    public int RelevantVoltage;
    public bool IsIVCurve;
    public int IVCurveID;
    public int IVRecordingIndex;
    public string IVProtocolName;
  }
}
