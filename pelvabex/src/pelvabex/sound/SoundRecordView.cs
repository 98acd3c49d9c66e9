using java;
using System;
using Displayable = javax.microedition.lcdui.Displayable;
using FormLegacy = javax.microedition.lcdui.FormLegacy;
using Command = javax.microedition.lcdui.Command;
using CommandListener = javax.microedition.lcdui.CommandListener;
using TextField = javax.microedition.lcdui.TextField;
using StringItem = javax.microedition.lcdui.StringItem;
using Gauge = javax.microedition.lcdui.Gauge;
using __Runnable = java.lang.Runnable;
using Timer = java.util.Timer;
using TimerTask = java.util.TimerTask;
using ISoundPlayer = shared.valderen.services.ISoundPlayer;
using ISoundService = shared.valderen.services.ISoundService;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.gui;
using platform.services;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.sound
{
	
	
	/// <summary>
	/// Base screen for recording one sound file, capped at MaxRecordDuration; subclasses react to a
	/// finished file through onFileRecorded.
	/// </summary>
	public abstract class SoundRecordView:FormLegacy,CommandListener
	{
		public class StartStopButton:SimpleButton
		{
			private void  InitBlock(SoundRecordView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundRecordView enclosingInstance;
			public SoundRecordView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public StartStopButton(System.String text, SoundRecordView enclosingInstance):base(text)
			{
				InitBlock(enclosingInstance);
			}
			public StartStopButton(System.String text, System.String extra, SoundRecordView enclosingInstance):base(text, extra)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onClick()
			{
				Enclosing_Instance.startStopButtonPressed();
			}
		}
		public class RecordProgressTask:TimerTask
		{
			public class ProgressUpdater:__Runnable
			{
				private void  InitBlock(SoundRecordView enclosingInstance)
				{
					this.enclosingInstance = enclosingInstance;
				}
				private SoundRecordView enclosingInstance;
				public SoundRecordView Enclosing_Instance
				{
					get
					{
						return enclosingInstance;
					}
					
				}
				public virtual void  run()
				{
					// A start time of 0 means not recording; a tick that arrives after stopRecord
					// does nothing.
					if (Enclosing_Instance.mRecordStartTime > 0)
					{
						long elapsedTime = System.SystemJava.currentTimeMillis() - Enclosing_Instance.mRecordStartTime;
						// Maps elapsed time to 0..100 for the gauge, e.g. 15000 ms of 30000 gives
						// 50.
						int percentage = (int) (100 * elapsedTime / MaxRecordDuration);
						Enclosing_Instance.mDurationProgress.setValue(percentage);
						Enclosing_Instance.mDurationInfo.setText(
							StringTable.mSoundsRecordingTimeMax + ", " 
							+ StringTable.mSoundsRecordUntilNow + " " + (elapsedTime / 1000) + "s");
						// Recording stops itself once the limit is reached, even if the user never
						// presses Stop.
						if (elapsedTime >= MaxRecordDuration)
						{
							try
							{
								Enclosing_Instance.stopRecord();
							}
							catch (System.Exception e)
							{
								Log.logErrorNoUi("SoundRecordView - Stop max.Time " + e);
							}
						}
					}
				}
				public ProgressUpdater(SoundRecordView enclosingInstance)
				{
					InitBlock(enclosingInstance);
				}
			}
			public RecordProgressTask(SoundRecordView enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(SoundRecordView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundRecordView enclosingInstance;
			public SoundRecordView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			override public void  run()
			{
				// The timer thread only queues the update; the UI items are changed on the UI
				// thread.
				GuiMaster.callSerially(new ProgressUpdater(Enclosing_Instance));
			}
		}
		/// <summary>
		/// max. duration of recording (30s)
		/// </summary>
		public const int MaxRecordDuration = 30000;
		/// <summary>
		/// The previous indisplay of the record screen (used to return here).
		/// </summary>
		public Displayable mPreviousDisplayable;
		
		public TextField mSoundFile;
		
		public SimpleButton mButtonStartStop;
		
		public StringItem mDurationInfo;
		
		public Gauge mDurationProgress;
		
		public static Command CmdSelect = new Command(StringTable.mSelect, Command.HELP, 1);
		
		/// <summary>
		/// the time at which the recording started
		/// </summary>
		public long mRecordStartTime = 0L;
		
		/// <summary>
		/// the UI update timer
		/// </summary>
		public Timer mTimer;
		
		/// <summary>
		///  as we only have one sheduled update process, we need to
		///  keep a reference to it asap, so that we can cancel it if necessary
		/// </summary>
		public TimerTask mTimerTask;
		
		
		/// <summary>
		/// Recorder of choice. Of course this can be null if
		/// the handset/service does not support recording.
		/// </summary>
		public ISoundPlayer mRecorder = null;
		/// <summary>
		/// The file where the recorder is currently writing to
		/// </summary>
		public System.String mRecorderFile;
		private void  initMembers()
		{
			mTimer = new Timer();
		}
		
		/// <summary> Hook to adopt the view after a new file has been recorded.</summary>
		public abstract void  onFileRecorded(System.String fileName);
		
		
		/// <param name="previousDisplayable">Displayable which will be notified when this view finishes
		/// (call back by setting display back to it)</param>
		/// <param name="defaultFileName">Default file name (without extension) </param>
		public SoundRecordView(Displayable previousDisplayable, System.String defaultFileName):base(StringTable.mSoundsRecord)
		{
			
			initMembers();
			mPreviousDisplayable = previousDisplayable;
			
			// Create the UI
			//
			// Buttons
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
			// Text field for file name
			mSoundFile = new TextField(StringTable.mFileName, defaultFileName, 100, TextField.ANY);
			append(mSoundFile);
			// Text label showing recording info
			mDurationInfo = new StringItem(null, StringTable.mSoundsRecordingTimeMax);
			append(mDurationInfo);
			// The recording progress (current duration)
			mDurationProgress = new Gauge(null, false, 100, 0);
			append(mDurationProgress);
			// The record/stop button
			mButtonStartStop = new StartStopButton(StringTable.SoundRecordStart, this);
			append(mButtonStartStop);
		}
		
		/// <summary> call back when user pressed either Start or Stop button</summary>
		public virtual void  startStopButtonPressed()
		{
			try
			{
				// mRecordStartTime doubles as the recording flag, so one button both starts and
				// stops.
				if (mRecordStartTime == 0)
				{
					startRecord();
				}
				else
				{
					stopRecord();
				}
			}
			catch (System.Exception e)
			{
				Log.logError(StringTable.mSoundsRecord, e);
			}
		}
		
		
		/// <summary>
		/// Begin recording
		/// </summary>
		public virtual void  startRecord()
		{
			// Get the sound service
			ISoundService soundService = ServiceManager.me().getSoundService();
			// Without a sound service the button does nothing, and no message is shown.
			if (soundService == null)
			{
				// not possible to record
				return ;
			}
			System.String dir = Application.getInstance().getDirectory("sounds");
			// Create a recorder
			mRecorderFile = StringHelper.combinePath(dir, mSoundFile.getString() + "." + soundService.getDefaultRecordingFileExtension());
			mRecorder = soundService.createRecorderForFile(mRecorderFile);
			if (mRecorder == null)
			{
				AlertBox.showInfo2(StringTable.mInformation, StringTable.mSoundsNoRecordingSupp);
			}
			else
			{
				// Start recording
				mRecorder.play();
				// The start time is set only after play, so a failing play leaves the view idle.
				mRecordStartTime = System.SystemJava.currentTimeMillis();
				// Start timer
				mTimerTask = new RecordProgressTask(this);
				// Ticks every 100 ms after a 100 ms delay; only the ProgressUpdater touches the
				// UI.
				mTimer.schedule(mTimerTask, 100, 100);
				// start UI timer which updates Gauge and label
				mButtonStartStop.setButtonText(StringTable.SoundRecordStop);
			}
		}
		
		/// <summary> End recording</summary>
		public virtual void  stopRecord()
		{
			// Safe to call when not recording: it skips the recorder and only resets the UI, which
			// is why Back calls it unconditionally.
			if (mRecorder != null)
			{
				// Stop recording
				mRecorder.stop();
				// mRecorder is cleared after dispose, so a second stop neither disposes it again
				// nor reports the same file again.
				mRecorder.dispose();
				mRecorder = null;
				// Notify our subclass that a new file is available
				onFileRecorded(mRecorderFile);
			}
			
			
			// stop UI timer which updates Gauge and label
			if (mTimerTask != null)
			{
				mTimerTask.cancel();
			}
			// The task is cancelled, but the shared Timer remains alive for the next recording.
			mTimerTask = null;
			mButtonStartStop.setButtonText(StringTable.SoundRecordStart);
			// Reset last, so any pending progress tick sees 0 and does nothing.
			mRecordStartTime = 0;
		}
		
		public virtual void  commandAction(Command c, Displayable disp)
		{
			if (c == GuiMaster.BACK_CMD)
			{
				try
				{
					stopRecord();
					GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
				}
				catch (System.Exception e)
				{
					Log.logErrorNoUi("SoundRecordView - Back " + e);
				}
			}
		}
	}
}
