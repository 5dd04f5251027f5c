/*
 * Holds the clustering settings: which algorithm is selected, plus one property set for each
 * algorithm. The constructor picks the density algorithm and fills both property sets with their
 * defaults.
 */
using System;

namespace LORBEREL.Common
{
	[Serializable()]
	public class ClusteringOptions
	{
		public ClusteringOptions()
		{
			SelectedAlgorithm = ClusteringAlgorithms.Density;
			DensityAlgorithmProperties = new DensityClusteringProperties();
			HierarchicalAlgorithmProperties = new HierarchicalClusteringProperties();
		}

		public ClusteringAlgorithms SelectedAlgorithm { get; set; }

		public DensityClusteringProperties DensityAlgorithmProperties { get; set; }

		public HierarchicalClusteringProperties HierarchicalAlgorithmProperties { get; set; }
	}

	public class DensityClusteringProperties
	{
		public DensityClusteringProperties()
		{
			MinPointsToFormACluster = 2;
			// int.MaxValue leaves the cluster size effectively uncapped; Epsilon starts at 5 here
			// and in the hierarchical set.
			MaxPointsToFormACluster = int.MaxValue;
			Epsilon = 5;
		}

		public int MinPointsToFormACluster { get; set; }

		public int MaxPointsToFormACluster { get; set; }

		public double Epsilon { get; set; }
	}

	public class HierarchicalClusteringProperties
	{
		public HierarchicalClusteringProperties()
		{
			MaxPointsToFormACluster = int.MaxValue;
			Epsilon = 5;
		}

		public int MaxPointsToFormACluster { get; set; }

		public double Epsilon { get; set; }
	}
}
