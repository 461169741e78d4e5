/*
 * Plain data holders for database version details and plate metadata.
 */
using System;



namespace Robo2DB
{
    /// <summary>
    /// Pairs a database version number with its date, a description and two program version
    /// strings; the constructor only copies its arguments into the public fields.
    /// </summary>
    public class DBVersionInfo
    {
        public int DatabaseVersion;
        public DateTime VersionDate;
        public string VersionInfo;
        public string ProgramVersionRoboInject;
        public string ProgramVersionRoboocyte2;

        public DBVersionInfo(
            int dbVersion,
            DateTime versionDate,
            string versionInfo,
            string versionRoboInject,
            string versionRoboocyte2
        )
        {
            DatabaseVersion = dbVersion;
            VersionDate = versionDate;
            VersionInfo = versionInfo;
            ProgramVersionRoboInject = versionRoboInject;
            ProgramVersionRoboocyte2 = versionRoboocyte2;
        }


    }



    /// <summary>
    /// Plate metadata with settable properties; nothing here checks or fills any value.
    /// </summary>
    public class DBPlateInfo
    {
        public string PlateID { get; set; }
        public string PlateType { get; set; }
        public DateTime PlateDate { get; set; }
        public string FileName { get; set; }
        public string Comment { get; set; }
        public string R2Version { get; set; }
        public string PlateGuid { get; set; }
    }


}
