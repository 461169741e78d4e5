// Stand-in for the instrument maker's library RoboTools: only what Robo2DB calls.
using System;

namespace RoboTools
{
  public static class Conv
  {
    /// <summary>
    /// The index of the sample taken at this time, in seconds, at this sample rate, in Hz.
    /// </summary>
    public static int TimeToSamples(double time, int sampleRate)
    {
      return (int)Math.Round(time * sampleRate);
    }
  }
}
