/*
 * An alert sound setting combining an on/off flag, a vibrate flag and a chosen sound source. It is
 * saved as a "key=value;" string and restored from a property table. play goes through the
 * context's sound service. Three named sources map to built-in alert types and "Keine" plays
 * nothing; any other value is treated as a file name played through a cached player.
 */
using System;
using shared.valderen.util;
using shared.valderen.services;
using javax.microedition.lcdui;
using java.lang;
using valderen.util;

namespace shared.valderen.sound
{

	/// <summary>
	/// Kapselt sowohl die Persistenz (ueber Properties) als auch die Behandlung eines
	/// Alarm-Sounds.
	/// </summary>
    public class Sound : ObjectJava, ISound
    {
		/// <summary>
		/// Named values for the enabled and vibrate constructor arguments; each equals plain true
		/// or false.
		/// </summary>
		public static bool SoundEnabled = true;
		public static bool SoundDisabled = false;
		public static bool VibrateEnabled = true;
		public static bool VibrateDisabled = false;
		
		public int mId;
		public string mName;
		public string mInfoDescription;
		public bool mEnabled;
		public MultiLangSoundFile mDefaultSoundFile;
		public string mSoundFile;
		public bool mVibrate;
		public ISoundPlayer mPlayer;
		public string mPlayerFile;

		public const string NoSoundSource = "Keine";
		public const string DefaultSoundInfo = "Standard";
		public const string DefaultSoundAlarm = "Alarm";
		public const string DefaultSoundError = "Wichtig";

		public MultiLangSoundFile mMultiLangSoundFile;
		
		public Sound(pelvabex.util.VectorNS soundCollection, string name, string description, bool enabled, MultiLangSoundFile defaultSoundFile, bool vibrate)
		{
			mName = name;
			mInfoDescription = description;
			mEnabled = enabled;
			mDefaultSoundFile = defaultSoundFile;
			mMultiLangSoundFile = defaultSoundFile;
			// defaultSoundFile must be non-null, because its file name is read here.
			mSoundFile = defaultSoundFile.getFile();
			mVibrate = vibrate;
			// The id is the collection's size before adding, i.e. this sound's index in it;
			// without a collection the id stays 0.
			if(soundCollection != null)
			{	mId = soundCollection.size();
				soundCollection.addElement(this);
			}	
		}
		
		public virtual void fillFromHashtable(MyHashtable props)
		{
			// Any positive value counts as on, matching the 1 or 0 that toSerializedString writes.
			mEnabled = props.getInt("enabled") > 0;
			mVibrate = props.getInt("vibrate") > 0;
			string sf = props.getString("soundfile");
			// An empty soundfile value keeps the current file; a value the default recognises is
			// replaced by the default's own file name.
			if(StringEx.Length(sf) > 0)
			{	if(mDefaultSoundFile.isDefault(sf))
					sf = mDefaultSoundFile.getFile();
				mSoundFile = sf;
			}
		}
		
		public virtual string toSerializedString()
		{
			StringBuffer buf = new StringBuffer();
			// For example, id 2, enabled, not vibrating, with file "x" gives
			// "id=2;enabled=1;vibrate=0;soundfile=x".
			buf.append("id=").append(StringJava.valueOf(mId));
			buf.append(";enabled=").append(mEnabled ? "1" : "0");
			buf.append(";vibrate=").append(mVibrate ? "1" : "0");
			// This compares the string with the MultiLangSoundFile object, not with its file name.
			if(!mSoundFile.Equals(mDefaultSoundFile))
				buf.append(";soundfile=").append(mSoundFile);
			return buf.ToString();
		}
		
		public virtual void play()
		{
			try
			{
				// A disabled sound also skips vibration, because vibration is handled inside
				// playSound.
				if(!mEnabled)
					return;
				playSound(mSoundFile);
			}
			catch(System.Exception e)
			{
				// Failures are only logged, so a broken sound never interrupts the caller.
				Log.logErrorNoUi("Sound.play() fehlgeschlagen! \"" + mSoundFile + "\"", e);
			}
		}
		
		
		public virtual void playSound(string file)
		{
			// Without a sound service there is neither sound nor vibration.
			ISoundService soundService = LibMain.getContext().getSoundService();
			if(soundService != null)
			{
				// The "Keine" source skips only the sound; vibration still follows below.
				if(!file.Equals(NoSoundSource))
				{
					if(file.Equals(DefaultSoundInfo))
						soundService.playSound(AlertType.INFO);
					else if(file.Equals(DefaultSoundAlarm))
						soundService.playSound(AlertType.ALARM);
					else if(file.Equals(DefaultSoundError))
						soundService.playSound(AlertType.ERROR);
					else
					{	
						try 
						{
							// The cached player is reused only for the same file; a different file
							// disposes it and creates a new one.
							if(mPlayer != null && !file.Equals(mPlayerFile))
							{
								mPlayer.dispose();
								mPlayer = null;
							}
							if(mPlayer == null)
							{	
								mPlayer = soundService.createPlayerForFile(file);
								mPlayerFile = file;
							}	
							if(mPlayer != null)
							{
								mPlayer.play();
							}	
						}
						catch(System.Exception e)
						{
							// A player failure is logged and vibration below still runs.
							Log.logErrorNoUi("play \"" + this + "\" E: " + e.ToString());
						}	
					}	
				}
				if(mVibrate)
					soundService.playVibration();
			}
		}

		/// <summary>
		/// Releases the cached player; the next file playback creates a new one.
		/// </summary>
		public virtual void dispose()
		{
			if(mPlayer != null)
			{
				mPlayer.dispose();
				mPlayer = null;
			}
		}

    }
}
