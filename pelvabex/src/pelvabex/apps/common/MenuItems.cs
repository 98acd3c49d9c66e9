/*
 * Collects menu entries as Object[] rows and exposes them as an ISubMenu. apply writes the rows
 * into a list widget and remembers which list index belongs to which row, and processItem uses
 * that mapping to run the row's callback with its context. addMenuItem builds rows directly or
 * from app commands, which are first registered with the application's command manager.
 */
using System;
using shared.valderen.mainmenu;
using shared.valderen.microedition.lcdui;
using pelvabex.util;
using java.lang;
using shared.valderen.util;
using valderen;
using javax.microedition.lcdui;
using shared.valderen.appcmd;

namespace pelvabex.apps.common {
public class MenuItems :ObjectJava, ISubMenu{
		/// <summary>
		/// Each element is an Object[] laid out by the Idx constants; apply casts every element
		/// that way, so anything else added here fails there.
		/// </summary>
		public java.util.Vector<Object> mActiveItems;
		/// <summary>
		/// Maps the list index returned by append or appendEx to its row. It is valid only for the
		/// list last passed to apply.
		/// </summary>
		public java.util.Hashtable mAppliedItems;
		
		public const int IdxName = 0;
		public const int IdxIconName = 1;
		public const int IdxCallback = 2;
		public const int IdxContext = 3; 
		public const int IdxDescription = 4; 
		
		
		void  initMembers()
		{
			mActiveItems = new java.util.Vector<Object>();
			mAppliedItems = new java.util.Hashtable();
		}
		
    	public virtual  Object addMenuItem(String name, String icon_name, 
                                        String description, IMenuCallback callback, Object context)
		{
		    // The array order must match the Idx constants: description goes last, at
		    // IdxDescription = 4, after callback and context.
		    Object [] arr = new Object[]{name, icon_name, callback, context, description};
		    mActiveItems.addElement(arr);
    		return arr; 		
		}
		
		public virtual  Object addMenuItem(IAppCommand command){
        try
        {
            Application.getInstance().getAppCommandManager().registerAppCommand(command);
        }
        catch (System.Exception e)
        {
            // A failed registration is only logged; the menu row is still added.
            Log.logErrorNoUi("#MenuItems.registerAppCommand", e);
        }
        return addMenuItem(command.getHelpInfo().getName(),
                                command.getHelpInfo().getIconName(),
                                command.getHelpInfo().getInfo(),
                                AppCommand.MenuCallbackToCommand, (Object)command);
		}
		
		public virtual  Object addMenuItem(HelpInfo info, IMenuCallback callback, Object context){
				
					// Wraps a plain callback in a hidden command, so it goes through the same
					// registration path and is invoked through AppCommand.MenuCallbackToCommand.
					AppCommand cmd = new MenuCallbackCommand(info, AppCommandVisibility.Hidden, callback, context);
					return addMenuItem(cmd);
}
		
		public virtual  bool removeMenuItem(Object item){
				// Object[] compares by reference, so only the exact object that addMenuItem
				// returned removes a row.
				return mActiveItems.removeElement(item);
		}
		
		public virtual  void addMenuItem(Object item){
				mActiveItems.addElement(item);
		}
		
		public virtual  bool contains(Object item){
				return mActiveItems.contains(item);
		}
		
		public virtual  void updateItems(){
			
		}
		
		public virtual  void invokeMenuItem(Object item){
			
		}
		
		// ISubMenu
		public virtual  void apply(ListLegacy lst){
			// Clearing first drops the mappings from a previous list, so stale indexes can no
			// longer match a row.
			mAppliedItems.clear();
			RichList richLst = lst is RichList? (RichList) lst : null;
			int iMax = mActiveItems.size();
			for (int i = 0; i < iMax; i++){
					Object [] item = (Object[]) mActiveItems.elementAt(i);
					String itemName = (String) item[IdxName];
					String iconName = (String) item[IdxIconName];
					String description = (String)item[IdxDescription];
					
					Image icon = iconName == null? null : Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default,iconName);
        			// A plain list gets only name and icon; a RichList also gets the description.
        			int sel = (richLst == null)? lst.append(itemName, icon) : richLst.appendEx(new ListItem(itemName, icon, description));
					mAppliedItems.put(Integer.valueOf(sel), item);
			}
		}
		
		// ISubMenu
		public virtual  bool processItem(int idx){
			// Returns false for an index that apply did not record, including any index before the
			// first apply.
			Object item = mAppliedItems.get(Integer.valueOf(idx));
			if (item != null){
				Object [] arr = (Object[]) item;
				IMenuCallback callback = (IMenuCallback) arr[IdxCallback];
				Object context = arr[IdxContext];
				callback.onMenuItemSelected(context);
				return true;
			}
			return false;
		}
		
		public virtual  ISubMenuItem addItem(MenuItemDef item, bool update){
				// The MenuItemDef itself becomes the callback context, and null is returned
				// instead of an ISubMenuItem.
				addMenuItem(item.getText(), item.getIcon(), item.getDescription(), item.getCallback(), item);
				return null;
		}
		
		public virtual  void removeAll(){
				mActiveItems.clear();
				mAppliedItems.clear();
		}
		
		public virtual  int getItemCount(){
				return mActiveItems.size();
		}
		
		public virtual  void updateHiddenChecks(){
			
		}
		
		public virtual  VectorNS<ISubMenuItem>  getItems(){
			
			return null;
		}
		
		public virtual  void rebuild(){
			
		}
	
		public class MenuCallbackCommand : AppCommand{
		       private IMenuCallback callback;
       private Object menuContext;
       public MenuCallbackCommand(HelpInfo p0, AppCommandVisibility p1, IMenuCallback callback, Object menuContext)
       : base(p0, p1){
               this.callback = callback;
               this.menuContext = menuContext;
       }
public override  Object execute(AppCommandExecutionContext context, IAppCommand cmd){

                  callback.onMenuItemSelected(menuContext);
                  return null;

         }

		}
		
		public MenuItems(){
			initMembers();
		}
}
}
