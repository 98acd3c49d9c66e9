/*
 * Moves table data between the database and a comma-separated text file. Export writes a header
 * row of column names, then one line per result-set row. Import reads that header and turns each
 * later line into an SQL INSERT against a named table, all inside one transaction. The escape and
 * unescape pair keeps commas and line breaks out of field text, so splitting on ',' and reading
 * line by line recovers the fields. The FileIo subclasses keep their result set or table name from
 * construction until process runs. FileIo__2 and FileIo__4 repeat the bodies of ExportResultSetIo
 * and ImportTableIo.
 */
using StringHelper = shared.valderen.util.StringHelper;
using FileIo = pelvabex.io.FileIo;
using BufferedReader2 = shared.valderen.io.BufferedReader2;
using InputStreamReaderUtf8 = pelvabex.io.InputStreamReaderUtf8;
using shared.valderen.sql;
namespace valderen.sql
{
	/// <summary> Functions for export and import of a table
	/// </summary>
	public class ImportExport : java.lang.ObjectJava
	{
		/// <summary>
		/// Database that ImportTableIo uses, through its owner reference, for the transaction calls
		/// and the INSERT statements.
		/// </summary>
		public IDatabase mDatabase;
		public ImportExport(IDatabase db)
		{
			mDatabase = db;
		}
		public virtual void  exportTable(string tableName, string destinationFile)
		{
		}
		/// <summary>
		/// Column names are read once, before any row is written, and become both the header line
		/// and the number of fields taken from each row.
		/// </summary>
		public virtual void  exportResultSet(IResultSet rs, string destinationFile)
		{
			string[] columnNames = rs.getColumnNames();
			new ExportResultSetIo(destinationFile, FileIo.MODE_WRITE, rs, columnNames).process();
		}
		/// <summary>
		/// Passes this instance along so the import can reach mDatabase.
		/// </summary>
		public virtual void  importTable(string tableName, string sourceFile)
		{
			new ImportTableIo(sourceFile, tableName, this).process();
		}
		
		
		/// <summary>
		/// Encodes the string as UTF-8 bytes before writing, which matches the UTF-8 reader used on
		/// import.
		/// </summary>
		public static void  write(java.io.OutputStream os, string str)
		{
			os.write(InputStreamReaderUtf8.getBytesUtf8(str));
		}
		
		/// <summary> Escapes ',', '#' and line breaks.
		/// </summary>
		public static string escape(string str)
		{
			// '#' is the escape lead, so a literal '#' is doubled. After escaping, the output
			// holds no raw ',', '\n' or '\r'. For example, "a,b#" plus a newline becomes
			// "a#;b###n".
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
            int l = str.Length;
			for (int i = 0; i < l; i++)
			{
                char c = str[i];
				switch (c)
				{
					
					case '#': 
						ret.Append('#').Append('#');
						break;
					
					case ',': 
						ret.Append('#').Append(';');
						break;
					
					case '\n': 
						ret.Append('#').Append('n');
						break;
					
					case '\r': 
						ret.Append('#').Append('r');
						break;
					
					default: 
						ret.Append(c);
						break;
					
				}
			}
			return ret.ToString();
		}
		
		/// <summary> Removes Escaping chars.
		/// </summary>
		public static string unescape(string str)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			int l = str.Length;
			// last holds the previous character, or ' ' once an escape pair has been consumed. A
			// '#' is held back and decides how the next character is read. Any other character
			// after '#' adds nothing, and neither does a '#' at the very end.
			char last = ' ';
			for (int i = 0; i < l; i++)
			{
				char c = str[i];
				switch (last)
				{
					
					case '#': 
						switch (c)
						{
							
							case '#': 
								ret.Append('#');
								break;
							
							case ';': 
								ret.Append(',');
								break;
							
							case 'n': 
								ret.Append('\n');
								break;
							
							case 'r': 
								ret.Append('\r');
								break;
							}
						break;
					
					default: 
						if (c != '#')
						{
							ret.Append(c);
						}
						break;
					}
				// Resetting last after a pair keeps "##" from also starting a new pair. Tracing
				// "###n" gives '#' from the first two characters, then a newline from "#n".
				last = (last == '#') ? ' ' : c;
			}
			return ret.ToString();
		}
		/// <summary>
		/// Writes a result set in the format that ImportTableIo reads. It is created with
		/// FileIo.MODE_WRITE by exportResultSet.
		/// </summary>
		public class ExportResultSetIo : FileIo
		{
			public ExportResultSetIo(string p0, IResultSet rs, string[] columnNames):base(p0)
			{
				InitBlock(rs, columnNames);
			}
			public ExportResultSetIo(string p0, int p1, IResultSet rs, string[] columnNames):base(p0, p1)
			{
				InitBlock(rs, columnNames);
			}
			public ExportResultSetIo(string p0, int p1, int p2, IResultSet rs, string[] columnNames):base(p0, p1, p2)
			{
				InitBlock(rs, columnNames);
			}
			public ExportResultSetIo(string p0, int p1, object p2, IResultSet rs, string[] columnNames):base(p0, p1, p2)
			{
				InitBlock(rs, columnNames);
			}
			private void  InitBlock(IResultSet rs, string[] columnNames)
			{
				this.rs = rs;
				this.columnNames = columnNames;
			}
			private IResultSet rs;
			private string[] columnNames;
			/// <summary>
			/// Header fields and row fields pass through the same escape, so ',' appears only as
			/// the separator and "\n" only as the row end.
			/// </summary>
			public override void  process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				for (int i = 0; i < columnNames.Length; i++)
				{
					if (i > 0)
					{
						ImportExport.write(os, ",");
					}
					ImportExport.write(os, ImportExport.escape(columnNames[i]));
				}
				ImportExport.write(os, "\n");
				while (rs.moveNext())
				{
					for (int i = 0; i < columnNames.Length; i++)
					{
						if (i > 0)
						{
							ImportExport.write(os, ",");
						}
						// Values are fetched by position 0 to n-1, where n is the number of column
						// names, so the names must follow the result set's column order.
						ImportExport.write(os, ImportExport.escape(rs.getString(i)));
					}
					ImportExport.write(os, "\n");
				}
			}
		}
		/// <summary>
		/// Holds a result set and column names and writes the same header-then-rows format as
		/// ExportResultSetIo.
		/// </summary>
		public class FileIo__2 : FileIo
		{
			public FileIo__2(string p0, IResultSet rs, string[] columnNames):base(p0)
			{
				InitBlock(rs, columnNames);
			}
			public FileIo__2(string p0, int p1, IResultSet rs, string[] columnNames):base(p0, p1)
			{
				InitBlock(rs, columnNames);
			}
			public FileIo__2(string p0, int p1, int p2, IResultSet rs, string[] columnNames):base(p0, p1, p2)
			{
				InitBlock(rs, columnNames);
			}
			public FileIo__2(string p0, int p1, object p2, IResultSet rs, string[] columnNames):base(p0, p1, p2)
			{
				InitBlock(rs, columnNames);
			}
			private void  InitBlock(IResultSet rs, string[] columnNames)
			{
				this.rs = rs;
				this.columnNames = columnNames;
			}
			private IResultSet rs;
			private string[] columnNames;
			public override void  process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				for (int i = 0; i < columnNames.Length; i++)
				{
					if (i > 0)
					{
						ImportExport.write(os, ",");
					}
					ImportExport.write(os, ImportExport.escape(columnNames[i]));
				}
				ImportExport.write(os, "\n");
				while (rs.moveNext())
				{
					for (int i = 0; i < columnNames.Length; i++)
					{
						if (i > 0)
						{
							ImportExport.write(os, ",");
						}
						ImportExport.write(os, ImportExport.escape(rs.getString(i)));
					}
					ImportExport.write(os, "\n");
				}
			}
		}
		/// <summary>
		/// Reads a file in the export format and inserts each data line as a row of tableName,
		/// using the owner's database.
		/// </summary>
		public class ImportTableIo : FileIo
		{
			public ImportTableIo(string p0, string tableName, ImportExport This_xx_ImportExport_0):base(p0)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public ImportTableIo(string p0, int p1, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public ImportTableIo(string p0, int p1, int p2, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1, p2)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public ImportTableIo(string p0, int p1, object p2, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1, p2)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			private void  InitBlock(string tableName, ImportExport This_xx_ImportExport_0)
			{
				this.tableName = tableName;
				this.This_xx_ImportExport_0 = This_xx_ImportExport_0;
			}
			private string tableName;
			private ImportExport This_xx_ImportExport_0;
			/// <summary>
			/// Splitting is done on the raw line, and fields are unescaped only afterwards. An
			/// escaped comma ("#;") therefore cannot split a field.
			/// </summary>
			public override void  process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				char separator = ',';
				int maxc = 200;
				BufferedReader2 @in = new BufferedReader2(new InputStreamReaderUtf8(istream));
				// The first line gives the column names for every INSERT. The names are not
				// unescaped, unlike the values.
				string headerLine = @in.readLine();
				string[] columnNames = StringHelper.split(headerLine, separator, maxc);
				// Stays false unless the loop reaches end of input without an exception, so
				// endTransaction receives false if any read, split or executeSql throws.
				bool transactionSuccessful = false;
				try
				{
					This_xx_ImportExport_0.mDatabase.beginTransaction();
					for (; ; )
					{
						string str = @in.readLine();
						if (str == null)
						{
							break;
						}
						string[] val = StringHelper.split(str, separator, maxc);
						for (int i = 0; i < val.Length; i++)
						{
							val[i] = ImportExport.unescape(val[i]);
						}
						// Values are matched to column names by position. Each data line must list
						// its fields in the header's order.
						string sqlstr = SqlHelper.createSqlInsertString(tableName, columnNames, val);
						This_xx_ImportExport_0.mDatabase.executeSql(sqlstr);
					}
					transactionSuccessful = true;
				}
				finally
				{
					// Runs whether or not an exception occurred, so beginTransaction is always
					// paired with endTransaction, and the outcome is passed as the success flag.
					This_xx_ImportExport_0.mDatabase.endTransaction(transactionSuccessful);
				}
			}
		}
		/// <summary>
		/// Same behavior as ImportTableIo: the header line gives the column names, and each later
		/// line becomes one INSERT inside a single transaction.
		/// </summary>
		public class FileIo__4 : FileIo
		{
			public FileIo__4(string p0, string tableName, ImportExport This_xx_ImportExport_0):base(p0)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public FileIo__4(string p0, int p1, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public FileIo__4(string p0, int p1, int p2, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1, p2)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			public FileIo__4(string p0, int p1, object p2, string tableName, ImportExport This_xx_ImportExport_0):base(p0, p1, p2)
			{
				InitBlock(tableName, This_xx_ImportExport_0);
			}
			private void  InitBlock(string tableName, ImportExport This_xx_ImportExport_0)
			{
				this.tableName = tableName;
				this.This_xx_ImportExport_0 = This_xx_ImportExport_0;
			}
			private string tableName;
			private ImportExport This_xx_ImportExport_0;
			public override void  process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				char separator = ',';
				int maxc = 200;
				BufferedReader2 @in = new BufferedReader2(new InputStreamReaderUtf8(istream));
				string headerLine = @in.readLine();
				string[] columnNames = StringHelper.split(headerLine, separator, maxc);
				bool transactionSuccessful = false;
				try
				{
					This_xx_ImportExport_0.mDatabase.beginTransaction();
					for (; ; )
					{
						string str = @in.readLine();
						if (str == null)
						{
							break;
						}
						string[] val = StringHelper.split(str, separator, maxc);
						for (int i = 0; i < val.Length; i++)
						{
							val[i] = ImportExport.unescape(val[i]);
						}
						string sqlstr = SqlHelper.createSqlInsertString(tableName, columnNames, val);
						This_xx_ImportExport_0.mDatabase.executeSql(sqlstr);
					}
					transactionSuccessful = true;
				}
				finally
				{
					This_xx_ImportExport_0.mDatabase.endTransaction(transactionSuccessful);
				}
			}
		}
	}
}
