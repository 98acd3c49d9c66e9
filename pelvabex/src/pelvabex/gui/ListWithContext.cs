/*
 * Keeps a list whose rows each carry a caller-supplied context object, stored in mItemContexts
 * under the index that appendEx returns. appendAsync wraps its arguments in an AppendRunnable and
 * queues it through GuiMaster.callSerially. That runnable later calls appendExInternal to build
 * the row.
 */
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using java.lang;
using java.util;

namespace pelvabex.gui
{
	public class ListWithContext : RichList
	{
		public ListWithContext(string title, int listType) : base(title, listType)
		{
			initMembers();
		}

		public virtual void appendAsync(string stringPart, Image imagePart, 
			object context, bool options, FileDetailView view, Command[] commands)
		{
			GuiMaster.callSerially(new AppendRunnable(commands, view, options, context, imagePart, stringPart, this));
		}

		public class AppendRunnable : java.lang.Runnable
		{
			public AppendRunnable(Command[] commands, FileDetailView view, bool options, object context, Image imagePart, string stringPart, ListWithContext This_xx_ListWithContext_0)
			{
				this.commands = commands;
				this.view = view;
				this.options = options;
				this.context = context;
				this.imagePart = imagePart;
				this.stringPart = stringPart;
				this.This_xx_ListWithContext_0 = This_xx_ListWithContext_0;
			}

			private Command[] commands;
			private FileDetailView view;
			private bool options;
			private object context;
			private Image imagePart;
			private string stringPart;
			private ListWithContext This_xx_ListWithContext_0;

			
			public virtual void  run()
			{
				This_xx_ListWithContext_0.appendExInternal(stringPart, imagePart, context, options, view, commands);
			}
		}

		public virtual void appendExInternal(string stringPart, Image imagePart, 
			object context, bool options, FileDetailView view, Command[] commands)
		{
			// With a view, the row's name and detail come from it; without one, the raw string
			// becomes the name and the detail is empty.
			ListItem item =
				view != null ?
				  new ListItem(view.getName(stringPart), imagePart, view.getDetail(stringPart), -1, true) :
				  new ListItem(stringPart, imagePart, "", -1, true);
			
			// Supplying commands marks the row as having options and attaches those commands to
			// it.
			if (commands != null)
			{
				item.mOptions = true;
				item.mCommands = commands;
			}
			
			int i = appendEx(item);
			// The Integer key matches the one getContext builds, so a lookup by element number
			// finds this entry; an index never added returns null.
			mItemContexts.put(new java.lang.Integer(i), context);
		}
		
		public virtual object getContext(int elementNum)
		{
			return mItemContexts.get(new java.lang.Integer(elementNum));
		}
		
		public override string ToString()
		{
			return "FileDialog(" + base.ToString() + ")";
		}

		private void  initMembers()
		{
			mItemContexts = new java.util.Hashtable();
		}		
		
		public java.util.Hashtable mItemContexts;
	}
}
