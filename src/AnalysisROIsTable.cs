/*
 * Builds one row object for a single region of interest of a recording. The row combines recording
 * and plate identity, the ROI's cursor positions in samples, its liquid-handling and clamp
 * settings, and the analyzer's statistics for that ROI. Index 0 selects the main analysis ROI and
 * any other index selects an additional ROI, and that same index is passed to the analyzer result.
 */
using RoboPropDll;
using RoboTools;

namespace Robo2DB
{
    public partial class AnalysisROIsTable
    {
        public int  RecordingID;
        public string PlateGuid;
        public string PlateID;
        public int WellID;
        public int WellRecordingID;
        public int RoiIndex;

        //analysis of the roi

        public int AnalysisCursorLeft;
        public int AnalysisCursorRight;
        public int Minimum;
        public int PosMinimum;
        public int Maximum;
        public int PosMaximum;
        public double Area;
        public int Average;

        // some more recording info

        public int Valve;
        public int GilsonSlot;
        public int GilsonTube;
        public int ClampCurrent;
        public int ClampVoltage;

        public bool Enabled;
   

        /// <summary>
        /// Returns a fully populated row from one call; recInfo, result, plateSettings and the
        /// nested objects read here must be non-null, and roiID must be an index that both
        /// recInfo.ROIs and result accept.
        /// </summary>
        public static AnalysisROIsTable CreateAnalysisROIData(
                                                        PropRecordingInfo recInfo,   
                                                        PropRobo2Analyzer.AnalyzerResult result, 
                                                        PlateSettings plateSettings, int roiID)
        {
            AnalysisROIsTable roi = new AnalysisROIsTable();

            roi.RecordingID = recInfo.RecordingID;
            roi.PlateGuid = plateSettings.PlateInfo.guid.ToString();
            roi.PlateID = plateSettings.PlateInfo.PlateID;
            roi.WellID = recInfo.WellID;
            roi.WellRecordingID = recInfo.WellRecordingID;

            roi.RoiIndex = roiID;

            // Index 0 reads the main ROI and its recording info; every nonzero index, negative
            // ones included, goes to the additional-ROI accessors with roiID passed on unchanged.
            if (roiID == 0)
            {
                // Cursor bounds are read as times from the ROI and converted to sample positions
                // with the recording's SampleRateIC, so the stored cursors are sample indices
                // rather than times.
                roi.AnalysisCursorLeft = Conv.TimeToSamples(recInfo.ROIs.GetAnalysisROI().Left, recInfo.SampleRateIC);
                roi.AnalysisCursorRight = Conv.TimeToSamples(recInfo.ROIs.GetAnalysisROI().Right, recInfo.SampleRateIC);

                roi.ClampCurrent = recInfo.ROIs.GetROIRecordingInfo().ClampCurrent;
                roi.ClampVoltage = recInfo.ROIs.GetROIRecordingInfo().ClampVoltage;
                // The same VALVE_OFF_BY_ONE constant is added to valve, Gilson slot and Gilson
                // tube, so these stored values differ from the ROI recording info by that
                // constant, while clamp values are copied as they are.
                roi.Valve = recInfo.ROIs.GetROIRecordingInfo().Valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                roi.GilsonSlot = recInfo.ROIs.GetROIRecordingInfo().GilsonSlot + LiquidHandlingInfos.VALVE_OFF_BY_ONE; 
                roi.GilsonTube = recInfo.ROIs.GetROIRecordingInfo().GilsonTube + LiquidHandlingInfos.VALVE_OFF_BY_ONE; 

            }
            else
            {
                roi.AnalysisCursorLeft = Conv.TimeToSamples(recInfo.ROIs.GetAdditionalAnalysisROI(roiID).Left, recInfo.SampleRateIC);
                roi.AnalysisCursorRight = Conv.TimeToSamples(recInfo.ROIs.GetAdditionalAnalysisROI(roiID).Right, recInfo.SampleRateIC); 

                roi.ClampCurrent = recInfo.ROIs.GetAdditionalROIRecordingInfo(roiID).ClampCurrent;
                roi.ClampVoltage = recInfo.ROIs.GetAdditionalROIRecordingInfo(roiID).ClampVoltage;
                // The same offset is applied here as in the main-ROI branch, so both kinds of ROI
                // are stored on one scale.
                roi.Valve = recInfo.ROIs.GetAdditionalROIRecordingInfo(roiID).Valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                roi.GilsonSlot = recInfo.ROIs.GetAdditionalROIRecordingInfo(roiID).GilsonSlot + LiquidHandlingInfos.VALVE_OFF_BY_ONE; 
                roi.GilsonTube = recInfo.ROIs.GetAdditionalROIRecordingInfo(roiID).GilsonTube + LiquidHandlingInfos.VALVE_OFF_BY_ONE; 
            }
            // Analyzer statistics are looked up by the same roiID for both branches, so the result
            // must hold an entry for each ROI index being saved; Area is kept as double and the
            // other statistics as int.
            roi.Minimum = result.GetMinimum(roiID);
            roi.PosMinimum = result.GetPosMinimumIndex(roiID);
            roi.Maximum = result.GetMaximum(roiID);
            roi.PosMaximum = result.GetPosMaximumIndex(roiID);
            roi.Area = result.GetArea(roiID);
            roi.Average = result.GetAverage(roiID);

            // Every row made here starts enabled; Enabled is a plain public field, so callers can
            // clear it afterwards.
            roi.Enabled = true;

            return roi;
        }
    }
}
