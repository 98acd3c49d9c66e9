/*
 * Edit screen for one Sound, showing its file, a vibrate switch and buttons to choose, record,
 * play and reset the file, depending on what the sound service reports. Every file change goes
 * through updateSoundFile, which calls mSound.dispose(), shows a shortened path, stores the file,
 * shows or hides the reset button and saves all sounds via SoundManager.me. Choosing uses a
 * SoundFileDialog and recording a SoundFileRecordView; both are created once on first use and lead
 * back to this form. A finished recording reaches updateSoundFile through GuiMaster.callSerially,
 * and vibrate changes are saved at once from itemStateChanged.
 */
using System;
using java;
using shared.valderen.sound;
using shared.valderen.util;
using shared.valderen.lang;
using Displayable = javax.microedition.lcdui.Displayable;
using FormLegacy = javax.microedition.lcdui.FormLegacy;
using Command = javax.microedition.lcdui.Command;
using CommandListener = javax.microedition.lcdui.CommandListener;
using Hashtable = java.util.Hashtable;
using Item = javax.microedition.lcdui.Item;
using ItemStateListener = javax.microedition.lcdui.ItemStateListener;
using TextField = javax.microedition.lcdui.TextField;
using ChoiceGroup = javax.microedition.lcdui.ChoiceGroup;
using __Runnable = java.lang.Runnable;
using CharacterJava = java.lang.CharacterJava;
using ISoundService = shared.valderen.services.ISoundService;
using shared.valderen.microedition.lcdui;
using platform.services;
using pelvabex.gui;
using pelvabex.apps.common;

namespace pelvabex.sound
{
	
	public  class SoundView:FormLegacy, ItemStateListener, CommandListener
	{
		/// <summary>
		/// Shown only when the service can play files, so chooseSoundFile can assume a sound
		/// service exists.
		/// </summary>
		public class ChooseFileButton:SimpleButton
		{
			private void  InitBlock(SoundView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public ChooseFileButton(System.String text, SoundView enclosingInstance):base(text)
			{
				InitBlock(enclosingInstance);
			}
			public ChooseFileButton(System.String text, System.String extra, SoundView enclosingInstance):base(text, extra)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onClick()
			{
				Enclosing_Instance.chooseSoundFile();
			}
		}
		public class RecordButton:SimpleButton
		{
			private void  InitBlock(SoundView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public RecordButton(System.String text, SoundView enclosingInstance):base(text)
			{
				InitBlock(enclosingInstance);
			}
			public RecordButton(System.String text, System.String extra, SoundView enclosingInstance):base(text, extra)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onClick()
			{
				Enclosing_Instance.recordSoundFile();
			}
		}
		public class PlayButton:SimpleButton
		{
			private void  InitBlock(SoundView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public PlayButton(System.String text, SoundView enclosingInstance):base(text)
			{
				InitBlock(enclosingInstance);
			}
			public PlayButton(System.String text, System.String extra, SoundView enclosingInstance):base(text, extra)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onClick()
			{
				// mEnabled is forced to true only around play() and then set back, so a preview
				// leaves the user's stored on/off choice unchanged.
				bool oldEnabledState = Enclosing_Instance.mSound.mEnabled;
				Enclosing_Instance.mSound.mEnabled = true;
				Enclosing_Instance.mSound.play();
				Enclosing_Instance.mSound.mEnabled = oldEnabledState;
			}
		}
		public class ResetButton:SimpleButton
		{
			private void  InitBlock(SoundView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public ResetButton(System.String text, SoundView enclosingInstance):base(text)
			{
				InitBlock(enclosingInstance);
			}
			public ResetButton(System.String text, System.String extra, SoundView enclosingInstance):base(text, extra)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onClick()
			{
				// Passing the default file makes updateSoundFile find file equal to default, so
				// the reset button removes itself.
				Enclosing_Instance.updateSoundFile(Enclosing_Instance.mSound.mDefaultSoundFile.getFile());
			}
		}
		
		public static Command CmdSelect = new Command("Auswahl", Command.HELP, 1);
		
		/// <summary>
		/// Hashtable holding references from the FormLegacy-Items to hack the sound item mapping.
		/// </summary>
		public Hashtable mItem2SoundHash;
		
		/// <summary>
		/// The previous indisplay of the sound screen (usually the sound list).
		/// </summary>
		public Displayable mPreviousDisplayable;
		
		public Sound mSound;
		
		public ChoiceGroup mEnabled;
		
		public TextField mSoundFile;
		
		public ChoiceGroup mVibrate;
		
		/// <summary>
		/// -1 means no reset button is on the form; otherwise it holds the index append returned
		/// for that button.
		/// </summary>
		public int mButtonDefaultIndex;
		
		public FileDialog mFileSelection;
		
		public SoundRecordView mRecordView;
		private void  initMembers()
		{
			mItem2SoundHash = new Hashtable();
			mButtonDefaultIndex = - 1;
		}
		
		/// <param name="previousDisplayable">Displayable which will be notified when this view finishes
		/// (call back by setting display back to it)</param>
		/// <param name="sound">Sound which can be configured with this view</param>
		public SoundView(Displayable previousDisplayable, Sound sound):base(sound.mName)
		{
			
			initMembers();
			mSound = sound;
			mPreviousDisplayable = previousDisplayable;
			
			// Create the UI
			//
			// Buttons
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
			setItemStateListener(this);
			
			ISoundService soundService = ServiceManager.me().getSoundService();
			// Each capability counts as false when there is no sound service at all.
			bool recordAvailable = (soundService != null) && soundService.canRecordFiles();
			bool playAvailable = (soundService != null) && soundService.canPlayFiles();
			bool vibrateAvailable = (soundService != null) && soundService.canVibrate();
			
			// These controls only make sense if the sound service can actually play back sounds
			if (playAvailable || recordAvailable)
			{
				// Text box of the sound file
				mSoundFile = new TextField(StringTable.mSoundsSource, "", 100, TextField.UNEDITABLE);
				append(mSoundFile);
			}
			
			// Is vibrate supported on this handset?
			if (vibrateAvailable)
			{
				// Vibrate on/off
				mVibrate = new ChoiceGroup("", 3, new System.String[]{StringTable.mSoundsViewVibrate}, null);
				// Index 0 is the single vibrate entry, so its checked state mirrors
				// sound.mVibrate.
				mVibrate.setSelectedIndex(0, sound.mVibrate);
				append(mVibrate);
			}
			
			if (playAvailable)
			{
				// Select sound button (only if the service can play sounds)
				append(new ChooseFileButton(StringTable.mSoundsViewSelect, this));
			}
			
			if (recordAvailable)
			{
				// Select recording button (only if the service can record sounds)
				append(new RecordButton(StringTable.mSoundsViewRecord, this));
			}
			
			// Play button
			append(new PlayButton(StringTable.mSoundsViewPlay, this));
			
			// Fills the text field and decides on the reset button for the sound's current file.
			if (playAvailable || recordAvailable)
			{
				// Update controls
				updateSoundFile(sound.mSoundFile);
			}
		}
		
		public virtual void  commandAction(Command c, Displayable disp)
		{
			if (c == GuiMaster.BACK_CMD)
			{
				GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
			}
		}
		
		public virtual void  itemStateChanged(Item item)
		{
			if (item == mVibrate)
			{
				// Only the vibrate group is handled; save rewrites the config of every sound, not
				// just this one.
				mSound.mVibrate = mVibrate.isSelected(0);
				SoundManager.me.save();
			}
		}
		
		/// <summary> little helper</summary>
		public static System.String removeFolderFromFile(System.String fileUrl)
		{
			try
			{
				// Compared in lower case, so the app directory matches regardless of letter case.
				System.String appDir = System.StringEx.toLowerCase(StringHelper.removeFileUrlPrefix(Application.getInstance().getDirectory("app")));
				fileUrl = StringHelper.removeFileUrlPrefix(fileUrl);
				// Example: with appDir "e:/myapp" and file "E:/MyApp/sounds/beep.mp3", cutting
				// appDir's length leaves "/sounds/beep.mp3", then 8 characters are cut to give
				// "beep.mp3". Files outside the app directory keep their full path, minus the URL
				// prefix.
				if ((System.StringEx.startsWith(System.StringEx.toLowerCase(fileUrl), appDir)))
				{
					fileUrl = System.StringEx.substring(fileUrl, System.StringEx.Length(appDir));
					// Unlike the directory check, these "sounds/" prefix checks are
					// case-sensitive.
					if ((System.StringEx.startsWith(fileUrl, "/sounds/")))
					{
						fileUrl = System.StringEx.substring(fileUrl, 8);
					}
					else if ((System.StringEx.startsWith(fileUrl, "sounds/")))
					{
						fileUrl = System.StringEx.substring(fileUrl, 7);
					}
				}
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("removeFolderFromFile " + e);
			}
			// If an exception occurs, whatever state fileUrl had reached at that point is
			// returned.
			return fileUrl;
		}
		
		/// <summary> set nice looking filename to mFileControl</summary>
		public virtual void  updateSoundFile(System.String file_name)
		{
			mSound.dispose();
			mSoundFile.setString(removeFolderFromFile(file_name));
			mSound.mSoundFile = file_name;
			// The reset button is shown only while the stored file differs from the sound's
			// default file.
			enabledButtonDefault(!(mSound.mSoundFile.Equals(mSound.mDefaultSoundFile.getFile())));
			SoundManager.me.save();
		}
		
		/// <summary> create show/hide reset button</summary>
		public virtual void  enabledButtonDefault(bool f)
		{
			if (f)
			{
				if (mButtonDefaultIndex < 0)
				{
					// append returns the item's form index, which delete later uses to remove the
					// same button.
					mButtonDefaultIndex = append(new ResetButton(StringTable.mSoundsViewReset, this));
				}
			}
			else if (mButtonDefaultIndex >= 0)
			{
				delete(mButtonDefaultIndex);
				mButtonDefaultIndex = -1;
			}
		}
		
		public virtual void  recordSoundFile()
		{
			mSound.dispose();
			// prepare record view
			System.String defaultFileName = createFileNameFromStringCamelcased(mSound.mName);
			// The record view is built once and reused, so the default name computed above only
			// takes effect on the first call.
			if (mRecordView == null)
			{
				// This form is passed as the previous displayable, so Back on the record screen
				// returns here.
				mRecordView = new SoundFileRecordView(this, defaultFileName, this);
			}
			GuiMaster.getDefaultDisplay().setCurrent(mRecordView);
		}
		
		/// <summary> Replace all Umlauts and create camelcased names like AllThingsCamelCased </summary>
		public static System.String createFileNameFromStringCamelcased(System.String str)
		{
			int len = System.StringEx.Length(str);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Starts true so the first emitted character is upper case.
			bool toggle = true;
			for (int i = 0; i < len; i++)
			{
				char c = System.StringEx.charAt(str, i);
				System.String s = "";
				switch (c)
				{
					
					// German umlauts and ß become two ASCII letters.
					case 'ß': 
						s = "ss";
						break;
					
					case 'Ä': 
						s = "ae";
						break;
					
					case 'ä': 
						s = "ae";
						break;
					
					case 'Ö': 
						s = "oe";
						break;
					
					case 'ö': 
						s = "oe";
						break;
					
					case 'Ü': 
						s = "ue";
						break;
					
					case 'ü': 
						s = "ue";
						break;
					
					// Separators emit nothing and only mark that the next emitted text begins
					// upper case.
					case ' ': 
						toggle = true;
						break;
					
					case '.': 
						toggle = true;
						break;
					
					case '-': 
						toggle = true;
						break;
					
					case ':': 
						toggle = true;
						break;
					
					// ASCII letters and digits are lowered; every other character is dropped
					// without affecting the toggle, and a digit after a separator uses up the
					// toggle unchanged.
					default: 
						if ((('A' <= c) && (c <= 'Z')) || (('a' <= c) && (c <= 'z')) || (('0' <= c) && (c <= '9')))
						{
							s = CharacterJava.toLowerCase(c) + "";
						}
						break;
					
				}
				// Example: "Kurs ändern" gives "K"+"urs", the space sets toggle, "ä" becomes "Ae",
				// then "ndern", so the result is "KursAendern".
				if (toggle)
				{
					if (System.StringEx.Length(s) >= 2)
					{
						// For a two-letter replacement only the first letter is raised, so "ae"
						// becomes "Ae".
						s = CharacterJava.toUpperCase(System.StringEx.charAt(s, 0)) + System.StringEx.substring(s, 1);
						toggle = false;
					}
					else if (System.StringEx.Length(s) >= 1)
					{
						s = System.StringEx.toUpperCase(s);
						toggle = false;
					}
				}
				sb.Append(s);
			}
			// An empty input, or one with no letters, digits or umlauts, yields an empty string.
			return sb.ToString();
		}
		
		/// <summary> choose sound file for this sound</summary>
		public virtual void  chooseSoundFile()
		{
			mSound.dispose();
			Displayable popup = this;
			// The dialog is built once and reused on later calls.
			if (mFileSelection == null)
			{
				try
				{
					/*
					* get default sound extension
					*/
					System.String soundRecordingExtension = ServiceManager.me().getSoundService().getDefaultRecordingFileExtension();
					
					System.String path = Application.getInstance().getDirectory("sounds");
					
					// Accepts mp3, wav and the service's own recording extension; popup is this
					// form, so hide returns here.
					mFileSelection = new SoundFileDialog(StringTable.mSoundsViewSelectAudio, path, 31, new System.String[]{"mp3", "wav", soundRecordingExtension}, popup, this);
					mFileSelection.setAdditionalEntries(new System.String[]{"Keine"});
				}
				catch (System.Exception e)
				{
					Log.logError("Datei wählen", e);
				}
			}
			mFileSelection.showDisplayable();
		}
		/// <summary>
		/// Forwards a finished recording to the enclosing SoundView.
		/// </summary>
		public class SoundFileRecordView:SoundRecordView
		{
			private void  InitBlock(SoundView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public SoundFileRecordView(Displayable previousDisplayable, System.String defaultFileName, SoundView enclosingInstance):base(previousDisplayable, defaultFileName)
			{
				InitBlock(enclosingInstance);
			}
			override public void  onFileRecorded(System.String recordedFile)
			{
				// The update is queued through GuiMaster.callSerially rather than run directly
				// inside stopRecord.
				GuiMaster.callSerially(new RecordedFileUpdater(recordedFile, Enclosing_Instance));
			}
			public class RecordedFileUpdater:__Runnable
			{
				private void  InitBlock(System.String recordedFile, SoundView enclosingInstance)
				{
					this.recordedFile = recordedFile;
					this.enclosingInstance = enclosingInstance;
				}
				private System.String recordedFile;
				private SoundView enclosingInstance;
				public SoundView Enclosing_Instance
				{
					get
					{
						return enclosingInstance;
					}
					
				}
				public RecordedFileUpdater(System.String recordedFile, SoundView enclosingInstance)
				{
					InitBlock(recordedFile, enclosingInstance);
				}
				
				public virtual void  run()
				{
					Enclosing_Instance.updateSoundFile(recordedFile);
				}
			}
		}
		public class SoundFileDialog:FileDialog
		{
			private void  InitBlock(Displayable popup, SoundView enclosingInstance)
			{
				this.popup = popup;
				this.enclosingInstance = enclosingInstance;
			}
			private Displayable popup;
			private SoundView enclosingInstance;
			public SoundView Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public SoundFileDialog(System.String title, System.String path, Displayable popup, SoundView enclosingInstance):base(title, path)
			{
				InitBlock(popup, enclosingInstance);
			}
			public SoundFileDialog(System.String title, System.String path, int mask, System.String[] extensions, Displayable popup, SoundView enclosingInstance):base(title, path, mask, extensions)
			{
				InitBlock(popup, enclosingInstance);
			}
			public SoundFileDialog(System.String title, System.String path, int mask, System.String[] extensions, FileDetailView detailView, Command[] commands, Displayable popup, SoundView enclosingInstance):base(title, path, mask, extensions, detailView, commands)
			{
				InitBlock(popup, enclosingInstance);
			}
			/// <summary>
			/// Returns the display to the form given at construction instead of the dialog's own
			/// default.
			/// </summary>
			override public void  hide()
			{
				GuiMaster.getDefaultDisplay().setCurrent(popup);
			}
			override public void  onFileSelected(System.String file_name)
			{
				SoundFileDialog This = this;
				// The choice is stored and saved before the dialog closes.
				Enclosing_Instance.updateSoundFile(file_name);
				This.hide();
			}
			/// <summary>
			/// Extra dialog commands are accepted but have no effect here.
			/// </summary>
			override public void  onCommandAction(Command c, System.String file_name)
			{
			}
		}
	}
}
