// Stand-in for the instrument maker's library PropRobo2Analyzer: what an analysis found, as Robo2DB
// reads it.
using System.Collections.Generic;

namespace PropRobo2Analyzer
{
  /// <summary>
  /// What the analysis found in one ROI: its window X1 to X2 in samples and the trace's values there.
  /// </summary>
  public class ROIresult
  {
    public double X1;
    public double X2;
    public float Area;
    public int Minimum;
    public int PosMinimum;
    public int Maximum;
    public int PosMaximum;
    public int Average;
  }

  /// <summary>
  /// The corrections of a recording and its ROI results keyed by ROI index (0 is the main ROI).
  /// </summary>
  public class AnalyzerResult
  {
    public int BaselineAverage;
    public int DriftCorrectionAverageLeft;
    public int DriftCorrectionAverageRight;
    public double Drift;
    public int YOffset;
    public Dictionary<int, ROIresult> ROIResults = new Dictionary<int, ROIresult>();

    public int GetMinimum(int roiIndex) => ROIResults[roiIndex].Minimum;
    public int GetPosMinimumIndex(int roiIndex) => ROIResults[roiIndex].PosMinimum;
    public int GetMaximum(int roiIndex) => ROIResults[roiIndex].Maximum;
    public int GetPosMaximumIndex(int roiIndex) => ROIResults[roiIndex].PosMaximum;
    public double GetArea(int roiIndex) => ROIResults[roiIndex].Area;
    public int GetAverage(int roiIndex) => ROIResults[roiIndex].Average;
  }
}
