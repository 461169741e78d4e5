/*
 * Turns recording and liquid-handling data into flat row objects, and compares dotted four-part
 * program versions. AppliedCompoundsTable rows are built either one at a time by the constructor,
 * which takes compounds from a single valve or a single Gilson rack tube, or in bulk by
 * GetAppliedCompoundsEntries, which walks the applied-compound records of a recording and looks
 * each one up in the valve or Gilson configuration. Both paths copy the same recording, plate and
 * well identifiers into each row and store names, concentrations and unit names for the first
 * three compounds. ProductVersionHelper parses version strings into four integers and orders them
 * part by part.
 */
using System;
using System.Collections.Generic;

using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;

namespace Robo2DB
{
    /// <summary>
    /// compares program versions...
    /// </summary>
    public class ProductVersionHelper
    {
        /// <summary>
        /// Holds exactly four version parts, most significant first; only the constructor writes
        /// it.
        /// </summary>
        int[] productVersion;

        public ProductVersionHelper(string v)
        {
            productVersion = new int[4];
            string[] vstrings = v.Split(new char[] { '.' });
            for (int i = 0; i < 4; i++)
            {
                productVersion[i] = int.Parse(vstrings[i]);
            }
        }

        public int Compare(ProductVersionHelper other)
        {
            int k = 0;
            foreach (int i in this.productVersion)
            {
                if (i < other.productVersion[k])
                {
                    return -1;
                }
                if (i > other.productVersion[k])
                {
                    return 1;
                }
                k++;
            }
            return 0;
        }

        /// <summary>
        /// Same ordering as the overload above, after parsing the string with the constructor, so
        /// it has the same four-part requirement.
        /// </summary>
        public int Compare(string other)
        {
            ProductVersionHelper otherPV = new ProductVersionHelper(other);
            int k = 0;
            foreach (int i in this.productVersion)
            {
                if (i < otherPV.productVersion[k])
                {
                    return -1;
                }
                if (i > otherPV.productVersion[k])
                {
                    return 1;
                }
                k++;
            }
            return 0;
        }
    }


    public partial class AppliedCompoundsTable
    {
        public int RecordingID { get; private set; }

        public string PlateGuid { get; private set; }
        public string PlateID { get; private set; }
        public int WellID { get; private set; }
        public int WellRecordingID { get; private set; }
        
        public int Valve { get; private set; }
        public DateTime ValveTimestamp { get; private set; }
        
        public int GilsonSlot { get; private set; }
        public string GilsonRackName { get; private set; }
        public int GilsonTube { get; private set; }
        public DateTime GilsonTimestamp { get; private set; }
        
        public string LiquidConfiguration { get; private set; }

        public string BufferName { get; private set; }

        public string CompoundName1 { get; private set; }
        public decimal Conc1 { get; private set; }
        public string ConcUnit1 { get; private set; }

        public string CompoundName2 { get; private set; }
        public decimal Conc2 { get; private set; }
        public string ConcUnit2 { get; private set; }

        public string CompoundName3 { get; private set; }
        public decimal Conc3 { get; private set; }
        public string ConcUnit3 { get; private set; }

        public string CompoundName4 { get; private set; }
        public decimal Conc4 { get; private set; }
        public string ConcUnit4 { get; private set; }

        public string CompoundName5 { get; private set; }
        public decimal Conc5 { get; private set; }
        public string ConcUnit5 { get; private set; }

        /// <summary>
        /// Starts with valve, slot and tube set to the invalid markers, so a row filled in field by
        /// field has no liquid source until one is assigned.
        /// </summary>
        public AppliedCompoundsTable()
        {
            Valve = LiquidHandlingInfos.INVALID_VALVE_ID;
            GilsonSlot = LiquidHandlingInfos.INVALID_SLOT_ID;
            GilsonTube = LiquidHandlingInfos.INVALID_TUBE_ID;
        }

        /// <summary>
        /// A non-null compoundInfo makes this a valve row; otherwise a non-null rackCompoundInfo
        /// makes it a Gilson row. If both are null, only the recording, plate, well and
        /// configuration fields are set, and Valve, GilsonSlot and GilsonTube keep the int default
        /// 0, because this constructor does not run the parameterless one.
        /// </summary>
        public AppliedCompoundsTable(
            PropRecordingInfo recordingInfo,
            ValveCompoundInfo compoundInfo,
            int gilsonSlot,
            int gilsonTube,
            RackCompoundInfo rackCompoundInfo,
            string plateGUID,
            string plateID,
            string configName
        )
        {
            // many data fields are common, so we fill them all in first...
            RecordingID = recordingInfo.RecordingID;

            PlateGuid = plateGUID;
            PlateID = plateID;
            WellID = recordingInfo.WellID;
            WellRecordingID = recordingInfo.WellRecordingID;

            LiquidConfiguration = configName;

            if (compoundInfo != null)
            {
                // recordingInfo and valveConfiguration
                Valve = compoundInfo.Valve;
                // The valve timestamp comes from the recording's liquid-handling history, not from
                // the valve configuration.
                ValveTimestamp = recordingInfo.LiquidHandlingInfos.GetValveTimeStamp(compoundInfo.Valve);

                // A valve row has no Gilson source, so slot and tube get the invalid markers and
                // GilsonRackName and GilsonTimestamp stay unset.
                GilsonSlot = LiquidHandlingInfos.INVALID_SLOT_ID;
                GilsonTube = LiquidHandlingInfos.INVALID_TUBE_ID;

                BufferName = compoundInfo.BufferName;

                CompoundName1 = compoundInfo[0].CompoundName;
                Conc1 = compoundInfo[0].Concentration;
                ConcUnit1 = ConcentrationUnitUtilities.GetUnitName(compoundInfo[0].UnitOfConcentration);

                CompoundName2 = compoundInfo[1].CompoundName;
                Conc2 = compoundInfo[1].Concentration;
                ConcUnit2 = ConcentrationUnitUtilities.GetUnitName(compoundInfo[1].UnitOfConcentration);

                CompoundName3 = compoundInfo[2].CompoundName;
                Conc3 = compoundInfo[2].Concentration;
                ConcUnit3 = ConcentrationUnitUtilities.GetUnitName(compoundInfo[2].UnitOfConcentration);
            }
            else if (rackCompoundInfo != null)
            {
                // The well entry for gilsonTube is read below without a null check, so the rack
                // must have an entry for that tube.
                Valve = LiquidHandlingInfos.INVALID_VALVE_ID;

                // recordingInfo and gilsonConfiguration
                WellCompoundInfo wellCompoundInfo = rackCompoundInfo.GetConfigurationForWellNumber( gilsonTube );
                GilsonRackName = rackCompoundInfo.RackName;
                GilsonSlot = gilsonSlot;
                GilsonTube = gilsonTube;
                GilsonTimestamp = recordingInfo.LiquidHandlingInfos.GetGilsonTimeStamp(GilsonSlot, GilsonTube);


                BufferName = wellCompoundInfo.BufferName; // buffername is stored on Gilson rack...

                CompoundName1 = wellCompoundInfo[0].CompoundName;
                Conc1 = wellCompoundInfo[0].Concentration;
                ConcUnit1 = ConcentrationUnitUtilities.GetUnitName(wellCompoundInfo[0].UnitOfConcentration);

                CompoundName2 = wellCompoundInfo[1].CompoundName;
                Conc2 = wellCompoundInfo[1].Concentration;
                ConcUnit2 = ConcentrationUnitUtilities.GetUnitName(wellCompoundInfo[1].UnitOfConcentration);

                CompoundName3 = wellCompoundInfo[2].CompoundName;
                Conc3 = wellCompoundInfo[2].Concentration;
                ConcUnit3 = ConcentrationUnitUtilities.GetUnitName(wellCompoundInfo[2].UnitOfConcentration);
            }
        }

        /// <summary>
        /// Returns one row per applied-compound record, in that order. valveConfiguration is used
        /// when given, otherwise gilsonConfiguration. The method returns null instead of a list
        /// when neither is given, when a Gilson record has the invalid slot, or when its slot has
        /// no rack, and rows built so far are dropped. A valve with no configuration entry still
        /// yields a row with an empty buffer and no compounds.
        /// </summary>
        public static List<AppliedCompoundsTable> GetAppliedCompoundsEntries(
            PropRecordingInfo recordingInfo,
            ValveCompoundConfiguration valveConfiguration,
            GilsonCompoundConfiguration gilsonConfiguration,

            string plateGUID,
            string plateID
        )
        {
            // get the info for all active recording applied compounds...
            List<LiquidHandlingInfo> infoList = recordingInfo.LiquidHandlingInfos.GetInfoForAppliedCompounds();
            List<AppliedCompoundsTable> entryList = new List<AppliedCompoundsTable>();

            AppliedCompoundsTable entry;

            foreach (LiquidHandlingInfo li in infoList)
            {
                // generic stuff...
                entry = new AppliedCompoundsTable();
                entry.RecordingID = recordingInfo.RecordingID;

                entry.PlateGuid = plateGUID;
                entry.PlateID = plateID;
                entry.WellID = recordingInfo.WellID;
                entry.WellRecordingID = recordingInfo.WellRecordingID;

                // get the liquid configuration...
                entry.Valve = li.ValveID;
                entry.ValveTimestamp = li.Timestamp;
                entry.GilsonRackName = string.Empty;
                // Slot and tube are stored with VALVE_OFF_BY_ONE added, and these shifted numbers
                // are the ones used for the rack and well lookups below; the valve ID is stored as
                // recorded and shifted only for its lookup.
                entry.GilsonSlot = li.GilsonSlot + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                entry.GilsonTube = li.GilsonTube + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                // Each record has one timestamp, which is copied to both the valve and the Gilson
                // timestamp.
                entry.GilsonTimestamp = li.Timestamp;

                // if we have a valve configuration, get the info for the wells first...
                List<CompoundInfo> compounds = null;

                string buffer = string.Empty;

                // get the liquid configuration...
                if (valveConfiguration != null)
                {
                    // A missing valve entry leaves compounds null and buffer empty, but the
                    // configuration name is still recorded.
                    ValveCompoundInfo valveInfo = valveConfiguration.GetConfigurationForValveNumber(li.ValveID + LiquidHandlingInfos.VALVE_OFF_BY_ONE);
                    if (valveInfo != null)
                    {
                        compounds = valveInfo.Compounds;
                        buffer = valveInfo.BufferName;
                    }
                    entry.LiquidConfiguration = valveConfiguration.Name;
                }
                else if (gilsonConfiguration != null)
                {
                    // The check uses the recorded slot before the shift, the form in which
                    // INVALID_SLOT_ID appears in the liquid-handling info.
                    if (li.GilsonSlot == RoboPropDll.LiquidHandlingInfos.INVALID_SLOT_ID)
                    {
                        return null;
                    }
                    // Indexed with the shifted slot.
                    RackCompoundInfo rackInfo = gilsonConfiguration[entry.GilsonSlot];
                    if (rackInfo != null)
                    {
                        // wellInfo is used without a null check, so each tube reached here needs a
                        // well entry in the rack.
                        WellCompoundInfo wellInfo = rackInfo.GetConfigurationForWellNumber(entry.GilsonTube);

                        compounds = wellInfo.Compounds;
                        buffer = wellInfo.BufferName;

                        entry.GilsonRackName = rackInfo.RackName;
                        entry.LiquidConfiguration = gilsonConfiguration.Name;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

                entry.BufferName = buffer;

                // fetch the configuration...
                if (compounds != null)
                {
                    // The compound list needs at least three items, or the List indexer throws
                    // ArgumentOutOfRangeException.
                    entry.CompoundName1 = compounds[0].CompoundName;
                    entry.Conc1 = compounds[0].Concentration;
                    entry.ConcUnit1 = ConcentrationUnitUtilities.GetUnitName(compounds[0].UnitOfConcentration);

                    entry.CompoundName2 = compounds[1].CompoundName;
                    entry.Conc2 = compounds[1].Concentration;
                    entry.ConcUnit2 = ConcentrationUnitUtilities.GetUnitName(compounds[1].UnitOfConcentration);

                    entry.CompoundName3 = compounds[2].CompoundName;
                    entry.Conc3 = compounds[2].Concentration;
                    entry.ConcUnit3 = ConcentrationUnitUtilities.GetUnitName(compounds[2].UnitOfConcentration);
                }
                
                entryList.Add(entry);
            }

            return entryList;
        }

        /// <summary>
        /// The compiler drops calls to this method unless DEBUG is defined for the calling code.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugDump()
        {
        }
    }

}
