namespace javax.microedition.lcdui {
	/// <summary>
	/// The kinds of ChoiceGroup and List, and their text wrap policies. A ChoiceGroup given
	/// IMPLICIT (a List kind) shows check boxes as a MULTIPLE one does.
	/// </summary>
	public class Choice {
		public const int EXCLUSIVE = 1;
		public const int MULTIPLE = 2;
		public const int IMPLICIT = 3;
		public const int POPUP = 4;

		public const int TEXT_WRAP_DEFAULT = 0;
		public const int TEXT_WRAP_ON = 1;
		public const int TEXT_WRAP_OFF = 2;
	}
}
