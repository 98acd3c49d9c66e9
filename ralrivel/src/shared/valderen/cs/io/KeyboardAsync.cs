using System.Windows.Forms;

namespace shared.valderen.cs.io
{
	/// <summary>
	/// Hands every key press and release of the program's windows to one callback (the 3D view's
	/// key state), read from the window messages as they pass the message loop.
	/// </summary>
	public class KeyboardAsync : IMessageFilter
	{
		public delegate void CB_SetKey(int key, bool press);

		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;

		private static KeyboardAsync mInstance;
		private readonly CB_SetKey mCallback;

		private KeyboardAsync(CB_SetKey callback)
		{
			mCallback = callback;
		}

		public static void Init(CB_SetKey callback)
		{
			Exit();
			mInstance = new KeyboardAsync(callback);
			Application.AddMessageFilter(mInstance);
		}

		public static void Exit()
		{
			if (mInstance == null)
				return;
			Application.RemoveMessageFilter(mInstance);
			mInstance = null;
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP)
				mCallback((int)m.WParam.ToInt64(), m.Msg == WM_KEYDOWN);
			return false;
		}
	}
}
