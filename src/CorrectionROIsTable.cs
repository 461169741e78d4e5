/*
 * Builds the baseline and drift-correction row for one recording. Cursor times from the
 * recording's ROIs are converted to sample indices at the recording's IC sample rate. Averages,
 * slope and Y offset are copied from the analyzer result. AddCorrectionROIsInfoToDatabase inserts
 * the finished row.
 */
using PropRobo2Analyzer;
using RoboPropDll;

namespace Robo2DB
{
  public class CorrectionROIsTable
  {
    public int RecordingID;
    public string PlateGuid;
    public string PlateID;
    public int WellID;
    public int WellRecordingID;

    public int BaselineCursorLeft;
    public int BaselineCursorRight;
    public int BaselineAverage;
    public bool BaselineCorrectionOn;

    public int DriftCorrectionCursorLeft;
    public int DriftCorrectionCursorRight;
    public int DriftCorrectionAverageLeft;
    public int DriftCorrectionAverageRight;
    public int DriftCorrectionSlope;
    public int DriftCorrectionYValue;
    public bool DriftCorrectionOn;
    
    public static CorrectionROIsTable CreateCorrectionROIsData(PropRecordingInfo recInfo, AnalyzerResult result, PlateSettings plateSettings)
    {
      return new CorrectionROIsTable
               {
                 RecordingID = recInfo.RecordingID,
                 PlateGuid = plateSettings.PlateInfo.guid.ToString(),
                 PlateID = plateSettings.PlateInfo.PlateID,
                 WellID = recInfo.WellID,
                 WellRecordingID = recInfo.WellRecordingID,
                 BaselineCursorLeft = RoboTools.Conv.TimeToSamples(recInfo.ROIs.BaselineROI.Left, recInfo.SampleRateIC),
                 BaselineCursorRight = RoboTools.Conv.TimeToSamples(recInfo.ROIs.BaselineROI.Right, recInfo.SampleRateIC),
                 
                 BaselineAverage = result.BaselineAverage,
                 BaselineCorrectionOn = false,

                 DriftCorrectionCursorLeft = RoboTools.Conv.TimeToSamples(recInfo.ROIs.DriftCursorLeft.Position, recInfo.SampleRateIC),
                 DriftCorrectionCursorRight = RoboTools.Conv.TimeToSamples(recInfo.ROIs.DriftCursorRight.Position, recInfo.SampleRateIC),
                 DriftCorrectionAverageLeft = result.DriftCorrectionAverageLeft,
                 DriftCorrectionAverageRight = result.DriftCorrectionAverageRight,
                 DriftCorrectionSlope = (int)result.Drift,
                 DriftCorrectionYValue = result.YOffset,
                 DriftCorrectionOn = false,
               };
    }
  }
}
