/*
 * Smooths a stream of location fixes into a speed value, rejecting speed jumps and sharp turns.
 * filterValue is the entry point: it derives speed and heading from the newest stored fix to the
 * current one, tests the speed against a running mean, and compares the heading with the two
 * previous stored headings. It then stores the fix in the mCoords ring with addValue, or first
 * drops the previous fix with clearLastValue. getSpeed reports what the most recent filterValue
 * call produced, or -1 when it produced nothing.
 */
namespace pelvabex.location {
using java.lang;
using pelvabex.statistic.helper;

/*
 * data similar with TrackStatisticsDataFilter with filterValue
 * only diff one, clearlasValue if point-to-point speed line(fwd and backwd) with large angle to last
 */
public class CoordinateSpeedAvgFilter : ObjectJava {
  /// <summary>
  /// Holds the raw speed of every fix that reaches the speed check, including fixes that are later
  /// rejected, and drives the four-times-mean outlier test.
  /// </summary>
  public RingBufferFloat mDataCoordSpeed;
  /// <summary>
  /// Smooths only the speeds whose heading agrees with the last stored fix; each value goes in
  /// multiplied by 1000 as an integer.
  /// </summary>
  public global::shared.valderen.filter.WeightedAverageFilter mDataCoordSpeedGood;
  public CoordSpeedAngle[] mCoords;
  public int mCoordsIdx;
  public int mCoordsLen;
  public int mCoordsSize;
  public float mAngleThresh;
  public float mGoodSpeedBefore;
  public float mGoodSpeed;

  private void InitMembers() {
    this.mAngleThresh = 90f;
    this.mGoodSpeedBefore = 0f;
    this.mGoodSpeed = -1f;
  }

  /// <summary>
  /// win_size sets the size of all three windows and must be positive, because addValue takes the
  /// index modulo it.
  /// </summary>
  public CoordinateSpeedAvgFilter(int win_size, float angle_threshold) {
    InitMembers();

    mAngleThresh = angle_threshold;
    mDataCoordSpeed = new RingBufferFloat(win_size);
    mDataCoordSpeedGood = new global::shared.valderen.filter.WeightedAverageFilter(win_size);
    mCoords = new CoordinateSpeedAvgFilter.CoordSpeedAngle[win_size];
    mCoordsLen = win_size;
    resetCoords();
  }

  public virtual void resetCoords() {
    mCoordsIdx = -1;
    mCoordsSize = 0;
  }

  public virtual void addValue(global::shared.valderen.location.ILocation loc, float speed, float angle) {
    // mCoordsIdx starts at -1, so the first value lands in slot 0. Once the ring is full, the
    // oldest slot is overwritten and mCoordsSize stays at capacity.
    mCoordsIdx = (mCoordsIdx + 1) % mCoordsLen;
    mCoords[mCoordsIdx] = new CoordinateSpeedAvgFilter.CoordSpeedAngle(loc, speed, angle);
    mCoordsSize++;
    if (mCoordsSize > mCoordsLen) {
      mCoordsSize = mCoordsLen;
    }
  }

  public virtual CoordinateSpeedAvgFilter.CoordSpeedAngle getLastValue() {
    return mCoords[mCoordsIdx];
  }

  public virtual CoordinateSpeedAvgFilter.CoordSpeedAngle getBeforeLastValue() {
    // Adding mCoordsLen keeps the index non-negative: with index 0 and length 5, this reads slot
    // 4.
    int before = (mCoordsIdx - 1 + mCoordsLen) % mCoordsLen;
    return mCoords[before];
  }

  /// <summary>
  /// Steps the write index back without erasing the slot, so the next addValue overwrites the
  /// dropped fix.
  /// </summary>
  public virtual void clearLastValue() {
    int before = (mCoordsIdx - 1 + mCoordsLen) % mCoordsLen;
    mCoordsIdx = before;
    mCoordsSize--;
    if (mCoordsSize < 0) {
      mCoordsSize = 0;
    }
  }

  public virtual float getSpeed() {
    return mGoodSpeed;
  }

  /// <summary>
  /// Returns the smaller angle between two headings, from 0 to 180: for 350 and 10, the raw
  /// difference of 340 becomes 20.
  /// </summary>
  public virtual float diffAngle(float a0, float a1) {
    float diff = a0 - a1;
    if (diff < 0.0f) diff *= -1.0f;
    if (diff > 180.0f) diff = 360.0f - diff;
    return diff;
  }

  public virtual void filterValue(global::shared.valderen.location.ILocation current_loc) {
    bool addLast = false;
    mGoodSpeed = -1;
    global::shared.valderen.location.Coordinate ll1 = current_loc.getLocation();
    // compute the local speed from 'current' to 'last'
    float avgSpeed = 0.0f;
    float angleCurr = 0.0f;
    long ts1 = current_loc.getTimeStamp();
    // The first three fixes are only stored, with speed and heading 0, so that the heading
    // comparisons below have history to work with.
    if (mCoordsSize >= 3) {
      CoordinateSpeedAvgFilter.CoordSpeedAngle last_coord_lat = getLastValue();
      global::shared.valderen.location.ILocation coord_last = last_coord_lat._coord;
      global::shared.valderen.location.Coordinate ll0 = coord_last.getLocation();
      angleCurr = ll0.azimuthTo(ll1);
      if (ll1.hasDiv(ll0)) {
        float distCurr = (float)ll1.distance(ll0);
        long ts0 = coord_last.getTimeStamp();
        float deltaTime = (ts1 - ts0) / 1000.0f;
        // Turns the per-second rate into a per-hour one: 10 units over 2000 ms gives 5 × 3.6 = 18.
        avgSpeed = (distCurr / deltaTime) * 3.6f;
        mDataCoordSpeed.insertElement(avgSpeed);
        float speedAvg = mDataCoordSpeed.calcMean();
        // The mean already includes the new speed. A fix that fails this test is neither stored
        // nor used, so the result stays at -1.
        if (avgSpeed < (speedAvg * 4.0f)) {
          float speedDev = mDataCoordSpeed.calcDeviation();
          CoordinateSpeedAvgFilter.CoordSpeedAngle before_last_coord_lat = getBeforeLastValue();
          float angleCurrToLast = diffAngle(angleCurr, last_coord_lat._angle);
          float angleCurrToBeforeLast = diffAngle(angleCurr, before_last_coord_lat._angle);
          addLast = true;
          if (angleCurrToLast < mAngleThresh) {
            int avgSpeedCalcu = mDataCoordSpeedGood.filterValue((int)(avgSpeed * 1000.0f), 100);
            mGoodSpeed = avgSpeedCalcu / 1000.0f;
            mGoodSpeedBefore = mGoodSpeed;
          }
          else if (angleCurrToBeforeLast < mAngleThresh) {
            // removes the last point
            clearLastValue();
            // The current heading matches the fix before the last one, so the last fix is treated
            // as a detour. It is removed, the current fix takes its place, and the previous good
            // speed is reported again.
            mGoodSpeed = mGoodSpeedBefore;
          } else {
            // The heading fits neither earlier fix. The fix is still stored but no speed is
            // reported, and a later detour case will then report -1.
            mGoodSpeedBefore = -1;
          }
        }
      }
    }
    else {
      addLast = true;
    }
    if (addLast) {
      addValue(current_loc, avgSpeed, angleCurr);
    }
  }

  public class CoordSpeedAngle : ObjectJava {
    public global::shared.valderen.location.ILocation _coord;
    public float _speed;
    public float _angle;
    public CoordSpeedAngle(global::shared.valderen.location.ILocation coord, float speed, float angle) {
      _coord = coord;
      _speed = speed;
      _angle = angle;
    }
  }
}
}
