/*
 * Shows one form row per sound so the user can switch each sound on or off and, when the sound
 * service can record, play or vibrate, open a detail view. The constructor turns every sound into
 * a choice group, a description and a spacer, and keys all three items to their sound in a hash
 * table that the listeners later read. Ticking a choice group sets the sound's enabled flag, saves
 * the sound manager and plays the sound when it was switched on.
 */
using java.lang;
using java.util;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using platform.services;
using pelvabex.gui;

namespace pelvabex.sound
{
	public class SoundListView : FormLegacy, CommandListener, ItemStateListener, ItemCommandListener
	{
	  public Hashtable mItem2SoundHash;
	  public SoundView mSoundDetailView;
	  public Displayable mPreviousDisplayable;

		public static Command CmdDetails = new ItemButtonCommand(">", Command.OK);

        private void initMembers()
        {
            mItem2SoundHash = new Hashtable();
        }

		public SoundListView(shared.valderen.sound.Sound[] sounds):base(shared.valderen.lang.StringTable.SoundViewTitle)
		{

          initMembers();

		  // The screen shown at construction time is the one Back returns to, not whatever is
		  // current when this form is later shown.
		  mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
		  addCommand(GuiMaster.BACK_CMD);
		  setCommandListener(this);
		  setItemStateListener(this);

		  shared.valderen.services.ISoundService soundService = ServiceManager.me().getSoundService();
		  // With no sound service all three capabilities are false, so the details command is left
		  // off every row.
		  bool canRecordFiles = soundService != null && soundService.canRecordFiles();
		  bool canPlayFiles = soundService != null && soundService.canPlayFiles();
		  bool canVibrate = soundService != null && soundService.canVibrate();
		  bool soundDetailsAvailable = canRecordFiles || canPlayFiles || canVibrate;
		  for (int i = 0; i < sounds.Length; i++)
		  {
			Item[] items = convertSound2Item(soundDetailsAvailable, sounds[i]);
			for (int j = 0; j < items.Length; j++)
			{
			  append(items[j]);
			  // Every item of a sound is mapped, not only the choice group, so a lookup from any
			  // of its items finds the sound.
			  mItem2SoundHash.put(items[j], sounds[i]);
			}
		  }
		}

		public virtual void commandAction(Command c, Displayable disp)
		{
		  if (c == GuiMaster.BACK_CMD)
		  {
			GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
		  }
		}

		public virtual void commandAction (Command c, Item item)
		{
		  if (c == CmdDetails)
		  {
			shared.valderen.sound.Sound sound = (shared.valderen.sound.Sound) mItem2SoundHash.get(item);
			if (sound != null)
			{
			  mSoundDetailView = new SoundView(this,sound);
			  GuiMaster.getDefaultDisplay().setCurrent(mSoundDetailView);
			}
		  }
		}

		public virtual void itemStateChanged(Item item)
		{
		  if (item is ChoiceGroup)
		  {
			ChoiceGroup cg = (ChoiceGroup) item;
			shared.valderen.sound.Sound sound = (shared.valderen.sound.Sound) mItem2SoundHash.get(item);
			if (sound != null)
			{
			  // The choice group holds a single element, the sound's name, so index 0 is its tick
			  // box.
			  sound.mEnabled = cg.isSelected(0);
			  SoundManager.me.save();
			  if (sound.mEnabled)
			  {
				sound.play();
			  }
			}
		  }
		}

		public virtual Item[] convertSound2Item(bool soundDetailsAvailable, shared.valderen.sound.Sound sound)
		{
		  ChoiceGroup cg = new ChoiceGroup("", 3, new string[] {sound.mName}, null);
		  cg.setItemCommandListener(this);
		  if (sound.mEnabled)
		  {
			cg.setSelectedIndex(0, true);
		  }
		  StringItem si = new StringItem("", sound.mInfoDescription);

		  if (soundDetailsAvailable)
		  {
			cg.addCommand(CmdDetails);
		  }

		  return new Item[] {cg, si, new Spacer(5, 5)};
		}
	}

}
