namespace dradevex
{
	/// <summary>
	/// Binds a call taking 4 arguments to its values (DesktopCommand.create).
	/// </summary>
	public class CommandBind4<T1, T2, T3, T4> : IDesktopCommand
	{
		public delegate void Del(T1 p1, T2 p2, T3 p3, T4 p4);

		private readonly Del mDel;
		private readonly T1 mP1;
		private readonly T2 mP2;
		private readonly T3 mP3;
		private readonly T4 mP4;

		public CommandBind4(Del del, T1 p1, T2 p2, T3 p3, T4 p4)
		{
			mDel = del;
			mP1 = p1;
			mP2 = p2;
			mP3 = p3;
			mP4 = p4;
		}

		public void Execute()
		{
			mDel(mP1, mP2, mP3, mP4);
		}
	}
}
