/*
 * Shows an info form that can ask the user to vote and then lists the release notes of each
 * version. checkVoting keeps a counter in the VOTING property to decide when the form should ask.
 * disableVoting stores -1 there to stop asking. The form handles its own commands: voting opens an
 * external page through AlertBox.showIntent and stops further requests, declining only stops them,
 * and any other command ends in onCloseVoting.
 */
namespace pelvabex.util
{
	using System;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using CommandListener = javax.microedition.lcdui.CommandListener;
	using AlertBox = pelvabex.gui.AlertBox;
	using Command = javax.microedition.lcdui.Command;
	using Displayable = javax.microedition.lcdui.Displayable;
	using FormLegacy = javax.microedition.lcdui.FormLegacy;
	using Spacer = javax.microedition.lcdui.Spacer;
	using StringTable = shared.valderen.lang.StringTable;
	using Log = shared.valderen.util.Log;
	using SimpleButton = shared.valderen.microedition.lcdui.SimpleButton;
	using Platform = valderen.platform.Platform;
    using Voting_VersionInfo = pelvabex.util.ReleaseNotesManager.VersionInfo;

	/// <summary>
	/// Voting presented to the user. 
	/// </summary>
	public class Voting : FormLegacy, CommandListener
	{
		public static Command DO_NOT_VOTE = new Command(StringTable.mNo, Command.BACK, 0);

		public static Command VOTE_NOW = new Command(StringTable.mYes, Command.OK, 1);

		public static Command LATER = new Command(StringTable.mLater, Command.SCREEN, 2);

		public static Command OK = new Command(StringTable.mOk, Command.OK, 0);

		public const string PROPERTY_VOTING_COUNT = "VOTING";

		public const int VOTING_MAX = 3;

		public const int VOTING_DISABLE = -1;

		/// <summary>
		/// Returns true on every third call, counting from the stored value. With 0 stored it
		/// returns true and stores 1, returns false at 1 and 2, and returns true again at 3.
		/// hasUpdate resets the count to 0, so the request shows right after an update. A stored -1
		/// returns false and is left unchanged. If reading the counter throws, nothing is stored
		/// and false is returned.
		/// </summary>
		public static bool checkVoting(bool hasUpdate)
		{
			bool result = false;
			int count = 0;

			try
			{
				count = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_VOTING_COUNT);
				if (count != VOTING_DISABLE)
				{
					if (hasUpdate)
					{
						count = 0;
					}

					if ((count % VOTING_MAX) == 0)
					{
						result = true;
					}

					count++;

					try
					{
						PropertyManagerMe.getInstance().setProperty(PROPERTY_VOTING_COUNT, java.lang.StringJava.valueOf(count));
					}
					catch (Exception ex)
					{
						// Ignore, not so important
						Log.logErrorNoUi("Store voting failed " + count + " / " + ex.Message, ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Ignore, not so important
				Log.logErrorNoUi("Store voting failed " + count + " / " + ex.Message, ex);
			}

			return result;

		}

		/// <summary>
		/// Stores VOTING_DISABLE, after which checkVoting returns false on every call. A failed
		/// write is ignored.
		/// </summary>
		public static void disableVoting(bool temporary)
		{
			try
			{
				PropertyManagerMe.getInstance().setProperty(PROPERTY_VOTING_COUNT, java.lang.StringJava.valueOf(VOTING_DISABLE));
			}
			catch (Exception)
			{
				// Ignore
			}
		}

		public Voting(bool enable) : this(enable, null, null)
		{
		}

		/// <summary>
		/// The base form receives getVotingMessage as its text, which is null on the isIphone
		/// platform. There fillVoting adds the text and a button instead, and only OK is offered.
		/// Build info, when given, and then the release notes follow the voting content.
		/// </summary>
		public Voting(bool enable, string buildInfoTitle, string buildInfo) : base(StringTable.mApeMapInfos, getVotingMessage(enable))
		{

			setIcon(Icons.getIcon("ape.svg"));
			setCommandListener(this);

			if (enable)
			{
				if (isIphone())
				{
					addCommand(OK);
					fillVoting();
				}
				else
				{
					addCommand(DO_NOT_VOTE);
					addCommand(LATER);
					addCommand(VOTE_NOW);
				}
			}
			else
			{
				addCommand(OK);
			}

			if (buildInfoTitle != null)
			{
				append(new Spacer(buildInfoTitle));
				append(buildInfo);
			}

			fillVersions();

		}


		public virtual void fillVoting()
		{
			append(StringTable.mVotingMessage);

			append(new VoteNowButton(StringTable.mVoteNow, this));
		}


		public static string getVotingMessage(bool enabled)
		{
			if (enabled && !isIphone())
			{
				return StringTable.mVotingMessage;
			}
			else
			{
				return null;
			}
		}

		public static bool isIphone()
		{
			return Platform.Instance.isIphone();
		}

		public virtual void fillVersions()
		{
			ReleaseNotesManager releaseNotes = new ReleaseNotesManager();

			foreach (Voting_VersionInfo info in releaseNotes.getVersions())
			{
				append(new Spacer(StringTable.mVersionInfo + " " + info.getVersion()));
				append(info.getLinesAsString());
			}
		}


		/// <summary>
		/// Switches the display back to the layer canvas before acting. VOTE_NOW and DO_NOT_VOTE
		/// return without calling onCloseVoting. Every other command, including LATER and OK, ends
		/// in onCloseVoting and leaves the checkVoting counter unchanged.
		/// </summary>
		public virtual void commandAction(Command c, Displayable d)
		{
			GuiMaster.setLayerCanvasDisplay();

			if (c == VOTE_NOW)
			{
				startVoting();
				return;
			}
			else if (c == DO_NOT_VOTE)
			{
				disableVoting(true);
				return;
			}

			// later will vote next time, just handle as ok
			onCloseVoting();
		}


		/// <summary>
		/// Disables voting right after opening the page, so the form does not ask again.
		/// </summary>
		public virtual void startVoting()
		{
			AlertBox.showIntent("market://details?id=pelvabex.apps.navBrowser");
			disableVoting(true);
		}

		/// <summary>
		/// Empty hook for subclasses, called when the form is closed without voting or declining.
		/// </summary>
		public virtual void onCloseVoting()
		{
		}

		/// <summary>
		/// Button used in the isIphone layout; a click votes through the owning form, just as
		/// VOTE_NOW does.
		/// </summary>
		public class VoteNowButton : SimpleButton
		{
			private Voting mVoting;

			public VoteNowButton(string label, Voting voting) : base(label)
			{
				mVoting = voting;
			}

			public VoteNowButton(string label, string text, Voting voting) : base(label, text)
			{
				mVoting = voting;
			}

			public override void onClick()
			{
				mVoting.startVoting();
			}
		}
	}
}
