namespace dradevex
{
	/// <summary>
	/// Binds a call taking 1 argument to its values (DesktopCommand.create).
	/// </summary>
	public class CommandBind1<T1> : IDesktopCommand
	{
		public delegate void Del(T1 p1);

		private readonly Del mDel;
		private readonly T1 mP1;

		public CommandBind1(Del del, T1 p1)
		{
			mDel = del;
			mP1 = p1;
		}

		public void Execute()
		{
			mDel(mP1);
		}
	}
}
