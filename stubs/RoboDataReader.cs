// Stand-in for the instrument maker's library RoboDataReader: a RoboInject plate as the tables that
// Robo2DB imports, with the columns it reads, typed as it reads them.
using System;
using System.Data;

namespace RoboDataReader
{
  public class RoboInjectPlateData
  {
    public DataSet RoboInjectPlateDS { get; } = new DataSet("RoboInjectPlateDS");

    public RoboInjectPlateData()
    {
      AddTable("PlateInfo", ("PlateType", typeof(string)), ("Rows", typeof(int)), ("Columns", typeof(int)),
               ("PlateDate", typeof(DateTime)), ("Comment", typeof(string)), ("RoboInjectVersion", typeof(string)),
               ("RoboInjectManual", typeof(int)), ("CultureName", typeof(string)));
      AddTable("Samples", ("SampleID", typeof(int)), ("UserID", typeof(string)), ("SampleName", typeof(string)),
               ("SampleType", typeof(string)), ("Concentration", typeof(string)));
      AddTable("Wells", ("WellID", typeof(int)), ("WellName", typeof(string)), ("Recorded", typeof(bool)),
               ("IsVoid", typeof(bool)));
      AddTable("WellSampleInfos", ("WellID", typeof(int)), ("SampleID", typeof(int)), ("Injected", typeof(bool)),
               ("InjectionDate", typeof(DateTime)), ("MountImpalementPos", typeof(int)),
               ("MountImpalementVelocity", typeof(int)), ("WaitAfterImpalement", typeof(int)),
               ("MountInjectionPos", typeof(int)), ("MountInjectionVelocity", typeof(int)),
               ("InjectVolume", typeof(double)), ("InjectVelocity", typeof(int)), ("InjectPrePause", typeof(int)),
               ("InjectPostPause", typeof(int)), ("InjectionType", typeof(int)), ("InjectionTypeString", typeof(string)));
    }

    private void AddTable(string name, params (string Name, Type Type)[] columns)
    {
      DataTable table = RoboInjectPlateDS.Tables.Add(name);
      foreach ((string Name, Type Type) column in columns)
      {
        table.Columns.Add(column.Name, column.Type);
      }
    }
  }
}
