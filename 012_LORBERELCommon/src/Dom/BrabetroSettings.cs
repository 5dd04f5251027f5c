/*
 * Plain container of timeline settings covering compression, task splitting, clustering,
 * diagnostics and the smart timeline fit switch. The parameterless constructor supplies the
 * defaults: compression off at 50 percent, threshold 30, width 1, clustering off with 2 points and
 * epsilon 5.
 */
using System;

namespace LORBEREL.Common.Dom
{
  [Serializable]
  public class BrabetroSettings
  {
    public ImpaOptions ImpaOptions { get; set; }
    public bool UseCompression { get; set; }
    public double CompresionPercentage { get; set; }   
    public double InactiveIntervalWidthThreshold { get; set; }    
    public double InactiveIntervalWidth { get; set; }   
    public bool SplitTasks { get; set; }

    //Cluster options
    public bool UseCluster { get; set; }
    public double Epsilon { get; set; }   //in pixels   
    public int MinPointsToFormACluster { get; set; }    //ie: 2, 3, 5 etc. 

    //Diagnostic options
    public bool GenerateInvisibleShapes { get; set; }

    //Smart Timeline Options
    public bool SmartTimelineTaskPercentageFit { get; set; }
    public BrabetroSettings()
    {
      UseCompression = false;
      InactiveIntervalWidthThreshold = 30;
      InactiveIntervalWidth = 1;
      CompresionPercentage = 50;
      SplitTasks = false;

      //Cluster options
      UseCluster = false;
      MinPointsToFormACluster = 2;
      Epsilon = 5;      
    }

    /// <summary>
    /// Sets only the six given values. InactiveIntervalWidthThreshold and InactiveIntervalWidth
    /// stay 0, and the remaining flags stay false, unlike with the parameterless constructor. The
    /// int epsilon is widened to double.
    /// </summary>
    public BrabetroSettings(bool useCompression, double compresionPercentage, bool useCluster, int epsilon, int minPointsToFormACluster, bool splitTasks)
    {
      UseCompression = useCompression;
      CompresionPercentage = compresionPercentage;
      UseCluster = useCluster;
      Epsilon = epsilon;
      MinPointsToFormACluster = minPointsToFormACluster;
      SplitTasks = splitTasks;
    }   
  }
}
