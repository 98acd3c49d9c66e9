namespace javax.microedition.lcdui {
	/// <summary>
	/// Told when the user changes an item of a form.
	/// </summary>
	public interface ItemStateListener {
		void itemStateChanged(Item item);
	}
}
