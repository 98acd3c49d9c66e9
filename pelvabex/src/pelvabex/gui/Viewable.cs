namespace pelvabex.gui
{
	
	using Displayable = javax.microedition.lcdui.Displayable;
	
	/**
	 * Wraps some important valderen "ViewManageable members" like:
	 * showDisplayable
	 * hide
	 * 
	 * getOwner
	 * setOwner
	 */
	public abstract class Viewable:java.lang.ObjectJava
	{
		/// <summary>
		/// Both hooks do nothing by default; subclasses override what they need.
		/// </summary>
		public virtual void  showDisplayable()
		{
		}
		
		public virtual void  hide()
		{
		}
		
		public virtual System.Object getOwner()
		{
			return mOwner;
		}
		
		public virtual void  setOwner(System.Object owner)
		{
			mOwner = owner;
		}
		
		
		/// <summary>
		/// Null until setOwner is called.
		/// </summary>
		public System.Object mOwner = null;

		public Viewable():base()
		{}
	}
}
