namespace Robo2DB
{
  /// <summary>
  /// Compound data for one recording. The GilsonNumber fields are not written by any insert here.
  /// </summary>
  public class AppliedCompoundsTable
  {
    public int RecordingID;
    public int WellID;
    public int WellRecordingID;
    public string PlateGuid;
    public string PlateID;

    public int Valve;
    public System.DateTime ValveTimestamp;
    public int GilsonSlot;
    public string GilsonRackName;
    public int GilsonTube;
    public string LiquidConfiguration;
    public string BufferName;
    public System.DateTime GilsonTimestamp;

    public int GilsonNumber1;
    public string CompoundName1;
    public decimal Conc1;
    public string ConcUnit1;

    public int GilsonNumber2;
    public string CompoundName2;
    public decimal Conc2;
    public string ConcUnit2;

    public int GilsonNumber3;
    public string CompoundName3;
    public decimal Conc3;
    public string ConcUnit3;

    public int GilsonNumber4;
    public string CompoundName4;
    public decimal Conc4;
    public string ConcUnit4;

    public int GilsonNumber5;
    public string CompoundName5;
    public decimal Conc5;
    public string ConcUnit5;
  }
}
