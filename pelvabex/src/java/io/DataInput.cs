namespace java.io {
	/// <summary>
	/// Reading of Java's binary values: big-endian numbers and modified UTF-8 strings.
	/// </summary>
	public interface DataInput {
		void readFully(byte[] b);
		void readFully(byte[] b, int off, int len);
		int skipBytes(int n);
		bool readBoolean();
		byte readByte();
		int readUnsignedByte();
		short readShort();
		int readUnsignedShort();
		char readChar();
		int readInt();
		long readLong();
		float readFloat();
		double readDouble();
		string readUTF();
	}
}
