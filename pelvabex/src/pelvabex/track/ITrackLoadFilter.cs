/*
 * Filter for track loading with begin and end hooks and a per-point decision on whether to use
 * that point.
 */
using pelvabex.track;


namespace pelvabex.track {

	public interface ITrackLoadFilter {


		void beginTrackLoadFilter();

		void endTrackLoadFilter();

		bool useTrackPoint(TrackPoint tp);
	}

}
