/*
 * Builds one AnalysisROIs row from a recording's applied-compound row and one ROI result. Identity
 * and liquid-source fields come from the compound row, and cursors and statistics come from the
 * ROI result. AddAnalysisROIsInfoToDatabase then inserts the row.
 */
using PropRobo2Analyzer;

namespace Robo2DB
{
  public partial class AnalysisROIsTable
  {
    public static AnalysisROIsTable CreateAnalysisROIData(AppliedCompoundsTable compTable, ROIresult roiResult, int roiIndex)
    {
      return new AnalysisROIsTable
               {
                 RecordingID = compTable.RecordingID,
                 PlateGuid = compTable.PlateGuid,
                 PlateID = compTable.PlateID,
                 WellID = compTable.WellID,
                 WellRecordingID = compTable.WellRecordingID,

                 RoiIndex = roiIndex,
                 AnalysisCursorLeft = (int)roiResult.X1,
                 AnalysisCursorRight = (int)roiResult.X2,
                 Area = roiResult.Area,
                 Minimum = roiResult.Minimum,
                 PosMinimum = roiResult.PosMinimum,
                 Maximum = roiResult.Maximum,
                 PosMaximum = roiResult.PosMaximum,
                 Average = roiResult.Average,

                 Valve = compTable.Valve,
                 GilsonSlot = compTable.GilsonSlot,
                 GilsonTube = compTable.GilsonTube,

                 ClampCurrent = (int) (compTable.Conc1 * 1000.0M),
                 ClampVoltage = 0,

                 Enabled = true,
               };
    }
  }
}
