/*
 * Keeps one shared provider that owns every statistic value, feeds values with location fixes and
 * clock ticks, and tells registered listeners when values change. The constructor fills a pool in
 * a fixed order, and each value's key is its index. Lookups by a value class's KEY are therefore
 * direct index reads, and a value that reads another value must come after it in the pool. GPS
 * fixes arrive through GPSListener and update the recording-track category, coordinates update the
 * opened-track category, and a one-second timer task advances the time value and notifies
 * listeners with reason 0. start and stop are paired with an owner object, while pause stops the
 * tick task and GPS input but keeps the timer.
 */
namespace pelvabex.statistic
{
	using System;
	using shared.valderen.util;
	using Timer = java.util.Timer;
	using TimerTask = java.util.TimerTask;
	using Image = javax.microedition.lcdui.Image;
	using IEntryFilter = shared.valderen.collection.IEntryFilter<pelvabex.statistic.AStatisticValue>;
	using IconState = shared.valderen.util.IconState;
	using Log = shared.valderen.util.Log;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;
	using LocationProvider = pelvabex.location.LocationProvider;
	using IMovementType = pelvabex.statistic.helper.IMovementType;
	using MovementType = pelvabex.statistic.helper.MovementType;
	using StatisticGeneralSettings = pelvabex.statistic.gui.StatisticGeneralSettings;
	using StatisticValueAltitude = pelvabex.statistic.values.StatisticValueAltitude;
	using StatisticValueAltitudeGain = pelvabex.statistic.values.StatisticValueAltitudeGain;
	using StatisticValueAltitudeGainOpenedTrack = pelvabex.statistic.values.StatisticValueAltitudeGainOpenedTrack;
	using StatisticValueAltitudeLoss = pelvabex.statistic.values.StatisticValueAltitudeLoss;
	using StatisticValueAltitudeLossOpenedTrack = pelvabex.statistic.values.StatisticValueAltitudeLossOpenedTrack;
	using StatisticValueAltitudeMax = pelvabex.statistic.values.StatisticValueAltitudeMax;
	using StatisticValueAltitudeMaxOpenedTrack = pelvabex.statistic.values.StatisticValueAltitudeMaxOpenedTrack;
	using StatisticValueAltitudeMin = pelvabex.statistic.values.StatisticValueAltitudeMin;
	using StatisticValueAltitudeMinOpenedTrack = pelvabex.statistic.values.StatisticValueAltitudeMinOpenedTrack;
	using StatisticValueAltitudeOpenTrack = pelvabex.statistic.values.StatisticValueAltitudeOpenTrack;
	using StatisticValueCalories = pelvabex.statistic.values.StatisticValueCalories;
	using StatisticValueCaloriesOpenedTrack = pelvabex.statistic.values.StatisticValueCaloriesOpenedTrack;
	using StatisticValueCompassAngle = pelvabex.statistic.values.StatisticValueCompassAngle;
	using StatisticValueDistanceStartOpenedTrack = pelvabex.statistic.values.StatisticValueDistanceStartOpenedTrack;
	using StatisticValueDistanceTargetOpenedTrack = pelvabex.statistic.values.StatisticValueDistanceTargetOpenedTrack;
	using StatisticValueDistanceTotal = pelvabex.statistic.values.StatisticValueDistanceTotal;
	using StatisticValueDistanceTotalOpenedTrack = pelvabex.statistic.values.StatisticValueDistanceTotalOpenedTrack;
	using StatisticValueHeartRate = pelvabex.statistic.values.StatisticValueHeartRate;
	using StatisticValueHeartRateAvg = pelvabex.statistic.values.StatisticValueHeartRateAvg;
	using StatisticValueHeartRateAvgOpenedTrack = pelvabex.statistic.values.StatisticValueHeartRateAvgOpenedTrack;
	using StatisticValueHeartRateMax = pelvabex.statistic.values.StatisticValueHeartRateMax;
	using StatisticValueHeartRateMaxOpenedTrack = pelvabex.statistic.values.StatisticValueHeartRateMaxOpenedTrack;
	using StatisticValueHighPerTimeGain = pelvabex.statistic.values.StatisticValueHighPerTimeGain;
	using StatisticValueHighPerTimeGainOpenedTrack = pelvabex.statistic.values.StatisticValueHighPerTimeGainOpenedTrack;
	using StatisticValueHighPerTimeLoss = pelvabex.statistic.values.StatisticValueHighPerTimeLoss;
	using StatisticValueHighPerTimeLossOpenedTrack = pelvabex.statistic.values.StatisticValueHighPerTimeLossOpenedTrack;
	using StatisticValuePace = pelvabex.statistic.values.StatisticValuePace;
	using StatisticValuePaceAverage = pelvabex.statistic.values.StatisticValuePaceAverage;
	using StatisticValuePaceAverageOpenedTrack = pelvabex.statistic.values.StatisticValuePaceAverageOpenedTrack;
	using StatisticValuePaceMax = pelvabex.statistic.values.StatisticValuePaceMax;
	using StatisticValuePaceMaxOpenedTrack = pelvabex.statistic.values.StatisticValuePaceMaxOpenedTrack;
	using StatisticValueSpeed = pelvabex.statistic.values.StatisticValueSpeed;
	using StatisticValueSpeedAverage = pelvabex.statistic.values.StatisticValueSpeedAverage;
	using StatisticValueSpeedAverageOpenedTrack = pelvabex.statistic.values.StatisticValueSpeedAverageOpenedTrack;
	using StatisticValueSpeedMax = pelvabex.statistic.values.StatisticValueSpeedMax;
	using StatisticValueSpeedMaxOpenedTrack = pelvabex.statistic.values.StatisticValueSpeedMaxOpenedTrack;
	using StatisticValueTime = pelvabex.statistic.values.StatisticValueTime;
	using StatisticValueTimeOpenedTrack = pelvabex.statistic.values.StatisticValueTimeOpenedTrack;

	/// <summary>
	/// Implementation of the <code>IStatisticProvider</code> interface.<para>
	/// </para>
	/// This <code>StatisticProvider</code> implementation provides all statistic
	/// values of the device.<para>
	/// These values are provided by instances of the class <code>AStatisticValue</code>:
	/// - Altitude<para>
	/// - Distance<para>
	/// - Speed<para>
	/// - ...<para>
	/// These values get accessed via the getter methods and the vector instance <code>mStatisticValuePool</code><para>
	/// The references of the registered <code>IStatisticListener</code> get notified by the
	/// method <code>notifyStatisticValueChange()</code>.<para>
	/// A timer, which is started by <code>start()</code>, updates the time value once a second.
	/// </summary>

	public class StatisticProvider : java.lang.ObjectJava, IStatisticProvider, IStatisticManager
	{
		/// <summary>
		/// ALL and ENABLED are selection criteria for getStatistcValues and reset. The Category
		/// constants share the same integer space and are compared with each value's item category,
		/// so a new constant must not reuse 1 or 2.
		/// </summary>
		public const int ALL			= 1;
		public const int ENABLED		= 2;
		public const int CategoryRecordingTrack	= 3;
		public const int CategoryOpenedTrack	= 4;
		public const int CategoryLife = 5;
		public const int CategoryUnused = 6;

		/// <summary>
		/// Passed to the pool as its initial size; the constructor then adds 38 values, with keys 0
		/// to 37.
		/// </summary>
		public const int STATISTICVALUES = 33;
		public const int SUSPEND_UPDATE = 4;
		/// <summary>
		/// reset writes this into mSuspendCounter; start sets that counter back to 0.
		/// </summary>
		public const int SUSPEND_AFTER_RESET = 2;
		/// <summary>
		/// The constructor assigns this before it builds the values, so value constructors that
		/// call getInstance receive this same instance instead of creating another.
		/// </summary>
		public static StatisticProvider mMe;
		public shared.valderen.location.ILocationListener mGPSListener;
		public IMovementType mMovementType;


		// Managment
		private void initMembers()
		{
			mGPSListener = null;
			mMovementType = null;
			mListenerPool = null;
			mStatisticValuePool = null;
			mStatisticValuesName = null;
			mStaticValuesEnabled = null;
			mHasNewValue = false;
		}

		/// <summary>
		/// Holds the registered IStatisticListener objects untyped; notifyAllStatisticListener
		/// casts each one back.
		/// </summary>
		public pelvabex.util.VectorNS mListenerPool = null;
		/// <summary>
		/// Holds all values in insertion order; each entry's position equals the key it was
		/// constructed with.
		/// </summary>
		public VectorNS<AStatisticValue> mStatisticValuePool = null;
		public string[] mStatisticValuesName = null;
		/// <summary>
		/// The constructor allocates one entry per value, and getStatisticValuesEnabled hands the
		/// array out as it is.
		/// </summary>
		public bool[] mStaticValuesEnabled = null;
		/// <summary>
		/// Every update and reset sets this flag; hasNewValue clears it.
		/// </summary>
		public bool mHasNewValue = false;
		/// <summary>
		/// Stops the current singleton and drops it, so the next getInstance call builds a fresh
		/// provider with new values.
		/// </summary>
		public static void initStatic()
		{
			if (mMe != null)
			{
				mMe.stop(null);
				mMe = null;
			}
		}

		public bool mStarted = false;
		public int mEnabledCounter = 0;
		/// <summary>
		/// reset sets this to SUSPEND_AFTER_RESET, and start sets it to 0.
		/// </summary>
		public int mSuspendCounter = 0;
		public int mTrackHash = 0;
		public ITrackManagement mCurrentTrack = null;
		public pelvabex.apps.common.IApplication mMainApplication = null;
		/// <summary>
		/// Holds the owner passed to the last start. A start from a different non-null owner resets
		/// all values, and stop clears this field only when it is called with the same owner.
		/// </summary>
		public object mCurrentOwner = null;

		/// <summary>
		/// Keys are pool indices, so any key outside 0 to size-1 gives null instead of throwing.
		/// This includes the -3000000 initial KEY of a value class that has not been constructed
		/// yet.
		/// </summary>
		public virtual AStatisticValue getStatistcValue(int _key)
		{
			if (_key < mStatisticValuePool.size() && _key >= 0)
				return mStatisticValuePool.elementAt(_key);
			else
				return null;
		}

		/// <summary>
		/// Returns null on an empty pool and the pool itself for ALL; every other criterion gets a
		/// filtered result. Any number other than ALL or ENABLED is taken as a category.
		/// </summary>
		public virtual VectorNS<AStatisticValue> getStatistcValues(int _criterion)
		{
			if (mStatisticValuePool.isEmpty())
				return null;

			if (_criterion == ALL)
			{
				return mStatisticValuePool;
			}

			// ENABLED ignores category and keeps every enabled value.
			if (_criterion == ENABLED)
			{
				return mStatisticValuePool.where(new IEntryFilterAnonymousInnerClassHelper());
			}

			// Example: criterion CategoryOpenedTrack (4) keeps only values that are enabled and
			// whose item category is 4, so a disabled value is left out even when its category
			// matches.
			return mStatisticValuePool.where(new IEntryFilterAnonymousInnerClassHelper2(_criterion));
		}

		/// <summary>
		/// Filter for ENABLED: keeps each value whose isEnabled returns true, whatever its
		/// category.
		/// </summary>
		public class IEntryFilterAnonymousInnerClassHelper : IEntryFilter
		{
			public IEntryFilterAnonymousInnerClassHelper()
			{
			}

			public virtual bool shouldTakeEntry(AStatisticValue filter)
			{
				return filter.isEnabled();
			}
		}

		/// <summary>
		/// Filter for a category criterion: stores the number and keeps enabled values whose item
		/// category equals it.
		/// </summary>
		public class IEntryFilterAnonymousInnerClassHelper2 : IEntryFilter
		{
			private int _criterion;

			public IEntryFilterAnonymousInnerClassHelper2(int _criterion)
			{
				this._criterion = _criterion;
			}

			public virtual bool shouldTakeEntry(AStatisticValue value)
			{
				return value.isEnabled() && value.getItemCategory() == _criterion;
			}
		}

		/// <summary>
		/// Builds an array of display names that parallels the selection returned by
		/// getStatistcValues, in pool order.
		/// </summary>
		public virtual string[] getStatistiValuesName(int _criterion)
		{
			VectorNS<AStatisticValue> vec = getStatistcValues(_criterion);
			string[] valueNames = new string[vec.size()];

			for (int i = 0; i < vec.size(); i++)
			{
				valueNames[i] = vec.elementAt(i).getName();
			}
			return valueNames;
		}


		public virtual bool[] getStatisticValuesEnabled()
		{
			return mStaticValuesEnabled;
		}

		/// <summary>
		/// Creates the provider lazily and re-checks mMe under a lock on the type, so a caller that
		/// waited on the lock does not build a second instance.
		/// </summary>
		public static StatisticProvider getInstance()
		{
			if (mMe == null)
			{
				lock (typeof(StatisticProvider))
				{
					if (mMe == null)
					{
						// The constructor already sets mMe itself, so this assignment stores the
						// same object.
						mMe = new StatisticProvider();
					}
				}
			}

			return mMe;
		}

		/// <summary>
		/// Clears the suspend counter and resets all values when a new non-null owner takes over.
		/// It then registers the GPS listener and starts the one-second task if none is running.
		/// </summary>
		public virtual void start(object owner)
		{
			mSuspendCounter = 0;
			try
			{
				// A null owner, or the owner that is already current, keeps the existing values.
				if (owner != null && owner != mCurrentOwner)
					reset(ALL);

				mStarted = true;

				LocationProvider.getInstance().addLocationListener(mGPSListener);

			}
			catch (Exception e)
			{
				// A failure while resetting or registering is only printed; the owner is still
				// recorded and the timer is still started.
				ExceptionEx.printStackTrace(e);
			}

			mCurrentOwner = owner;

			// A cancelled Timer cannot take new tasks, so stop drops mTimer and a later start
			// creates a new one here.
			if (mTimer == null)
				mTimer = new Timer();

			// pauseInternal cancels only the task, so a restart after pause reuses the existing
			// timer and schedules a new task here.
			if (mTask == null)
			{
				mTask = new TimerTaskAnonymousInnerClassHelper(this);
				// The first run is immediate, and later runs follow every 1000 ms on the Timer's
				// background thread.
				mTimer.schedule(mTask, 0, 1000);
			}
		}

		public Timer mTimer = null;
		public TimerTask mTask = null;

		/// <summary>
		/// Each run ticks the time value once and notifies listeners with reason 0, so listeners
		/// receive this call on the timer thread.
		/// </summary>
		public class TimerTaskAnonymousInnerClassHelper : TimerTask
		{
			private readonly StatisticProvider outerInstance;

			public TimerTaskAnonymousInnerClassHelper(StatisticProvider outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			public override void run()
			{
				// Passes state 1 with no location, the same state that GPS fixes pass to
				// recording-track values.
				outerInstance.mStatisticValueTime.update((shared.valderen.location.ILocation)null, 1);
				outerInstance.notifyAllStatisticListener(0);
			}

		}

		/// <summary>
		/// Cancels the task and the GPS listener, then the timer itself, and marks the provider as
		/// stopped.
		/// </summary>
		public virtual void stop(object owner)
		{
			pauseInternal();

			if (mTimer != null)
				mTimer.cancel();

			mTimer = null;

			// A stop from another owner or from null leaves the current owner in place, but the
			// provider still stops.
			if (owner != null && owner == mCurrentOwner)
				mCurrentOwner = null;

			mStarted = false;
		}

		/// <summary>
		/// Cancels and drops the tick task and removes the GPS listener, but leaves the timer
		/// alive.
		/// </summary>
		public virtual void pauseInternal()
		{
			try
			{
				if (mTask != null)
				{
					mTask.cancel();
					mTask = null;
				}

				// Reads the LocationProvider's static This field instead of calling getInstance,
				// so nothing is created here when no location provider exists yet.
				if (pelvabex.location.LocationProvider.This != null)
				{
					pelvabex.location.LocationProvider.This.removeLocationListener(mGPSListener);
				}
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Stops ticks and GPS input, then passes state 2 with no location to the time value.
		/// </summary>
		public virtual void pause()
		{
			pauseInternal();
			mStatisticValueTime.update((shared.valderen.location.ILocation)null, 2);
		}

		public StatisticValueTime mStatisticValueTime = null;

		/// <summary>
		/// Forwards each fix to the singleton's ILocation update overload through the
		/// IStatisticManager interface; getPriority returns 0.
		/// </summary>
		public class GPSListener : java.lang.ObjectJava, shared.valderen.location.ILocationListener
		{
			public virtual void locationUpdated(shared.valderen.location.ILocationProvider provider, shared.valderen.location.ILocation _location)
			{
				((IStatisticManager)StatisticProvider.getInstance()).update(_location);
			}

			public virtual int getPriority()
			{
				return 0;
			}
		}

		/// <summary>
		/// Register an IStatisticListener.<para>
		/// They will be called every time a new statistic value will be available.
		/// </summary>
		/// <param name="_listener">   </param>
		public virtual void addListener(IStatisticListener _listener)
		{
			// Duplicates are ignored, so each listener is notified once per
			// notifyAllStatisticListener call.
			if (!mListenerPool.contains(_listener))
				mListenerPool.addElement(_listener);
		}

		/// <summary>
		/// Remove an registered IStatisticListener.<para>
		/// </summary>
		/// <param name="_listener">   </param>
		public virtual void removeListener(IStatisticListener _listener)
		{
			mListenerPool.removeElement(_listener);
		}

		/// <summary>
		/// Update all values which are based on a location input.
		/// </summary>
		/// <param name="_location">   </param>
		public virtual void update(shared.valderen.location.ILocation _location)
		{
			// calc all location based values
			if(_location != null && _location.getQualityLevel() > 1 && _location.getLocation().getAltitude() != 0.0f)
			{	
				// Only fixes with a quality level above 1 and a non-zero altitude reach the
				// values. They run in pool order, so a dependent value such as altitude max (index
				// 6) reads altitude (index 1) after altitude has taken this fix.
				for (int i = 0; i < mStatisticValuePool.size(); i++)
				{
					AStatisticValue current = mStatisticValuePool.elementAt(i);
					if (current.mCategory == CategoryRecordingTrack)
					{
						current.update(_location, 1);
					}
				}
			}
			// This flag is set even when the check above filtered the fix out.
			mHasNewValue = true;
		}

		public virtual void update(shared.valderen.location.Coordinate _location)
		{
			// calc all location based values
				for (int i = 0; i < mStatisticValuePool.size(); i++)
				{
					// Opened-track values receive the coordinate with state 4; no quality filter
					// applies here.
					AStatisticValue current = mStatisticValuePool.elementAt(i);
					if (current.mCategory == CategoryOpenedTrack)
					{
						current.update(_location, 4);
					}
				}
			mHasNewValue = true;
		}

		/// <summary>
		/// Pushes one location with state 4 into speed and altitude, and into the two opened-track
		/// distance values when a track is open. A lookup that finds no value returns null and is
		/// skipped.
		/// </summary>
		public virtual void updateInitValues(shared.valderen.location.ILocation _location)
		{
			AStatisticValue sv = getStatistcValue(StatisticValueSpeed.KEY);
			if (sv != null)
				sv.update(_location, 4);

			AStatisticValue alt = getStatistcValue(StatisticValueAltitude.KEY);
			if(alt != null)
				alt.update(_location, 4);

			if (pelvabex.apps.common.Application.getInstance().getTrack().getOpenedTrackApp() != null)
			{
				AStatisticValue dist = getStatistcValue(StatisticValueDistanceTargetOpenedTrack.KEY);
				if(dist != null)
					dist.update(_location, 4);

				AStatisticValue dist2 = getStatistcValue(StatisticValueDistanceStartOpenedTrack.KEY);
				if(dist2 != null)
					dist2.update(_location, 4);
			}
		}

		/// <summary>
		/// Sends state 3 with no location to every opened-track value; initTrack calls this right
		/// after resetting that category.
		/// </summary>
		public virtual void initTrackValues()
		{
			// init all location based values
			for (int i = 0; i < mStatisticValuePool.size(); i++)
			{
				AStatisticValue current = mStatisticValuePool.elementAt(i);
				if (current.mCategory == CategoryOpenedTrack)
				{
					current.update((shared.valderen.location.ILocation)null, 3);
				}
			}
		}

		public virtual void setTrack(ITrackManagement _track)
		{
			mCurrentTrack = _track;
		}

		/// <summary>
		/// Takes the track from the application singleton on first use and caches it; setTrack
		/// replaces the cached track.
		/// </summary>
		public virtual ITrackManagement getTrack()
		{
			if (mCurrentTrack == null)
			{
				if (mMainApplication == null)
					mMainApplication = pelvabex.apps.common.Application.getInstance();

				mCurrentTrack = mMainApplication.getTrack();
			}
			return mCurrentTrack;
		}


		/// <summary>
		/// Get the number of available statistic values
		/// </summary>
		/// <returns> the number of available statistic values </returns>
		public virtual int getNumberOfValue()
		{
			return mStatisticValuePool.size();
		}

		public virtual IMovementType getMovementTypeInstance()
		{
			return mMovementType;
		}

		/// <summary>
		/// Reset a category. <para>
		/// </summary>
		/// <param name="category">   </param>
		public virtual void reset(int category)
		{
			// Example: reset(CategoryOpenedTrack) resets only values of category 4, while
			// reset(ALL) resets every value.
			for (int i = 0; i < mStatisticValuePool.size(); i++)
			{
				AStatisticValue current = mStatisticValuePool.elementAt(i);
				if (current.getItemCategory() == category || category == ALL)
					current.reset();
			}
			mHasNewValue = true;
			// Also flags new values for hasNewValue and loads the suspend counter.
			mSuspendCounter = SUSPEND_AFTER_RESET;
		}

		/// <summary>
		/// Does nothing when no Application exists. Otherwise it resets opened-track values,
		/// reinitialises them and notifies listeners with reason 1.
		/// </summary>
		public virtual void initTrack()
		{
			if (Application.getInstance() != null)
			{
				Application.getInstance().getTrack().getOpenedTrackApp();
				reset(CategoryOpenedTrack);

				initTrackValues();
				notifyAllStatisticListener(1);
			}
		}

		/// <summary>
		/// is there a new statistic value available? <para>
		/// Get information if any value is new since the last <code>hasNewValue()</code> or
		/// <code>reset()</code> call. This call is independent of any <code>IStatisticProvider</code> listener.
		/// </summary>
		/// <returns>  <code>true</code> if statistc values are new, otherwise <code>false</code> </returns>
		public virtual bool hasNewValue()
		{
			// Reads and clears the flag, so it returns true at most once for any run of updates or
			// resets.
			if (mHasNewValue)
			{
				mHasNewValue = false;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the StatisticProvider has been started.
		/// </summary>
		/// <returns>  <code>true</code> if started, otherwise <code>false</code> </returns>
		public virtual bool isStarted()
		{
			return mStarted;
		}


		/// <summary>
		/// The constructor for the StatisticProvider
		/// </summary>
		internal StatisticProvider()
		{
			// Builds the pools, publishes the instance as mMe, then adds values whose keys are
			// their indices.
			initMembers();

			mStatisticValuePool = new VectorNS<AStatisticValue>(STATISTICVALUES);
			mListenerPool = new pelvabex.util.VectorNS(10);
			// Must come before the value constructors below, because several of them call
			// getInstance and look up the altitude value while this pool is still being filled.
			mMe = this;
			mGPSListener = new GPSListener();

			// Each value takes the pool size before its own insertion as its key, so time gets 0,
			// altitude 1 and altitude max 6. Moving a line changes keys and can break values that
			// check their position against altitude.
			mStatisticValueTime = new StatisticValueTime(mStatisticValuePool.size());
			mStatisticValuePool.addElement(mStatisticValueTime);

			mStatisticValuePool.addElement(new StatisticValueAltitude(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeOpenTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueCalories(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueCaloriesOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueTimeOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeMax(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeMaxOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeMin(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeMinOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeGain(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeGainOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeLoss(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueAltitudeLossOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHighPerTimeGain(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHighPerTimeGainOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHighPerTimeLoss(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHighPerTimeLossOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueDistanceTargetOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueDistanceStartOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueDistanceTotal(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueDistanceTotalOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueSpeed(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueSpeedAverage(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueSpeedAverageOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueSpeedMax(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueSpeedMaxOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValuePace(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValuePaceMaxOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValuePaceMax(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValuePaceAverage(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValuePaceAverageOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueCompassAngle(mStatisticValuePool.size()));

			mStatisticValuePool.addElement(new StatisticValueHeartRate(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHeartRateMax(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHeartRateAvg(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHeartRateMaxOpenedTrack(mStatisticValuePool.size()));
			mStatisticValuePool.addElement(new StatisticValueHeartRateAvgOpenedTrack(mStatisticValuePool.size()));

			// The enabled counter starts at the full count of 38.
			mEnabledCounter = mStatisticValuePool.size();
			// Every entry starts false, the default value for bool.
			mStaticValuesEnabled = new bool[mStatisticValuePool.size()];
			mMovementType = new MovementType();
			// The movement type is registered before initTrack, so it receives the reason 1
			// notification.
			addListener((IStatisticListener)mMovementType);

			// Settings are initialised after all values exist and before initTrack works on them.
			StatisticGeneralSettings.getInstance().initProperties();
			initTrack();
		}

		/// <summary>
		/// Notify all listener. This methods call <code>notifyStatisticValueChange()</code>
		/// at all <code>IStatisticListeners</code>.
		/// </summary>
		/// <param name="reason">
		/// </param>
		public virtual void notifyAllStatisticListener(int reason)
		{
			// Listeners are called in registration order on the caller's thread. Because size is
			// read on each pass, a listener added during the loop is still reached.
			for (int i = 0; i < mListenerPool.size(); i++)
			{
				((IStatisticListener)mListenerPool.elementAt(i)).notifyStatisticValueChange(reason);
			}
		}

	}
}
