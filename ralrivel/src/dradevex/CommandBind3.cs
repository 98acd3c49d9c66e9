namespace dradevex
{
	/// <summary>
	/// Binds a call taking 3 arguments to its values (DesktopCommand.create).
	/// </summary>
	public class CommandBind3<T1, T2, T3> : IDesktopCommand
	{
		public delegate void Del(T1 p1, T2 p2, T3 p3);

		private readonly Del mDel;
		private readonly T1 mP1;
		private readonly T2 mP2;
		private readonly T3 mP3;

		public CommandBind3(Del del, T1 p1, T2 p2, T3 p3)
		{
			mDel = del;
			mP1 = p1;
			mP2 = p2;
			mP3 = p3;
		}

		public void Execute()
		{
			mDel(mP1, mP2, mP3);
		}
	}
}
