using NUnit.Framework;
using shared.valderen.io;
using shared.valderen.map.overlay.importexport.shapefile;

[TestFixture]
public class ShapefileAttributesTest
{
	/// <summary>
	/// A .dbf with one 5-character NAME column and the rows A, B (marked deleted) and C: the third
	/// shape of the overlay still gets the third row, C.
	/// </summary>
	[Test]
	public void aDeletedRowKeepsTheLaterRowsWithTheirShapes()
	{
		byte[] dbf = new byte[65 + 3 * 6 + 1];
		dbf[0] = 3;
		dbf[4] = 3;
		dbf[8] = 65;
		dbf[10] = 6;
		System.Text.Encoding.ASCII.GetBytes("NAME").CopyTo(dbf, 32);
		dbf[43] = (byte)'C';
		dbf[48] = 5;
		dbf[64] = 13;
		System.Text.Encoding.ASCII.GetBytes(" A    *B     C    ").CopyTo(dbf, 65);
		dbf[83] = 0x1A;
		DbasefileReader reader = new DbasefileReader(new ByteBufferFromArray(dbf));
		Assert.AreEqual("A", reader.readNextRecord().getString(0));
		Assert.IsNotNull(reader.readNextRecord());
		Assert.AreEqual("C", reader.readNextRecord().getString(0));
		Assert.IsNull(reader.readNextRecord());
	}
}
