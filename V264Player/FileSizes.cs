/*
 * Holds running totals for a set of files: summed size, average size and file count.
 */
namespace V264Player {
	public class FileSizes {
		public FileSizes() {
			TotalFileSizes = 0;
			AverageSize = 1;
			NumberOfFiles = 0;
		}
		public long TotalFileSizes { get; set; }
		public int AverageSize { get; set; }
		public int NumberOfFiles { get; set; }
	}
}
