/*
 * A plain data holder grouping file paths with a destination prefix and the HierarchyPreservation
 * and HierarchyRoot settings.
 */
using System.Collections.Generic;
using LorviRix.ConfigurationSection;
using LorviRix.Contract.Results;

namespace LorviRix.Interfaces
{
	public class DiagFiles
	{
		public IList<string> Files { get; set; }

		public string DestPrefix { get; set; }

		public HierarchyPreservation HierarchyPreservation { get; set; }

		public string HierarchyRoot { get; set; }
	}
}
