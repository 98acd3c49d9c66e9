/*
 * Holds the fixed set of configurable notification sounds and persists their settings as a single
 * property string. The constructor registers the property, builds every Sound with the shared list
 * mAllSounds, then calls load to apply saved settings. save joins each sound's serialized form
 * with "@"; load splits that string again and matches each record to a sound by its id. Errors in
 * the constructor and in save are logged instead of thrown, so a bad stored config leaves the
 * sounds at their built-in defaults.
 */
using java;
using platform;
using System;
using shared.valderen.util;
using shared.valderen.sound;
using shared.valderen.lang;
using javax.microedition.lcdui;
using java.util;
using java.lang;
using pelvabex.util;

namespace pelvabex.sound
{
	
	public  class SoundManager : java.lang.ObjectJava
	{
		
		public const System.String PROPERTY_SOUND_CONFIG = "sound_config";
		
		/// <summary>
		/// Never added to directly here; each Sound receives this list in its constructor, and
		/// getAllSounds and thus load and save read from it.
		/// </summary>
		public VectorNS mAllSounds;
		
		public Sound GpsSignalAvailable;
		
		public Sound GpsSignalLost;
		
		public Sound TrackLost;
		
		public Sound NmsReceived;
		
		public Sound NavTurnLeft;
		
		public Sound NavTurnRight;
		
		public Sound NavTurnLeft1;
		
		public Sound NavTurnLeft2;
		
		public Sound NavTurnRight1;
		
		public Sound NavTurnRight2;
		
		// Singelton
		public static  SoundManager me = new SoundManager();
		
		private void  initMembers()
		{
			mAllSounds = new VectorNS();
			// Built-in defaults: GpsSignalAvailable and GpsSignalLost start with sound disabled,
			// the others with sound enabled, and every sound starts with vibration enabled.
			GpsSignalAvailable = new Sound(mAllSounds, StringTable.SoundGpsSignalAvailableName, StringTable.SoundGpsSignalAvailableDescription, Sound.SoundDisabled, new MultiLangSoundFile("Standard"), Sound.VibrateEnabled);
			GpsSignalLost = new Sound(mAllSounds, StringTable.SoundGpsSignalLostName, StringTable.SoundGpsSignalLostDescription, Sound.SoundDisabled, new MultiLangSoundFile("Wichtig"), Sound.VibrateEnabled);
			TrackLost = new Sound(mAllSounds, StringTable.SoundTrackLostName, StringTable.SoundTrackLostDescription, Sound.SoundEnabled, new MultiLangSoundFile("Wichtig"), Sound.VibrateEnabled);
			NmsReceived = new Sound(mAllSounds, StringTable.SoundNmsReceivedName, StringTable.SoundNmsReceivedDescription, Sound.SoundEnabled, new MultiLangSoundFile("Alarm"), Sound.VibrateEnabled);
			// Each navigation sound lists one entry with a null language and one with "de", and
			// MultiLangSoundFile decides which one is used.
			NavTurnLeft = new Sound(mAllSounds, StringTable.mNavTurnLeft, StringTable.mNavTurnLeft_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_left_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_left_de.mp3")}), Sound.VibrateEnabled);
			NavTurnRight = new Sound(mAllSounds, StringTable.mNavTurnRight, StringTable.mNavTurnRight_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_right_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_right_de.mp3")}), Sound.VibrateEnabled);
			// NavTurnLeft1 and NavTurnLeft2 reuse NavTurnLeft's English file; only their "de"
			// files differ.
			NavTurnLeft1 = new Sound(mAllSounds, StringTable.mNavTurnLeft1, StringTable.mNavTurnLeft1_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_left_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_left_1_de.mp3")}), Sound.VibrateEnabled);
			NavTurnLeft2 = new Sound(mAllSounds, StringTable.mNavTurnLeft2, StringTable.mNavTurnLeft2_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_left_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_left_2_de.mp3")}), Sound.VibrateEnabled);
			
			NavTurnRight1 = new Sound(mAllSounds, StringTable.mNavTurnRight1, StringTable.mNavTurnRight1_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_right_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_right_1_de.mp3")}), Sound.VibrateEnabled);
			NavTurnRight2 = new Sound(mAllSounds, StringTable.mNavTurnRight2, StringTable.mNavTurnRight2_Desc, Sound.SoundEnabled, new MultiLangSoundFile(new MultiLangSoundFile.Rec[]{new MultiLangSoundFile.Rec(null, "turn_right_en.mp3"), new MultiLangSoundFile.Rec("de", "turn_right_2_de.mp3")}), Sound.VibrateEnabled);
		}
		
		public SoundManager()
		{
			// Must run before load, because load looks up sounds by id in the list filled here.
			initMembers();
			try
			{
				PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_SOUND_CONFIG, "", PropertyTypeInfo.NoGrp);
				load();
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("SoundManager() - " + e);
			}
		}
		
		/// <summary> load config on startup</summary>
		public virtual void  load()
		{
			// An empty config string yields no tokens, leaving every sound at the defaults set in
			// initMembers.
			StringTokenizer st = new StringTokenizer(PropertyManagerMe.getInstance().getProperty(PROPERTY_SOUND_CONFIG), "@");
			Hashtable id2Sound = new Hashtable();
			
			for (System.Collections.IEnumerator iter = getAllSounds().GetEnumerator(); iter.MoveNext(); )
			{
				Sound sound = (Sound) iter.Current;
				// Only sounds with a non-negative id can be restored; if two sounds share an id,
				// the later one replaces the earlier in the lookup.
				if (sound.mId >= 0)
				{
					id2Sound.put(new Integer(sound.mId), sound);
				}
			}
			
			while (st.hasMoreTokens())
			{
				// Each "@"-separated token is parsed into a hashtable that must hold an "id"
				// entry.
				MyHashtable mSoundHashtable = new MyHashtable(st.nextToken());
				int id = mSoundHashtable.getInt("id");
				Sound sound = (Sound) id2Sound.get(new Integer(id));
				// Records whose id matches no current sound are skipped, so stale entries in the
				// stored string do no harm.
				if (sound != null)
				{
					sound.fillFromHashtable(mSoundHashtable);
				}
			}
		}
		
		/// <summary> save config after changing</summary>
		public virtual void  save()
		{
			try
			{
				StringBuffer sbTemp = new StringBuffer();
				
				for (System.Collections.IEnumerator iter = getAllSounds().GetEnumerator(); iter.MoveNext(); )
				{
					Sound sound = (Sound) iter.Current;
					// The separator goes only between records, so three sounds serialize as
					// "a@b@c" with no leading or trailing "@".
					if (sbTemp.Length() > 0)
					{
						sbTemp.append("@");
					}
					sbTemp.append(sound.toSerializedString());
				}
				// Every sound is written, including ones with a negative id that load will not
				// read back.
				PropertyManagerMe.getInstance().setProperty(PROPERTY_SOUND_CONFIG, sbTemp.ToString());
				
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("SoundManager.save() - " + e);
			}
		}
		
		/// <summary> get all available Sounds</summary>
		public virtual Sound[] getAllSounds()
		{
			// A fresh array is returned, so callers can iterate it while the list itself stays
			// unchanged.
			Sound[] ret = new Sound[mAllSounds.size()];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = (Sound) mAllSounds.elementAt(i);
			}
			return ret;
		}
	}
}
