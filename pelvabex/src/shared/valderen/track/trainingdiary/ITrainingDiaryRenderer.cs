/*
 * Callbacks for rendering a training diary: start and finish markers, top-level group headers,
 * aggregated track information for a group within a parent group, and per-track detail.
 */
using shared.valderen.group;
using TrackInformation = pelvabex.plugins.TrackStatistic.TrackInformation;

namespace shared.valderen.track.trainingdiary {
  public interface ITrainingDiaryRenderer {
    void renderStarted();
    void renderFinished();
    void renderGroup1(NamedGroupKey group);
    void renderContentAggregated(NamedGroupKey parengGroup,NamedGroupKey group,TrackInformation trackInformation);
    void renderContentDetail(TrackInformation trackInformation);
  }
}
