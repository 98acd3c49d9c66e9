namespace dradevex
{
	/// <summary>
	/// Binds a call taking 2 arguments to its values (DesktopCommand.create).
	/// </summary>
	public class CommandBind2<T1, T2> : IDesktopCommand
	{
		public delegate void Del(T1 p1, T2 p2);

		private readonly Del mDel;
		private readonly T1 mP1;
		private readonly T2 mP2;

		public CommandBind2(Del del, T1 p1, T2 p2)
		{
			mDel = del;
			mP1 = p1;
			mP2 = p2;
		}

		public void Execute()
		{
			mDel(mP1, mP2);
		}
	}
}
