namespace shared.valderen.elevation
{
	/// <summary>
	/// The places of column and row in the tile numbers of an IElevationModel.
	/// </summary>
	public class IElevationModelImpl : java.lang.ObjectJava
	{
		public const int IDX_X = 0;
		public const int IDX_Y = 1;
	}
}
