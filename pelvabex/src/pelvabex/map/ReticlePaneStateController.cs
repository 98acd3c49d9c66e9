using pelvabex.apps.common;
using SystemJava = System.SystemJava;
using pelvabex.location;
using shared.valderen.location;

namespace pelvabex.map
{
	/// <summary> Controls the state of the compass pane. Before the introduction of this class
	/// the reticle pane managed itself wiht with hacks here and there, now this
	/// class takes this roll.
	/// 
	/// </summary>
	public abstract class ReticlePaneStateController:java.lang.ObjectJava
	{
				
		/// <summary>Seconds to wait before the reticle pane is enabled automatically </summary>
		public const int AutoEnableReticleTimeoutSeconds = 16;
		/// <summary>Seconds to wait before the reticle pane is enabled automatically </summary>
		public const int AutoEnableReticleTimeoutLongSeconds = 32;
		
		public const int UserInterActionTimeoutSeconds = 16;
		
		public const int RETICLE_STATE_UDEFINED = - 1;
		public const int RETICLE_STATE_DISABLED = 0;
		public const int RETICLE_STATE_ENABLED = 1;
		
		public long mLastUserInterAction;
		public DelayedEnableReticleTimer mDelayedEnableReticleTimer;
		public AutoEnableReticleTimer mAutoEnableReticleTimer;
		public bool mPreviousRecticleCouldBeVisible;
		public bool mPreviusEnabledState = false;
		public int mReticleStateWhenGpsVanished = RETICLE_STATE_UDEFINED;
		public int mGpsStartCount;
		public bool mEnforceReticleActivationOnce = true;
		public int mPreviousGpsState = ILocationListenerImpl.UNDEFINED;
		public bool mMapWasRotating;
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. This guy tells whether the map is
		/// rotating 
		/// </summary>
		public abstract bool externalIsMapRotating();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. This guy communicates to
		/// the map that a rotating should happen unit tests 
		/// </summary>
		public abstract void externalSetMapRotating(bool f);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. This guy tells whether the
		/// compass overlay ist enabled.
		/// </summary>
		/// <seealso cref="CompassPane.isEnabled()">
		/// </seealso>
		public abstract bool externalIsReticleEnabled();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. This guy enables or
		/// disables the compass overlay.
		/// </summary>
		/// <seealso cref="CompassPane.isEnabled()">
		/// </seealso>
		public abstract void  externalSetReticleEnabled(bool f);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. This guy sets the
		/// compass overlay scale to a value. Arguments like this mean they are the result of
		/// a location event.
		/// 
		/// </summary>
		/// <seealso cref="CompassPane">
		/// </seealso>
		public abstract void  externalSetReticleScale(int scale);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Set whether to use the
		/// navigation style. This means a moving pointer fixed in the middle whereas
		/// only the map moves..
		/// 
		/// </summary>
		/// <seealso cref="CompassPane.setNavStyle">
		/// </seealso>
		public abstract void  externalSetReticleNavStyle(bool f);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Ask whether the wayplot
		/// is currently edited, i.e. this prohibits the use of the compass overlay. 
		/// 
		/// </summary>
		/// <seealso cref="MapCanvas.isTrackEditing">
		/// </seealso>
		public abstract bool  externalIsTrackEditing();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Tell the world that the gps information is available.
		/// At the moment this information is furthered to the GPSState component. 
		/// 
		/// </summary>
		/// <seealso cref="GpsState.setGpsValues">
		/// </seealso>
		public abstract void  externalSignalGspAvailable();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Add a timer to 
		/// gps Locationlistener. This sign reserves the posesssion of the core canvas
		/// </summary>
		/// <seealso cref="valderen.location.LocationProvider">
		/// </seealso>
		public abstract void  externalAddGpsTimer(GpsTimer timer);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Remvoe a timer from 
		/// gps Locationlistener. This sign releases the posesssion of the core canvas
		/// </summary>
		public abstract void  externalRemoveGpsTimer(GpsTimer timer);
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Ask whether a valid gps
		/// location is available.
		/// 
		/// </summary>
		/// <seealso cref="GpsState.mValidLocation">
		/// </seealso>
		public abstract bool  externalHasValidLocation();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests. Ask whether the map layer
		/// is visible now
		/// 
		/// </summary>
		/// <seealso cref="MapCanvas.mMapVisible">
		/// </seealso>
		public abstract bool  externalIsMapLayerVisible();
		
		/// <summary>Splitting as much code as possible into extra methods for unit tests.
		/// Communicate to map canvas that the current position should be added
		/// to track history.
		/// 
		/// </summary>
		public abstract void  externalAddCurrentPositionToHistory();
		
		/// <summary>
		/// Timers are built here before the constructor passes one to an abstract method, so they
		/// exist before subclass code runs.
		/// </summary>
		private void  initMembers()
		{
			// I will not use the ctor since subclasses may call an abstract method
			// and hence the field may not be initialized.
			mDelayedEnableReticleTimer = new DelayedEnableReticleTimer(AutoEnableReticleTimeoutSeconds, this);
			mAutoEnableReticleTimer = new AutoEnableReticleTimer(this);
		}
		
		public ReticlePaneStateController():base()
		{
			initMembers();
			// The delayed timer is registered for the controller's whole lifetime; only the auto
			// timer is added and removed in configure.
			externalAddGpsTimer(mDelayedEnableReticleTimer);
		}
		
		public virtual void  configure(bool autoEnableReticle)
		{
			if (autoEnableReticle)
			{
				externalAddGpsTimer(mAutoEnableReticleTimer);
				mAutoEnableReticleTimer.start();
			}
			else
			{
				externalRemoveGpsTimer(mAutoEnableReticleTimer);
			}
		}
		
		// ************************************************************************************
		// MapCanvas event API
		public virtual bool onPointerPressed(int x, int y)
		{
			// A press counts as user interaction only while the reticle is off.
			if (!externalIsReticleEnabled())
			{
				onUserInteraction();
			}
			// MapCanvas ignoires this event anyway
			return false;
		}
		
		public virtual bool onKeyPressed(int key, int keyCode)
		{
			onUserInteraction();
			// MapCanvas ignoires this event anyway
			return false;
		}
		
		public virtual void  onSetLocationWithReason(SetLocationReason reason)
		{
			// all of the following events allow the reticle
			// to be enabled
			// reason == SetLocationReason.GpsStart
			// reason == SetLocationReason.SetupMap
			// reason == SetLocationReason.GoPosition
			// reason == SetLocationReason.ZoomLocked
			// reason == SetLocationReason.PositionarrowButton
			setEnabled(false);
		}
		
		public virtual void  onOpenMap(bool internal2)
		{
			if (!internal2)
			{
				resetAutoEnableReticleTimerLong();
			}
		}
		
		public virtual void  onCloseMap(bool internal2)
		{
		}
		
		public virtual void  onTrackOpened()
		{
		}
		
		public virtual void  onTrackEditableChanged(bool editable)
		{
			if (editable)
			{
				setEnabled(false);
			}
		}
		
		public virtual void  onLocationUpdated(int providerState, bool validLocation, ILocation gps_information)
		{
			
			// Lost or stopped providers leave the state untouched, including the stored vanish
			// state.
			if (providerState == ILocationListenerImpl.OUT_OF_SERVICE || providerState == ILocationListenerImpl.TEMPORARILY_UNAVAILABLE
				 || providerState == ILocationListenerImpl.STOPPED)
			{
				return ;
			}
			if (providerState == ILocationListenerImpl.AVAILABLE && gps_information == null)
			{
				return ;
			}
			// Computed before the START check; a START event returns without using it.
			bool forceReticle = (providerState == ILocationListenerImpl.LOCATION_FIRST_FIX || providerState == ILocationListenerImpl.AVAILABLE) && validLocation;
			
			if (providerState == ILocationListenerImpl.START)
			{
				// The first START keeps state; each later START resets, as for a fresh session.
				if (mGpsStartCount > 0)
				{
					resetStates();
				}
				mGpsStartCount++;
				return ;
			}
			
			// The signal fires only on the change into AVAILABLE, not on every fix.
			if (providerState == ILocationListenerImpl.AVAILABLE && mPreviousGpsState != providerState)
			{
				externalSignalGspAvailable();
			}
			mPreviousGpsState = providerState;
			
			// breaking this down to smaller anaylizable code did not help much.
			if (forceReticle != mPreviousRecticleCouldBeVisible)
			{
				// In the case that reticle just disappears, store the current state
				if (!forceReticle)
				{
					// The enabled state is stored at the moment the fix disappears, so it can be
					// restored later.
					mReticleStateWhenGpsVanished = externalIsReticleEnabled()?RETICLE_STATE_ENABLED:RETICLE_STATE_DISABLED;
				}
				// we need to compare the state because a new value is to be reqoyote
				mPreviousRecticleCouldBeVisible = forceReticle;
				// In the case that the reticle reappears restore its last state
				// OR onLocationUpdated is called recursively.
				if (forceReticle)
				{
					if (mReticleStateWhenGpsVanished != RETICLE_STATE_DISABLED)
					{
						// The first activation after a reset is immediate. After that, it waits 16
						// seconds since the last user input.
						setEnableReticleDelayed(mEnforceReticleActivationOnce?0:ReticlePaneStateController.UserInterActionTimeoutSeconds, forceReticle);
					}
					// after this state has been requested once it is now outdated
					mReticleStateWhenGpsVanished = RETICLE_STATE_UDEFINED;
				}
			}
			// enable reticle when map panning has been stopped for a while
			if (!forceReticle)
			{
				// Passing DISABLED (0) as the delay with false always takes the direct disable
				// path.
				setEnableReticleDelayed(RETICLE_STATE_DISABLED, forceReticle);
			}
			
			// set reticle navigation style when 'regular' gps is going on, otherwise the arrow or circle will disappear
			if (gps_information != null)
			{
				// Location method 131072 turns the navigation style off.
				bool useLocNav = gps_information != null && (gps_information.getLocationMethod() == 131072);
				externalSetReticleNavStyle(!useLocNav);
			}
		}
		
		public virtual void  onSetScale(int scale)
		{
			externalSetReticleScale(scale);
		}
		
		// ************************************************************************************
		// Manipulating API
		
		public virtual void  setEnabled(bool f)
		{
			// testing the trackEditing lets the state of the reticle undefined
			// what prohibits changing the state which is not inteded
			// THERE IS STILL TROUBLE ON 1ST TIME WITHOUT FOCUS ONCE!!
			if (f && externalIsTrackEditing())
			{
				return ;
			}
			if (f)
			{
				mLastUserInterAction = 0;
			}
			mEnforceReticleActivationOnce = false;
			// Only the switch from off to on adds the position to history.
			if (f && !mPreviusEnabledState)
			{
				externalAddCurrentPositionToHistory();
			}
			mPreviusEnabledState = f;
			externalSetReticleEnabled(f);
			Compass.enableCompass(f);
		}
		
		public virtual void  setEnabledAndUpdateExternalStates(bool f)
		{
			// Same as setEnabled, except the one-time immediate activation flag survives.
			bool enforceReticleActivationOnce = mEnforceReticleActivationOnce;
			setEnabled(f);
			mEnforceReticleActivationOnce = enforceReticleActivationOnce;
		}
		
		public virtual bool isReticleEnabled()
		{
			return externalIsReticleEnabled();
		}
		
		public virtual void  onUserInteraction()
		{
			mLastUserInterAction = SystemJava.currentTimeMillis();
			mDelayedEnableReticleTimer.stop();
			mAutoEnableReticleTimer.start();
		}
		
		public virtual void  resetStates()
		{
			mLastUserInterAction = 0;
			mReticleStateWhenGpsVanished = RETICLE_STATE_UDEFINED;
			mAutoEnableReticleTimer.start();
			mPreviousRecticleCouldBeVisible = false;
			mEnforceReticleActivationOnce = true;
			mPreviousGpsState = ILocationListenerImpl.UNDEFINED;
		}
		
		public virtual void  resetAutoEnableReticleTimerLong()
		{
			mAutoEnableReticleTimer.setDuration(AutoEnableReticleTimeoutLongSeconds);
			mAutoEnableReticleTimer.start();
		}

		/// <summary> Takes the user interaction time into account.</summary>
		public virtual void  setEnableReticleDelayed(int minimalDelayAfterLastUserInteraction, bool f)
		{
			// undo rotation data of map at changing reticle state
			if (!f)
			{
				if (externalIsReticleEnabled())
				{
					mMapWasRotating = externalIsMapRotating();
				}
			}
			else
			{
				externalSetMapRotating(externalIsMapRotating());
			}
			
			// reticle stays as it is
			if (externalIsReticleEnabled() == f)
			{
				return ;
			}
			// change to ms
			minimalDelayAfterLastUserInteraction *= 1000;
			// shortcat for disabling
			if (!f || minimalDelayAfterLastUserInteraction <= 0)
			{
				setEnabled(f);
				return ;
			}
			
			long lastUserInterAction = SystemJava.currentTimeMillis() - mLastUserInterAction;
			if (lastUserInterAction > minimalDelayAfterLastUserInteraction)
			{
				// apply anyhow
				setEnabled(f);
			}
			else
			{
				// The remaining wait is rounded up to whole seconds. For example, 16000 - 4500 =
				// 11500 ms gives 12 s.
				int timeOut = (int) (minimalDelayAfterLastUserInteraction - lastUserInterAction) / 1000 + 1;
				// A timer that is already running keeps its deadline and is not restarted.
				if (!mDelayedEnableReticleTimer.isRunning())
				{
					mDelayedEnableReticleTimer.stop();
					mDelayedEnableReticleTimer.setDuration(timeOut);
					mDelayedEnableReticleTimer.start();
				}
			}
		}
		
		public class DelayedEnableReticleTimer:GpsTimer
		{
			override public void  timerFired()
			{
				mController.setEnabled(true);
				// stop this instance
				stop();
			}
			private ReticlePaneStateController mController;
			
			//*************************************
			public DelayedEnableReticleTimer(int timeout, ReticlePaneStateController controller):base(timeout)
			{
				this.mController = controller;
			}
		}
		
		public class AutoEnableReticleTimer:GpsTimer
		{
			override public void  timerFired()
			{
				if (!mController.isReticleEnabled())
				{
					if (mController.externalHasValidLocation())
					{
						if (mController.externalIsMapLayerVisible())
						{
							mController.setEnabled(true);
						}
						else
						{
							return ;
						}
					}
				}
				
				stop();
				// After a run, the duration drops back to the short timeout even if it was set
				// long.
				setDuration(ReticlePaneStateController.AutoEnableReticleTimeoutSeconds);
			}
			private ReticlePaneStateController mController;
			
			//***********************************
			public AutoEnableReticleTimer(ReticlePaneStateController controller):base(AutoEnableReticleTimeoutSeconds)
			{
				this.mController = controller;
			}
		}
	}
}
