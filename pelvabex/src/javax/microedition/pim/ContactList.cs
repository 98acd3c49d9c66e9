namespace javax.microedition.pim
{
	/// <summary>
	/// The list of contacts.
	/// </summary>
	public interface ContactList : PIMList
	{
		Contact createContact();

		Contact importContact(Contact contact);

		void removeContact(Contact contact);
	}
}
