using System.Collections.Generic;

namespace dradevex.CheckedTasks
{
	/// <summary>
	/// One file of a download task: FileName is fetched from the first base URL that has it and,
	/// when FileNameEntpackt is set, that entry is unpacked from the zip into DstFolder.
	/// </summary>
	public class DownloadFile
	{
		public string FileName { get; set; }
		public string FileNameEntpackt { get; set; }
		public List<string> BaseUrls { get; private set; }
		public string DstFolder { get; set; }

		public DownloadFile()
		{
			BaseUrls = new List<string>();
		}
	}
}
