/*
 * Represents one configurable notification sound: whether it plays, whether it vibrates and which
 * file it uses. The constructor registers the instance in a shared collection and uses its
 * position there as mId. Settings are loaded by fillFromHashtable and serialized by
 * toSerializedString. play hands mSoundFile to playSound, which maps reserved names to standard
 * alert types. For other names it keeps one cached player per file until dispose or a change of
 * file releases it.
 */
using System;
using java.io;
using valderen.services;
using pelvabex.lang;
using pelvabex.util;
using valderen.util;
using valderen.@base;
namespace pelvabex.sound {
	public class Sound : ObjectJava {
		/// <summary>
		/// These four names are reserved: playSound matches them before treating a value as a file
		/// path.
		/// </summary>
		public const String NoSoundSource="Keine";
		public const String DefaultSoundInfo="Standard";
		public const String DefaultSoundAlarm="Alarm";
		public const String DefaultSoundError="Wichtig";
		public static bool			SoundEnabled=true;
		public static bool			SoundDisabled=false;
		public static bool			VibrateEnabled=true;
		public static bool			VibrateDisabled=false;

		public int							mId;
		public String						mName;
		public String						mInfoDescription;
		public		bool				mEnabled;
		public	MultiLangSoundFile	mDefaultSoundFile;
		public String					mSoundFile;
		public	bool					mVibrate;
		public	ISoundPlayer	mPlayer;
		public	String			mPlayerFile;
		public	MultiLangSoundFile	mMultiLangSoundFile;	
	 
		public Sound(VectorNS soundCollection, String name,String description, bool enabled,
			MultiLangSoundFile defaultSoundFile, bool vibrate)
		{
			mName=name;
			mInfoDescription=description;
			mEnabled=enabled;
			mDefaultSoundFile=defaultSoundFile;
			mMultiLangSoundFile=defaultSoundFile;
			mSoundFile=defaultSoundFile.getFile();
			mVibrate=vibrate;
			if (soundCollection!=null)
			{
				// mId is the index this sound takes in soundCollection; with a null collection it
				// keeps the default 0.
				mId=soundCollection.size();
				soundCollection.addElement(this);
			}
		}
		public virtual void fillFromHashtable(MyHashtable props)
		{
			// A flag counts as set when its value is greater than 0, which matches the 1/0 that
			// toSerializedString writes.
			mEnabled=(props.getInt("enabled")>0);
			mVibrate=(props.getInt("vibrate")>0);
			String file=props.getString("soundfile");
			// An empty soundfile keeps the current file. A value that the default file accepts as
			// its own is replaced by that default's file name.
			if (file.Length>0)
			{
				if (mDefaultSoundFile.isDefault(file)) file=mDefaultSoundFile.getFile();
				mSoundFile=file;
			}
		}
		public virtual String toSerializedString()
		{
			StringBuffer sb=new StringBuffer();
			sb.append("id=").append(StringJava.valueOf(mId));
			sb.append(";enabled=").append((mEnabled)?"1":"0");
			sb.append(";vibrate=").append((mVibrate)?"1":"0");
			if (!mSoundFile.Equals(mDefaultSoundFile))
				sb.append(";soundfile=").append(mSoundFile);
			return sb.ToString();
		}
		public virtual void play()
		{
			try
			{
				if (!mEnabled) return;
				playSound(mSoundFile);
			}
			catch(Exception err)
			{
				Log.logErrorNoUi("Sound.play() fehlgeschlagen! \""+mSoundFile+"\"", err);
			}
		}
		public virtual void playSound(String file)
		{
			ISoundService sound=ServiceManager.me().getSoundService();
			if (sound!=null)
			{
				// NoSoundSource plays nothing but still lets the vibration below run.
				if (!file.Equals(NoSoundSource))
					if (file.Equals(DefaultSoundInfo)) sound.playSound(javax.microedition.lcdui.AlertType.INFO);
					else if (file.Equals(DefaultSoundAlarm))sound.playSound(javax.microedition.lcdui.AlertType.ALARM);
					else if (file.Equals(DefaultSoundError))sound.playSound(javax.microedition.lcdui.AlertType.ERROR);
					else
					{
						try
						{
							// The player is reused while the file stays the same. A different file
							// disposes the old player first, so at most one player is held.
							if (mPlayer!=null && !file.Equals(mPlayerFile))
							{
								mPlayer.dispose();
								mPlayer=null;
							}
							if (mPlayer==null)
							{
								// If no player is created, nothing plays and mPlayer stays null,
								// so the next call tries again.
								mPlayer=sound.createPlayerForFile(file);
								mPlayerFile=file;
							}
							if (mPlayer!=null) mPlayer.play();
						} catch (Exception err)
						{
							Log.logErrorNoUi("play \""+this+"\" E: "+err);
						}
					}
				// Vibration runs after any of the sound branches, but only when a sound service
				// exists.
				if (mVibrate) sound.playVibration();
			}
		}
		public virtual void  dispose()
		{
			// Releases the cached player; a later playSound creates a new one.
			if (mPlayer!=null)
			{
				mPlayer.dispose();
				mPlayer=null;
			}
		}
	}
}
