/*
 * Adds five public integer Gilson number fields to the AppliedCompoundsTable row type.
 */
namespace Robo2DB
{
  public partial class AppliedCompoundsTable
  {
    public int GilsonNumber1;
    public int GilsonNumber2;
    public int GilsonNumber3;
    public int GilsonNumber4;
    public int GilsonNumber5;
  }
}
