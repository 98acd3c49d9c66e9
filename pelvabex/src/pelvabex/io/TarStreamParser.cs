using System;
using System.IO;
using pelvabex.io;
using java.lang;
using java.io;
using shared.valderen.io;
using Exception = System.Exception;
using Math = System.Math;
using String = System.String;
using StringBuffer = java.lang.StringBuffer;

namespace pelvabex.io {
	
	/// <summary>
	/// Reads a tar stream of 512-byte headers, each followed by file data padded to a 512-byte
	/// boundary, and hands each file to processOneFile.
	/// </summary>
	public abstract class TarStreamParser : ObjectJava, IInputStreamProcessor {
		
		public class TarEofReachedException : Exception{
			
			public string mLastReadFile;
			
			private void  initMembers() {
				mLastReadFile = null;
			}
			
			public TarEofReachedException(string lastreadFile):base("Reading Tar finished \""+lastreadFile+"\"!") {
				initMembers();
				this.mLastReadFile = lastreadFile;
			}
		}
		
		public TarStreamParser() {
			initMembers();
		}
		
		private void  initMembers() {
			temp = new byte[512];
		}
		
		/// <summary>
		/// Implementations must read exactly fileSize bytes, or the following header is read from
		/// the wrong offset.
		/// </summary>
		public abstract void processOneFile(DataInputStream is2, String fileName, long fileSize);
		
		public byte[] temp;
		
		public string mCurrentFileName;
		public long mCurrentFileSize;
		public DataInputStream mSourceStream;
		
		public virtual void process(InputStream istr) {
			if (istr is DataInputStream)
				mSourceStream = (DataInputStream) istr;
			else
				mSourceStream = new DataInputStream(istr);
			
			// Stays null until one file has been read completely, which separates a truncated
			// first header from a normal end of stream.
			string lastreadFile= null;
			while (true) {
				try {
					readNextFileHeader();
				} catch (java.io.IOException e) {
					// wenn wir das lesen des headers mit einer eof-exception verlassen
					// werfen wir eine normale Exception,
					// damit die aufrufende Methode informiert wird, das der Header
					// fehlerhaft gelesen wurde.
					// Lesen wir aber einen TarFile bis zum eof so wurde ja brav ein eof-marker
					// am ende auf den Daten geschrieben, so das wir hier ordentlich das
					// lese ende detektuieren.
					if (lastreadFile != null)
						throw new TarEofReachedException(lastreadFile);
					else
						throw e;
				}
				// A zero size with an empty name is the all-zero end block and ends the loop;
				// empty files are read like any other entry, directory entries (no data) are skipped.
				if (mCurrentFileSize == 0 && mCurrentFileName.Length == 0)
					break;
				if (mCurrentFileName.EndsWith("/"))
					continue;
				
				readFileData();
				lastreadFile = mCurrentFileName;
			}
		}
		
		
		public virtual void readFileData() {
			processOneFile(mSourceStream, mCurrentFileName, mCurrentFileSize);
			
			// vom am ende verbliebenen rest in form von 0-bytes muss abgezogen werden, um die lückenlose
			// kontinuität der gelesenen header von Puffer und Datenstrom bewahren zu können
			int _skipAfterDataEnd = 512 - (int) (mCurrentFileSize % 512);
			if (_skipAfterDataEnd < 512)
				mSourceStream.skip(_skipAfterDataEnd);
		}
		
		public virtual void readNextFileHeader() {
			mSourceStream.readFully(temp, 0, temp.Length);
			mCurrentFileName = tarHeaderExtractFilename(temp);
			mCurrentFileSize = tarHeaderExtractFileSize(temp);
		}
		
		public static String tarHeaderExtractFilename(byte[] data) {
			// The name field is the first 100 bytes, terminated by a zero byte; a full 100-byte
			// name without a terminator throws.
			int _endPos = findByte(data, 0, 100, 0);
			if (_endPos < 0) {
				for (int i = 0; i < data.Length; i++) {
					SystemJava.out2.print(" " + (char)data[i]);
					if (i % 30 == 0)
						SystemJava.out2.println("");
				}
				throw new Exception("tarHeaderExtractFilename failed! 0x0 termination byte not found!");
			} else
				return StringJava.createString(data, 0, _endPos);
		}
		
		/// <summary>
		/// The size field is octal ASCII at offset 124, within 12 bytes and ended by a zero byte.
		/// E.g. "1750" is 1*512+7*64+5*8+0 = 1000.
		/// </summary>
		public static long tarHeaderExtractFileSize(byte[] data) {
			// siehe org.apache.tools.tar.parser.FileHeaderField#OFFSET_LEN	
			
			int _endOffset = findByte(data, 124, 12, 0);
			// A space-ended field without a zero byte ("       1750 ") is read whole.
			if (_endOffset < 0 && findByte(data, 124, 12, ' ') >= 0)
				_endOffset = 124 + 12;
			if (_endOffset < 0)
				throw new Exception("tarHeaderExtractFileSize failed! 0x0 termination byte not found!");
			
			String _size = StringJava.createString(data, 124, _endOffset - 124);
			
			int _lenoffset = _size.Length - 1;
			long _mx = 1;
			long _bytes = 0;
			for (; _lenoffset >= 0; _lenoffset--) {
				// Spaces used as padding are skipped; every other character is taken as a digit.
				char _c = (char) _size.charAt(_lenoffset);
				if (_c == ' ' || _c == 0)
					continue;
				int _x = _c - '0';
				_bytes += _x * _mx;
				_mx *= 8; // _bytenr je char mit basis 8
			}
			return _bytes;
		}
		
		public static int findByte(byte[] data, int offset, int len, int searchedByte) {
			for (int i = offset; i < offset + len; i++) {
				if (data[i] == searchedByte) {
					return i;
				}
			}
			return - 1;
		}
	}
}
