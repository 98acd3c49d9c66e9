using System.Reflection;
using System.Windows.Forms;
using amgui.track.Gui;
using dradevex;
using NUnit.Framework;

namespace tests.tracks
{
	/// <summary>
	/// The table of a track's points: the X of a row deletes that one row; a click on the
	/// column's header deletes nothing.
	/// </summary>
	public class TrackPointViewTest
	{
		[Test]
		public void theDeleteCellRemovesOnlyItsRow()
		{
			Track track = new Track();
			for (int i = 0; i < 3; i++) track.addTrackPoint(new TrackPoint(47 + i, 11, 0));
			using (TrackPointView view = new TrackPointView(track))
			{
				DataGridView grid = (DataGridView)typeof(TrackPointView).GetField("dataGridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
				int delete = grid.Columns["Delete"].Index;
				int rows = grid.Rows.Count;
				MethodInfo click = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
				click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(delete, 0) });
				Assert.AreEqual(rows - 1, grid.Rows.Count);
				// (Mono's grid itself throws on a header click, so the handler is called directly.)
				typeof(TrackPointView).GetMethod("dataGridView1_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(delete, -1) });
				Assert.AreEqual(rows - 1, grid.Rows.Count);
			}
		}
	}
}
