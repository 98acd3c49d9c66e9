/*
 * Holds a user name and a password that is stored encrypted and adds both to URL parameters on
 * request. The password is encrypted into hex with the shared SealLight instance when passed to
 * the constructor, and decrypted each time getPassword reads it. Every encrypt and decrypt call
 * resets that shared cipher first, so each value starts from the same cipher state.
 */
using System;
using javax.microedition.rms;
using shared.valderen.crypt;
using shared.valderen.json;
using shared.valderen.util;
using IJsonDto = valderen.json.IJsonDto;

namespace shared.valderen.web {
	public class UserCredentials : java.lang.ObjectJava, IJsonDto {
		public string user;
		public string password;
		public UserCredentials(string user, string password) {
			this.user = user;
			this.password = encrypt(password);
		}
		public UserCredentials() {
		}
		public virtual string getUser() {
			return user;
		}
		public virtual string getPassword() {
			return decrypt(password);
		}
		/// <summary>
		/// Checks the stored fields directly, without decrypting the password.
		/// </summary>
		public virtual bool isCompletelyFilled() {
			if (user == null || StringEx.Length(user) == 0) {
				return false;
			}
			if (password == null || StringEx.Length(password) == 0) {
				return false;
			}
			return true;
		}
		public virtual void apply(UrlParameterDto urlParameters) {
			urlParameters.add("userName", getUser());
			urlParameters.add("password", getPassword());
		}
		/// <summary>
		/// Expects the hex text that encrypt produces. The cipher works in place on the decoded
		/// bytes, and any failure is rethrown as a RuntimeException.
		/// </summary>
		public static string decrypt(string value) {
			try {
				crypter.seal_reset();
				byte[] o = StringHelper.hex2bytes(value);
				crypter.seal_decrypt(o, 0, o.Length);
				return java.lang.StringJava.createString(o, "utf-8");
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(e);
			}
		}
		public static string encrypt(string value) {
			try {
				crypter.seal_reset();
				byte[] o = StringEx.getBytes(value, "utf-8");
				crypter.seal_encrypt(o, 0, o.Length);
				return StringHelper.bytes2hex(o);
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(e);
			}
		}
		/// <summary>
		/// Created once, when the class loads, and shared by every instance.
		/// </summary>
		public static SealLight crypter = createCrypter();
		public static SealLight createCrypter() {
			SealLight crypter = new SealLight();
			crypter.seal_key(StringHelper.hex2bytes("YOUR_CRYPTER_KEY_HEX"), 0);
			return crypter;
		}
	}
}
