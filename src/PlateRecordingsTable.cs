/*
 * Collects everything about one recording into a flat record for the PlateRecordings table.
 * CreatePlateRecordingsData draws on three sources: the recording info gives identity, timing,
 * type, leak-subtraction and IV-curve details; the amplifier gives the channel sample rates; the
 * plate settings give the plate identity and the well's grid position.
 * AddPlateRecordingsInfoToDatabase passes the finished fields to the table adapter. WellInfoTable
 * is a separate key/value record for one well, which AddWellInfoToDatabase inserts.
 */
using System;


using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using System.Diagnostics;

namespace Robo2DB
{
    /// <summary>
    /// One row per recording, holding plate, well position, type, sample rates, leak subtraction
    /// and IV curve data.
    /// Field bag for one PlateRecordings row. The insert takes these values in the table's column
    /// order, which differs from the order declared here.
    /// </summary>
    public class PlateRecordingsTable
    {
        public int RecordingID;

        public string PlateGuid;
        public string PlateID;
        public int WellRecordingID;

        public DateTime TimestampStart;
        public DateTime TimestampStop;

        public int WellID;
        /// <summary>
        /// CreatePlateRecordingsData does not set this field, and the insert does not pass it, so
        /// it stays null unless a caller assigns it.
        /// </summary>
        public string WellName;
        public int Row;
        public int Column;
        public int Series;
        public int Group;

        public int RecordingType;
        public string RecordingTypeString;

        public int RecordingTag;
        public string RecordingTagString;

        public int RecordingMode;
        public string RecordingModeString;

        public string ScriptFileName;

        public int SampleRateUV;
        public int SampleRateUS;
        public int SampleRateUC;
        public int SampleRateIC;

        public bool LeakSubtractionEnabled;
        /// <summary>
        /// Holds -1 when the recording carries no leak subtraction info.
        /// </summary>
        public int FirstLeakRecordingID;
        public int LeakHoldingVoltage;

        public int LeakSweeps;
        public int LeakType;
        /// <summary>
        /// Computed from LeakType on every read. A value with no matching enLeakType member gives
        /// null, and the insert receives that null.
        /// </summary>
        public string LeakTypeString
        {
            get
            {
                return Enum.GetName(typeof(enLeakType), LeakType);
            }
        }
        /// <summary>
        /// The factory sets this false in both branches, even when leak subtraction is enabled.
        /// </summary>
        public bool LeakSubtractionOn;

        public int RelevantVoltage;
        
        public bool IsIVCurve;
        public int IVCurveID;
        public int IVRecordingIndex;
        public string IVProtocolName;

        public bool Enabled;
        public bool Canceled;

        public int DCOffset_UC;
        public int DCOffset_UV;

        /// <summary>
        /// Copies the fields one by one. The recording type, tag and mode are each stored twice,
        /// once as an integer code and once as the enum's ToString name.
        /// </summary>
        public static PlateRecordingsTable CreatePlateRecordingsData(
            PropRecordingInfo pRecInfo,
            PropAmplifier pAmplifier,
            PlateSettings plateSettings
        )
        {
            PlateRecordingsTable record = new PlateRecordingsTable();

            record.RecordingID = pRecInfo.RecordingID;

            record.PlateGuid = plateSettings.PlateInfo.guid.ToString();
            record.PlateID = plateSettings.PlateInfo.PlateID;
            record.WellRecordingID = pRecInfo.WellRecordingID;

            record.TimestampStart = pRecInfo.TimestampStart;
            record.TimestampStop = pRecInfo.TimestampStop;

            record.WellID = pRecInfo.WellID;
            // Row and column come from the plate configuration's layout for this well ID, not from
            // the recording info.
            record.Row = plateSettings.Config.GetWellRow(pRecInfo.WellID);
            record.Column = plateSettings.Config.GetWellCol(pRecInfo.WellID);
            record.Series = pRecInfo.Series;
            record.Group = pRecInfo.Group;

            record.RecordingType = (int)pRecInfo.RecType;
            record.RecordingTypeString = pRecInfo.RecType.ToString();

            record.RecordingTag = (int)pRecInfo.RecTag;
            record.RecordingTagString = pRecInfo.RecTag.ToString();

            record.RecordingMode = (int)pRecInfo.RecMode;
            record.RecordingModeString = pRecInfo.RecMode.ToString();

            record.ScriptFileName = pRecInfo.ScriptFileName;

            // Each channel's sample rate is looked up in the amplifier's ChannelInfo by that
            // channel's ID constant.
            record.SampleRateUV = pAmplifier.ChannelInfo[PropAmplifier.CHID_UV].SampleRate;
            record.SampleRateUS = pAmplifier.ChannelInfo[PropAmplifier.CHID_US].SampleRate;
            record.SampleRateUC = pAmplifier.ChannelInfo[PropAmplifier.CHID_UC].SampleRate;
            record.SampleRateIC = pAmplifier.ChannelInfo[PropAmplifier.CHID_IC].SampleRate;

            record.DCOffset_UC = pRecInfo.DCOffset_UC;
            record.DCOffset_UV = pRecInfo.DCOffset_UV;

            // A null LeakSubtractionInfo means there is no leak data, so the leak fields get
            // neutral values and FirstLeakRecordingID gets -1. Otherwise the values are copied,
            // but LeakSubtractionOn still starts false.
            if( pRecInfo.LeakSubtractionInfo == null )
            {
                record.LeakSubtractionEnabled = false;
                record.FirstLeakRecordingID = -1;
                record.LeakHoldingVoltage = 0;

                record.LeakSweeps = 0;
                record.LeakType = 0;
                record.LeakSubtractionOn = false;
            }
            else
            {
                record.LeakSubtractionEnabled = pRecInfo.LeakSubtractionInfo.Enabled;
                record.FirstLeakRecordingID = pRecInfo.FirstLeakRecordingID;
                record.LeakHoldingVoltage = pRecInfo.LeakSubtractionInfo.HoldingVoltage;

                record.LeakSweeps = pRecInfo.LeakSubtractionInfo.LeakSweeps;
                record.LeakType = (int)pRecInfo.LeakSubtractionInfo.Type;
                record.LeakSubtractionOn = false;
            }

            record.RelevantVoltage = pRecInfo.RelevantVoltage;
            
            record.IsIVCurve = pRecInfo.IsIVCurve;
            record.IVCurveID = pRecInfo.IVCurveID;
            record.IVRecordingIndex = pRecInfo.IVRecordingIndex;
            record.IVProtocolName = pRecInfo.IVProtocolName;

            // Every new row starts enabled, and Canceled is taken from the recording.
            record.Enabled = true;
            record.Canceled = pRecInfo.Canceled;

            return record;
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method from builds without the DEBUG
        /// symbol. The body is empty in any case.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugDump()
        {
        }
    }

    /// <summary>
    /// A key/value entry for one well of a plate at a timestamp. AddWellInfoToDatabase stores it
    /// only when that well already exists in Wells.
    /// </summary>
    public class WellInfoTable
    {
        public string PlateGuid { get; set; }
        public string PlateID { get; set; }
        public int WellID { get; set; }
        public DateTime Timestamp { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
