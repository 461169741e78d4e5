// Stand-in for the instrument maker's library RoboPropDll: only the types and members that Robo2DB
// calls, plus what a caller needs to fill them. Enum member names are the stand-in's own.
using System;
using System.Collections.Generic;

namespace RoboPropDll
{
  public enum enRecordingType { Standard, LeakRecording, IVCurve }

  public enum enRecordingTag { None, Control, Compound, Washout }

  public enum enRecordingMode { VoltageClamp, CurrentClamp }

  public enum enLeakType { None, PN, PPlusN }

  public enum enSampleType { Undefined, RNA, DNA, Water }

  public class LeakSubtractionInfo
  {
    public bool Enabled;
    public int HoldingVoltage;
    public int LeakSweeps;
    public enLeakType Type;
  }

  /// <summary>
  /// A time window of a recording, Left and Right in seconds.
  /// </summary>
  public class PropROI
  {
    public double Left;
    public double Right;
  }

  /// <summary>
  /// A cursor on a recording, Position in seconds.
  /// </summary>
  public class PropCursor
  {
    public double Position;
  }

  /// <summary>
  /// What the instrument applied while a ROI was recorded.
  /// </summary>
  public class ROIRecordingInfo
  {
    public int ClampCurrent;
    public int ClampVoltage;
    public int Valve;
    public int GilsonSlot;
    public int GilsonTube;
  }

  /// <summary>
  /// The ROIs of a recording: the main analysis ROI (index 0) and additional ROIs keyed by their index.
  /// </summary>
  public class PropROIs
  {
    public PropROI BaselineROI = new PropROI();
    public PropCursor DriftCursorLeft = new PropCursor();
    public PropCursor DriftCursorRight = new PropCursor();
    public PropROI AnalysisROI = new PropROI();
    public ROIRecordingInfo RecordingInfo = new ROIRecordingInfo();
    public Dictionary<int, PropROI> AdditionalAnalysisROIs = new Dictionary<int, PropROI>();
    public Dictionary<int, ROIRecordingInfo> AdditionalROIRecordingInfos = new Dictionary<int, ROIRecordingInfo>();

    public PropROI GetAnalysisROI() => AnalysisROI;
    public ROIRecordingInfo GetROIRecordingInfo() => RecordingInfo;
    public PropROI GetAdditionalAnalysisROI(int index) => AdditionalAnalysisROIs[index];
    public ROIRecordingInfo GetAdditionalROIRecordingInfo(int index) => AdditionalROIRecordingInfos[index];
  }

  /// <summary>
  /// One liquid application during a recording. Valve, slot and tube count from 0 here; the liquid
  /// configurations number them from VALVE_OFF_BY_ONE.
  /// </summary>
  public class LiquidHandlingInfo
  {
    public int ValveID = LiquidHandlingInfos.INVALID_VALVE_ID;
    public int GilsonSlot = LiquidHandlingInfos.INVALID_SLOT_ID;
    public int GilsonTube = LiquidHandlingInfos.INVALID_TUBE_ID;
    public DateTime Timestamp;
  }

  public class LiquidHandlingInfos
  {
    public const int VALVE_OFF_BY_ONE = 1;
    public const int INVALID_VALVE_ID = -1;
    public const int INVALID_SLOT_ID = -1;
    public const int INVALID_TUBE_ID = -1;

    public List<LiquidHandlingInfo> Entries = new List<LiquidHandlingInfo>();

    /// <summary>
    /// The time the valve with this configuration number was applied; DateTime.MinValue if never.
    /// </summary>
    public DateTime GetValveTimeStamp(int valve)
    {
      LiquidHandlingInfo info = Entries.Find(e => e.ValveID + VALVE_OFF_BY_ONE == valve);
      return info == null ? DateTime.MinValue : info.Timestamp;
    }

    /// <summary>
    /// The time the tube at this configuration slot and tube number was applied; DateTime.MinValue if never.
    /// </summary>
    public DateTime GetGilsonTimeStamp(int slot, int tube)
    {
      LiquidHandlingInfo info = Entries.Find(e => e.GilsonSlot + VALVE_OFF_BY_ONE == slot
                                                  && e.GilsonTube + VALVE_OFF_BY_ONE == tube);
      return info == null ? DateTime.MinValue : info.Timestamp;
    }

    public List<LiquidHandlingInfo> GetInfoForAppliedCompounds() => new List<LiquidHandlingInfo>(Entries);
  }

  public class PropRecordingInfo
  {
    public int RecordingID;
    public int WellID;
    public int WellRecordingID;
    public int SampleRateIC;
    public DateTime TimestampStart;
    public DateTime TimestampStop;
    public int Series;
    public int Group;
    public enRecordingType RecType;
    public enRecordingTag RecTag;
    public enRecordingMode RecMode;
    public string ScriptFileName;
    public int DCOffset_UC;
    public int DCOffset_UV;
    public LeakSubtractionInfo LeakSubtractionInfo;
    public int FirstLeakRecordingID;
    public int RelevantVoltage;
    public bool IsIVCurve;
    public int IVCurveID;
    public int IVRecordingIndex;
    public string IVProtocolName;
    public bool Canceled;
    public PropROIs ROIs = new PropROIs();
    public LiquidHandlingInfos LiquidHandlingInfos = new LiquidHandlingInfos();
  }

  public class PlateInfo
  {
    public Guid guid;
    public string PlateID;
  }

  /// <summary>
  /// A plate's layout: wells are numbered from 1, row by row, and rows and columns count from 1.
  /// </summary>
  public class PlateConfig
  {
    public int Rows;
    public int Columns;

    public int GetWellRow(int wellID) => (wellID - 1) / Columns + 1;
    public int GetWellCol(int wellID) => (wellID - 1) % Columns + 1;
  }

  public class PlateSettings
  {
    public PlateInfo PlateInfo = new PlateInfo();
    public PlateConfig Config = new PlateConfig();
  }

  public class ChannelInfo
  {
    public int SampleRate;
  }

  public class PropAmplifier
  {
    public const int CHID_UV = 0;
    public const int CHID_US = 1;
    public const int CHID_UC = 2;
    public const int CHID_IC = 3;

    public ChannelInfo[] ChannelInfo = { new ChannelInfo(), new ChannelInfo(), new ChannelInfo(), new ChannelInfo() };
  }
}
