/*
 * Holds the German sharp s and the umlaut letters as char fields and tells whether a char equals
 * one of them, reading the fields at each call.
 */
namespace shared.valderen.util
{
	public class SpecialCharacters : java.lang.ObjectJava
	{

		public static char SHARP_S = 'ß';
		public static char UML_U = 'Ü';
		public static char UML_u = 'ü';
		public static char UML_A = 'Ä';
		public static char UML_a = 'ä';
		public static char UML_O = 'Ö';
		public static char UML_o = 'ö';

		internal SpecialCharacters() //  some may not instantiabel classes.
		{ }

		public static bool isSpecialCharacter(char ch)
		{
			if (ch == SHARP_S)
				return true;
			if (ch == UML_A || ch == UML_a || ch == UML_U || ch == UML_u || ch == UML_O || ch == UML_o)
				return true;
			return false;
		}
	}

}
