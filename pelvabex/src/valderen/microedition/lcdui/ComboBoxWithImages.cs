/*
 * A combo box for forms: a button showing the chosen item's text sits beside an image item,
 * grouped horizontally. Clicking the button opens a full-screen RichList built from mItems. The
 * list's command listener returns to the previous screen and, unless Back was used, selects the
 * item at the list's index. Each item's text, image and description come from the optional
 * extractors, with ToString and no image as fallbacks, and subclasses react to changes by
 * overriding onSelectedObjectChanged.
 */
namespace valderen.microedition.lcdui
{
	using javax.microedition.lcdui;
	using GuiMaster = pelvabex.gui.GuiMaster;
	
	public class ComboBoxWithImages:java.lang.ObjectJava
	{
		
		/// <summary>
		/// One select command shared by every instance, set on each list that chooseValue opens.
		/// </summary>
		public static Command CmdSelect = new Command("#1", Command.OK, 1);
		
		public HorizontalGrouper mGrouper;
		public javax.microedition.lcdui.ImageItem mImageItem;
		public SimpleButton mButton;
		/// <summary>
		/// Backs both the list that is shown and the lookup on selection; createList appends in
		/// this order, so a list index is also an index into mItems.
		/// </summary>
		public pelvabex.util.VectorNS<object> mItems;
		public ValueExtractor<object, string> mStringExtractor;
		public ValueExtractor<object, Image> mImageExtractor;
		public ValueExtractor<object, string> mDescriptionExtractor;
		public object mSelectedObject;
		public string mTitle;
		
		
		/// <summary>
		/// Casts the untyped vector and passes no description extractor, so list entries get no
		/// description.
		/// </summary>
		public ComboBoxWithImages(string title, pelvabex.util.VectorNS items, ValueExtractor<object, string> stringExtractor, ValueExtractor<object, Image> imageExtractor):this(title, (pelvabex.util.VectorNS<object>) items, stringExtractor, imageExtractor, null)
		{
		}
		
		public ComboBoxWithImages(string title, pelvabex.util.VectorNS<object> items, ValueExtractor<object, string> stringExtractor, ValueExtractor<object, Image> imageExtractor, ValueExtractor<object, string> descriptionExtractor)
		{
			
			
			mTitle = title;
			mStringExtractor = stringExtractor;
			mImageExtractor = imageExtractor;
			mDescriptionExtractor = descriptionExtractor;
			mItems = items;
			mImageItem = new ImageItem(null, null, Item.LAYOUT_DEFAULT, null);
			mButton = new ComboBoxWithImages.ChooseValueButton("", this);
			// The button and image item are created before the first selection below, because
			// setSelectedObject writes to both.
			mGrouper = new HorizontalGrouper(new GrouperItem[]{new GrouperItem(mButton, 99), new GrouperItem(mImageItem, 1)});
			
			// Needs at least one item. The first item is shown as the initial choice without
			// calling onSelectedObjectChanged.
			setSelectedObject(items.elementAt(0), false);
		}
		
		public virtual object getSelectedObject()
		{
			return mSelectedObject;
		}
		
		public virtual void  setSelectedObject(object value)
		{
			setSelectedObject(value, true);
		}
		
		public virtual void  setSelectedObject(object value, bool notify)
		{
			// The previous value is kept so the hook receives it after the new value has been
			// stored.
			object prevValue = mSelectedObject;
			// Without a string extractor the item's ToString is shown; without an image extractor
			// the image is cleared.
			string name = mStringExtractor != null?mStringExtractor.extractValue(value):value.ToString();
			Image image = mImageExtractor != null?mImageExtractor.extractValue(value):null;
			
			
			mButton.setButtonText(name);
			mImageItem.setImage(image);
			
			mSelectedObject = value;
			if (notify)
			{
				onSelectedObjectChanged(prevValue);
			}
		}
		
		public virtual javax.microedition.lcdui.Item getItem()
		{
			return mGrouper;
		}
		
		/// <summary>
		/// Empty hook, called only on notifying changes and after mSelectedObject already holds the
		/// new value.
		/// </summary>
		public virtual void  onSelectedObjectChanged(object previousValue)
		{
		}
		
		/// <summary>
		/// Builds a new list on every call, so changes to mItems show the next time the list opens.
		/// </summary>
		public virtual RichList createList(pelvabex.util.VectorNS<object> items)
		{
			RichList l = new RichList(mTitle, 1);
			foreach (object o in items)
			{
				string name = mStringExtractor != null?mStringExtractor.extractValue(o):o.ToString();
				Image image = mImageExtractor != null?mImageExtractor.extractValue(o):null;
				string description = mDescriptionExtractor != null?mDescriptionExtractor.extractValue(o):null;
				ListItem li = new ListItem(name, image, description, - 1, false, true);
				l.appendEx(li);
			}
			return l;
		}
		
		public virtual void  chooseValue()
		{
			
			// The current screen is remembered so the listener can return to it.
			Displayable previous = GuiMaster.getDefaultDisplay().getCurrent();
			RichList l = createList(mItems);
			l.setSelectCommand(CmdSelect);
			l.addCommand(GuiMaster.BACK_CMD);
			l.setCommandListener(new ChoiceListCommandListener(previous, l, this));
			
			GuiMaster.getDefaultDisplay().setCurrent(l);
		}
		
		public virtual void  setEnabled(bool f)
		{
			// Only the button is switched; the image item is left as it is.
			mButton.setEnabled(f);
		}
		public class ChooseValueButton:SimpleButton
		{
			private void  InitBlock(ComboBoxWithImages enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ComboBoxWithImages enclosingInstance;
			/// <summary>
			/// The empty text is replaced as soon as the constructor's first setSelectedObject
			/// runs.
			/// </summary>
			public ChooseValueButton(string p0, ComboBoxWithImages enclosingInstance) : base(p0)
			{
				InitBlock(enclosingInstance);
			}
			public ChooseValueButton(string p0, string p1, ComboBoxWithImages enclosingInstance) : base(p0, p1)
			{
				InitBlock(enclosingInstance);
			}
			
			public override void  onClick()
			{
				enclosingInstance.chooseValue();
			}
		}
		public class ChoiceListCommandListener:javax.microedition.lcdui.CommandListener
		{
			private javax.microedition.lcdui.Displayable previous;
			private RichList list;
			
			public ChoiceListCommandListener(Displayable previous, RichList list, ComboBoxWithImages enclosingInstance)
			{
				InitBlock(previous, list, enclosingInstance);
			}
			
			private void  InitBlock(Displayable previous, RichList list, ComboBoxWithImages enclosingInstance)
			{
				this.previous = previous;
				this.list = list;
				this.enclosingInstance = enclosingInstance;
			}
			private ComboBoxWithImages enclosingInstance;
			public virtual void  commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
			{
				// The previous screen comes back for every command, Back included.
				GuiMaster.getDefaultDisplay().setCurrent(previous);
				if (c != GuiMaster.BACK_CMD)
				{
					int i = list.getSelectedIndex();
					// An index outside mItems, such as -1 when nothing is selected, changes
					// nothing; a valid index notifies the hook even when the same item is chosen
					// again.
					if (i >= 0 && i < enclosingInstance.mItems.size())
					{
						enclosingInstance.setSelectedObject(enclosingInstance.mItems.elementAt(i));
					}
				}
			}
		}
	}
}
