using CollectionHelper = pelvabex.util.CollectionHelper;
namespace shared.valderen.sql
{
using System;
using java.lang;
using java.util;
using java.io;
using shared.valderen.util;
using shared.valderen.location;
	
/// <summary>
/// This class provides a number of functions that can be used in rawQueries when operating on a database.
/// </summary>
public class SqlHelper : ObjectJava
{
	public const string sqliteQuoteChar = "'";
	public const string quoteChar = "'";
	
	/// <summary>
	/// Takes a table name and an array of alternating column names and values.
	/// Entries at even positions are used as table column names, entries at odd positions
	/// are the column values to fill into the columns. 
	/// </summary>
	/// <param name="tableName">The name of the table.</param>
	/// <param name="fieldsAndValues">alternating column names and values.</param>
	/// <returns>returns a INSERT INTO sql statement.</returns>
	public static string createSqlInsertString(string tableName, object[] fieldsAndValues)
	{
		StringBuilder sb = new StringBuilder();
		sb.append("INSERT INTO ");
		sb.append(tableName);
		sb.append(" (");
		// Even positions are column names, quoted with backticks; odd positions are values. An
		// odd-length array yields one more column than values.
		appendValues(sb, fieldsAndValues, 0, 2, "`", ",");
		sb.append(" )");
		sb.append(" VALUES(");
		appendValues(sb, fieldsAndValues, 1, 2, quoteChar, ",");
		sb.append(")");
		return sb.ToString();
	}
	
	public static void appendValues(StringBuilder sb, object[] values, int startidx, int increment, string quoteChar,
	                                string sepChar)
	{
		// The separator goes before every element but the first, so there is no trailing separator
		// to strip; an empty range appends nothing.
		for(int i=startidx; i < values.Length; i += increment)
		{
			if(i>startidx)
				sb.append(sepChar);
			convertValue2String(sb, values[i], quoteChar);
		}
	}
 	
	/// <summary>
	/// Takes a table name, an array of column names and an array of column values
	/// and builds an insert statement from them. 
	/// </summary>
	/// <param name="tableName">The name of the table.</param>
	/// <param name="fieldNames">the column names.</param>
	/// <param name="fieldValues">the column values.</param>
	/// <returns>returns a INSERT INTO sql statement.</returns>
	public static string createSqlInsertString(string tableName, string[] fieldNames, string[] fieldValues)
	{
		StringBuilder sb = new StringBuilder();
		sb.append("INSERT INTO ");
		sb.append(tableName);
		sb.append(" (");
		for(int i=0; i < fieldNames.Length; i++)
		{
			if(i>0)
				sb.append(',');	
			convertValue2String(sb, fieldNames[i], "`");
		}
		sb.append(" )");
		sb.append(" VALUES(");
		for(int i=0; fieldValues != null && i < fieldValues.Length; i++)
		{
			if(i>0)
				sb.append(',');	
			convertValue2String(sb, fieldValues[i], quoteChar);
		}
		sb.append(")");
		return sb.ToString();
	}
	
	/// <summary>
	/// A null value becomes an empty quoted literal ('' with quoteChar), not SQL NULL.
	/// </summary>
	public static void convertValue2String(StringBuilder sb, object obj, string quoteStr)
	{
		if(obj == null)
		{
			sb.append(quoteStr);
			sb.append(quoteStr);
			return;
		}
		if(obj is string){
			sb.append(quoteStr);
			sb.append(escapeStringSql((string)obj, quoteStr));
			sb.append(quoteStr);
		}
		else if(obj is double || obj is Integer || obj is Long || obj is Float)
		{
			sb.append(obj.ToString());
		}
		else
		{
			// any other object            
			sb.append(quoteStr);
			sb.append(obj.ToString().ToString());
			sb.append(quoteStr);
		}
	}
	
	/// <summary>
	/// Whitelist filter: characters not listed, including backslash, percent and most non-ASCII
	/// letters, are silently dropped, so the stored text can differ from the input.
	/// </summary>
	public static string escapeStringSql(string str, string quoteStr)
	{
		StringBuilder sb = new StringBuilder();
		int len = StringEx.Length(str);
		for(int i=0; i<len; i++)
		{
			char c = StringEx.charAt(str, i);
			if('a' <= c && c <= 'z')sb.append(c);
			else if('A' <= c && c <= 'Z')sb.append(c);
			else if('0' <= c && c <= '9')sb.append(c);
			else if(c=='Ä' || c=='ä' || c=='Ü' || c =='ü' || c=='Ö' || c=='ö') sb.append(c);
			else if(c=='@')sb.append(c);
			else if(c==' ')sb.append(c);
			else if(c=='(')sb.append(c);
			else if(c==')')sb.append(c);
			else if(c=='[')sb.append(c);
			else if(c==']')sb.append(c);
			else if(c=='{')sb.append(c);
			else if(c=='}')sb.append(c);
			else if(c=='=')sb.append(c);
			else if(c=='ß')sb.append(c);
			else if(c=='.')sb.append(c);
			else if(c=='?')sb.append(c);
			else if(c=='!')sb.append(c);
			else if(c=='-')sb.append(c);
			else if(c=='_')sb.append(c);
			else if(c==',')sb.append(c);
			else if(c=='<')sb.append(c);
			else if(c=='>')sb.append(c);
			else if(c==':')sb.append(c);
			else if(c==';')sb.append(c);
			else if(c==',')sb.append(c);
			else if(c=='\r')sb.append(c);
			else if(c=='\n')sb.append(c);
			else if(StringEx.charAt(quoteStr, 0) == c) //special case handling for '\'' and '\"'
			{
				if(c=='\'')
				{
					sb.append(c);
					sb.append(c);
				}
				else
				{
					sb.append('\\');
					sb.append(c);
				}
			}
			else if(c=='\'')
			{
				sb.append(c);
			}
			else if(c=='´')sb.append(c);
			else if(c=='`')sb.append(c);
			else if(c=='"')sb.append(c);
			else // ignore unknown charakter
			{    
			}
		}    
		return sb.ToString();
	}
	
	public static string createIndexStatement(string tableName, string columnName, string indexName, bool ifNotExists)
	{
		return createIndexStatement(tableName, new string[]{columnName}, indexName, ifNotExists);
	}
	
	public static string createIndexStatement(string tableName, string[] columnNames, string indexName, bool ifNotExists)
	{
		StringBuilder sb = new StringBuilder();

		if(tableName != null && columnNames != null)
		{
			// A null indexName is derived from table and columns, e.g. "poi" with {"lat","lon"}
			// gives "poi__lat_lon".
			if(indexName == null)
				indexName = createIndexName(tableName, columnNames);
			sb.append("CREATE INDEX ");
			if(ifNotExists)
				sb.append("IF NOT EXISTS ");
               sb.append(indexName);
			sb.append(" ON ");
			sb.append(tableName);
			sb.append(" (");
               // The separator is comma plus two spaces.
               addCommaSeperatedStrings(sb, columnNames, ",  ", 0);
			sb.append(");");
		}
		return sb.ToString();
	}

	public static string createIndexName(string tableName, string[] columnNames)
	{
		StringBuilder name = new StringBuilder();
		name.append(tableName);
		name.append("__");
		foreach(string column in columnNames)
		{
			name.append(column);
			name.append('_');
		}
		// Removes the trailing underscore. With an empty column array this removes the second
		// underscore of "__" instead.
		name.deleteCharAt(name.Length() - 1);
		return name.ToString(); 
	}
	
	public static string dropIndexStatement(string indexName, bool ifExists)
	{
		// A null name returns null rather than an empty string, unlike the create helpers.
		string sql = null;
		if(indexName != null)
		{
			sql = "DROP INDEX " + (ifExists ? "IF EXISTS " : "") + indexName +";";
		}
		return sql;
	}
	
	public static string dropTableStatement(string tableName, bool ifExists)
	{
		string sql = null;
		if(tableName != null)
		{
			sql = "DROP TABLE " + (ifExists ? "IF EXISTS " : "") + tableName + ";";
		}
		return sql;
	}
	
	/// <summary>
	/// Appends the strings separated by the given separator to the stringbuffer.
	/// </summary>
	/// <param name="sb">the stringbuffer to put the comma seperated strings into</param>
	/// <param name="strings">a set of strings</param>
	public static void addCommaSeperatedStrings(StringBuilder sb, java.util.Set<string> strings, string seperatorChar, int startIndex)
	{
		foreach(string s in strings)
		{
				sb.append(s + seperatorChar);
		}
		if(sb.Length() >= StringEx.Length(seperatorChar))
			sb.delete(sb.Length() - StringEx.Length(seperatorChar), sb.Length());
		
	}
	
	public static void addCommaSeperatedStrings(StringBuilder sb, string[] strings, string seperatorChar, int startIndex)
	{
		for(int i = startIndex; i < strings.Length; i++)
		{
				sb.append(strings[i] + seperatorChar);
		}
		if(sb.Length() >= StringEx.Length(seperatorChar))
			sb.delete(sb.Length() - StringEx.Length(seperatorChar), sb.Length());
		
	}
	
	public static void addCommaSeperatedStrings(StringBuilder sb, string[] strings)
	{
		addCommaSeperatedStrings(sb, strings, ",", 0);
	}
	
	/// <summary>
	/// Appends count copies of string2. Used to build "?" placeholder lists.
	/// </summary>
	public static void addCommaSeperatedString(StringBuilder sb, string string2, int count, string seperatorChar)
	{
		for(int i = 0; i < count; i++)
		{
				sb.append(string2 + seperatorChar);
		}
		if(sb.Length() >= StringEx.Length(seperatorChar))
			sb.delete(sb.Length() - StringEx.Length(seperatorChar), sb.Length());
	}
	
	public static string createTableStatement(string tableName, string[] columnNames, string[] columnTypes, bool ifNotExists)
	{
		return createTableStatement(tableName, columnNames, columnTypes, ifNotExists, false);
	}
	
	public static string createTableStatement(string tableName, string[] columnNames, string[] columnTypes, bool ifNotExists, bool isVirtual)
	{
		StringBuilder sb =  new StringBuilder();

      // Returns an empty string when the name is null, there are no columns or the name and type
      // counts differ.
      if(tableName != null && columnNames.Length != 0 && columnTypes.Length == columnNames.Length)
      {
      	sb.append(isVirtual ? "CREATE VIRTUAL TABLE " : "CREATE TABLE ");
			if(ifNotExists)
				sb.append("IF NOT EXISTS ");
  	      sb.append(tableName);
  	      if(isVirtual)
	         	sb.append(" USING FTS3");
        	sb.append(" (");
        	for(int i=0; i < columnNames.Length; i++)
	      {
  	         sb.append(columnNames[i]);
	         sb.append(" ");
	           sb.append(columnTypes[i]);
  	         sb.append(", ");
      	}
      	// The end bound is Length-1, so only the comma is deleted and the trailing space stays:
      	// "(a INT, b TEXT );".
      	sb.delete(sb.Length() - 2, sb.Length() - 1);
      	sb.append(");");
      }
      return sb.ToString();
   }
   
   public static string insertStatement(string tableName, string[] columnNames, object[] values)
   {
      StringBuilder sb = new StringBuilder();
      // Values are formatted by convertValue2String, so strings are escaped and quoted and numbers
      // are left bare.
      if(tableName != null && columnNames.Length != 0 && values.Length == columnNames.Length)
      {
         sb.append("INSERT INTO ");
         sb.append(tableName);
         sb.append(" (");
         addCommaSeperatedStrings(sb, columnNames, ", ", 0);
         sb.append(") VALUES (");
			appendValues(sb, values, 0, 1, quoteChar, ", ");
			sb.append(");");
      }
      return sb.ToString();
   }
      
   public static string parametrizedInsertStatement(string tableName, IContentValues values)
   {
      StringBuilder sb = new StringBuilder();
      if(tableName != null)
      {
         sb.append("INSERT INTO ");
         sb.append(tableName);
         sb.append(" (");
         // Column order comes from keySet iteration. Callers must bind the values in that same
         // order.
         addCommaSeperatedStrings(sb, values.keySet(), ", ", 0);
         sb.append(") VALUES (");
			addCommaSeperatedString(sb, "?", values.size(), ",  ");
         sb.append(");");
      }
      return sb.ToString();
   }

   public static string updateStatement(string tableName, string[] columnNames, object[] values, string whereClause)
   {
      StringBuilder sb = new StringBuilder();
      if(tableName != null && columnNames.Length != 0 && values.Length == columnNames.Length 
	      && whereClause != null)
      {
         sb.append("UPDATE ");
         sb.append(tableName);
         sb.append(" SET ");
         for(int i=0; i<columnNames.Length; i++)
         {
            sb.append(columnNames[i] + "=");
	         convertValue2String(sb, values[i],quoteChar);	            
            sb.append(", ");
         }
         // Deletes only the comma of the last ", " pair; the leftover space sits before WHERE.
         sb.delete(sb.Length() - 2, sb.Length() - 1);
         sb.append(" WHERE ");
         sb.append(whereClause);
         sb.append(";");
      }
      return sb.ToString();
   }

  /// <summary>
  /// Unlike the parameter check, an empty whereClause is allowed and leaves out the WHERE, so every
  /// row is updated.
  /// </summary>
  public static string parametrizedUpdateStatement(string tableName, IContentValues values, string whereClause)
   {
      StringBuilder sb = new StringBuilder();
      if(tableName != null && values.size() > 0  && whereClause != null)
      {
         sb.append("UPDATE ");
         sb.append(tableName);
         sb.append(" SET ");
		foreach(string sname in values.keySet())
         {
		  sb.append(sname + "=?, ");
         }
         // Same deletion as in updateStatement: only the final comma is removed, and placeholders
         // follow keySet order.
         sb.delete(sb.Length() - 2, sb.Length() - 1);
	       if(whereClause != null && StringEx.Length(whereClause) > 0)
         {
		   sb.append(" WHERE ");
		   sb.append(whereClause);
         }
         sb.append(";");
      }
      return sb.ToString();
   }
   
   public static string deleteStatement(string tableName, string whereClause)
   {
      StringBuilder sb = new StringBuilder();
      // The whereClause is required, so this helper never builds an unfiltered DELETE.
      if(tableName != null && whereClause != null)
      {
         sb.append("DELETE FROM ");
         sb.append(tableName);
         sb.append(" WHERE ");
         sb.append(whereClause);
         sb.append(";");
      }
      return sb.ToString();
   }
   
   /// <summary>
   /// Produces a joined table in the form:
   /// [tableNameLeft] JOIN [tableNameRight] ON [tableNameLeft].[columnNameLeft] = [tableNameRight].[columnNameRight]
   /// or 
   /// [tableNameLeft] [joinModifier] JOIN [tableNameRight] ON [tableNameLeft].[columnNameLeft] = [tableNameRight].[columnNameRight]
   /// if [joinModifier] is not null.  valid modifiers include (per sqlite docs) LEFT INNER CROSS NATURAL LEFT OUTER
   /// where [tableNameLeft] is the left table and [tableNameRight] is the right table.
   /// </summary>
   /// <param name="tableNameLeft">the name of the left table</param>
   /// <param name="columnNameLeft">the name of the column in the left table to join on</param>
   /// <param name="tableNameRight">the name of the right table</param>
   /// <param name="columnNameRight">the name of the column in the right table to join on</param>
   /// <param name="joinModifier">a join modifier or null for a regular join</param>
   /// <returns>the joined table fragment, or the empty string if any of the arguments are null</returns>
   public static string joinFragment(string tableNameLeft, string columnNameLeft, string tableNameRight,
                                     string columnNameRight, string joinModifier)
   {
      StringBuilder sb = new StringBuilder();
      if(tableNameLeft != null && tableNameRight != null && columnNameLeft != null && columnNameRight != null)
      {
         sb.append(tableNameLeft + " ");
         if(joinModifier != null)
         	sb.append(joinModifier + " ");
         sb.append("JOIN ");
         sb.append(tableNameRight);
         sb.append(" ON ");
         sb.append(tableNameLeft);
         sb.append(".");
         sb.append(columnNameLeft); 
         sb.append("=");
         sb.append(tableNameRight);
         sb.append(".");
         sb.append(columnNameRight);
      }   
      return sb.ToString();
   }
   
   /// <summary>
   /// Produces a clause of the form ([columnName] BETWEEN [start] AND [end]) where 
   /// [columnName] is the specified column name, [start] is the start value and [end] is the end value
   /// to be compared against
   /// </summary>
   /// <param name="columnName">the name of the column to be compared</param>
   /// <param name="start">the start value</param>
   /// <param name="end">the end value</param>
   /// <returns>the BETWEEN clause, or an empty string if any of the arguments are null</returns>
   public static string betweenFragment(string columnName, object start, object end)
   {
      StringBuilder sb = new StringBuilder();
      if(columnName != null && start != null && end != null)
      {
         sb.append("(");
         sb.append(columnName);
	      sb.append(" BETWEEN ");
	      convertValue2String(sb, start, quoteChar);            
         sb.append(" AND ");
	     convertValue2String(sb, end, quoteChar);            
         sb.append(")");
      }
      return sb.ToString();
   }
   
   public static string inBoundingBoxFragment(string latColumnName, string lonColumnName, BoundingBox boundingBox)
   {
      StringBuilder sb = new StringBuilder();
      if(latColumnName != null && lonColumnName != null && boundingBox != null)
      {
		 sb.append("( (");
         sb.append(latColumnName);
	     sb.append(" >= ");
		 sb.append(boundingBox.getLatStart());
		 // When start is greater than end the range wraps, so OR is used. For example, longitude
		 // 170 to -170 gives lon >= 170 OR lon <= -170, which covers the antimeridian.
		 sb.append(boundingBox.getLatStart() <= boundingBox.getLatEnd() ? " AND " : " OR ");
		 sb.append(latColumnName);
	     sb.append(" <= ");
		 sb.append(boundingBox.getLatEnd());
		 sb.append(") AND (");
		 sb.append(lonColumnName);
	     sb.append(" >= ");
		 sb.append(boundingBox.getLonStart());
		 sb.append(boundingBox.getLonStart() <= boundingBox.getLonEnd() ? " AND " : " OR ");
		 sb.append(lonColumnName);
	     sb.append(" <= ");
		 sb.append(boundingBox.getLonEnd());
         sb.append(") )");
      }
      return sb.ToString();
   }
   
   public static string betweenClusterAddressFragment(string columnName, ClusterAddressSet clusterAddresses)
   {
      StringBuilder sb = new StringBuilder();
      if(columnName != null && clusterAddresses != null)
      {
         sb.append("(");
		 // A range of 0 gives exact matches; otherwise each start covers [start, start+range]
		 // inclusive.
		 foreach(long start in clusterAddresses.mAddressStartValues)
		 {
		 	if(clusterAddresses.mAddressRange == 0)
		 	{
		         sb.append(columnName);
		         sb.append("=");
		         sb.append(start);
		 	}
		 	else
		 	{
		         sb.append("(");
		         sb.append(columnName);
		         sb.append(" BETWEEN ");
		         sb.append(start);
		         sb.append(" AND ");
		         sb.append(start + clusterAddresses.mAddressRange);
		         sb.append(")");
			}
	         sb.append(" OR ");
		 }
         // The end bound is Length-1, so "OR" is deleted but the space before it stays, giving
         // "(x=1 OR x=2 )". An empty start list would remove "(" plus the text before it.
         sb.delete(sb.Length() - 4, sb.Length() - 1);
         sb.append(")");
      }
      return sb.ToString();
   }
   
   public static string betweenClusterAddressFragment(string columnName, VectorNS<ClusterAddressSet> clusterAddresses)
   {
      StringBuilder sb = new StringBuilder();
      if(columnName != null && clusterAddresses != null)
      {
         sb.append("(");
		 foreach(ClusterAddressSet cas in clusterAddresses)
		 {
	         sb.append(betweenClusterAddressFragment(columnName, cas));
	         sb.append(" OR ");
		 }
         // The same trimming applies here over the nested fragments, each of which carries its own
         // parentheses.
         sb.delete(sb.Length() - 4, sb.Length() - 1);
         sb.append(")");
      }
      return sb.ToString();
   }      
   
   /// <summary>
   /// Creates a comparison clause of the form "([columnName] MATCH '[searchPattern]')" for use in FULLTEXT queries
   /// </summary>
   /// <param name="columnName">the name of the FULLTEXT column</param>
   /// <param name="searchPattern">the pattern to search for in the table</param>
   /// <returns>the requested match fragment</returns>
   public static object matchFragment(string columnName, string searchPattern)
   {
       StringBuilder sb = new StringBuilder();
      if(columnName != null && searchPattern != null)
      {
         sb.append(columnName);
         sb.append(" MATCH '");
         // Single quotes are doubled to stay inside the literal. Characters that FTS MATCH or LIKE
         // treat as special, such as % and _, are not touched.
         sb.append(searchPattern.Replace("'", "''"));
         sb.append("'");
      }
      return sb.ToString();
   }
   
   /// <summary>
   /// Creates a comparison clause of the form "([columnName] LIKE '[searchPattern]')" for use in FULLTEXT queries
   /// </summary>
   /// <param name="columnName">the name of the FULLTEXT column</param>
   /// <param name="searchPattern">the pattern to search for in the table</param>
   /// <returns>the requested match fragment</returns>
   public static object likeFragment(string columnName, string searchPattern)
   {
       StringBuilder sb = new StringBuilder();
      if(columnName != null && searchPattern != null)
      {
         sb.append(columnName);
         sb.append(" LIKE '");
         sb.append(searchPattern.Replace("'", "''"));
         sb.append("'");
      }
      return sb.ToString();
   }
   
   public static string whereFragment(string whereClause, string[] whereArgs)
   {
      // The whereClause is passed to the builder before the null check below.
      StringBuilder sb = new StringBuilder(whereClause);

       if(whereClause != null)
      {
         // Each '?' is replaced in order by the next argument, which is inserted verbatim. The
         // search resumes after the inserted argument, so a '?' inside it is left as it is. Extra
         // '?' or extra arguments are left as they are.
         int p = sb.indexOf("?", 0);
         int i = 0;
         while(p >= 0 && i < whereArgs.Length)
         {
         	sb.replace(p, p + 1, whereArgs[i]);
         	i++;
		 	p = sb.indexOf("?", p + StringEx.Length(whereArgs[i - 1]));         	
         }
      }
      return sb.ToString();
   }   
   
   public static string whereFragment(string whereClause, int arg)
   {
      return whereFragment(whereClause, new string[]{IntegerJava.ToString(arg)});
   }   
   
   public static string whereFragment(string whereClause, long arg)
   {
      return whereFragment(whereClause, new string[]{Long.ToString(arg)});
   }
   
   public static string whereFragment(string whereClause, string arg)
   {
      // The string overload quotes the argument and doubles embedded quotes, e.g. O'Neil becomes
      // 'O''Neil'.
      return whereFragment(whereClause, new string[]{quoteChar + (arg != null ? arg.Replace(quoteChar, quoteChar + quoteChar) : arg) + quoteChar});
   }
   
   
   public static byte[] uuidCollectionToBytes(java.util.Collection<java.util.UUID> uuids)
	{
		byte[] bytes = null;
		// Null or empty input returns null, not an empty array. Each UUID becomes 16 big-endian
		// bytes, most significant half first.
		if(uuids != null && uuids.size() > 0)
		{
			ByteArrayOutputStream buffer = new ByteArrayOutputStream(uuids.size() * 16);
			DataOutputStream doStream = new DataOutputStream(buffer);
			foreach(java.util.UUID uuid in uuids)
			{
				doStream.writeLong(uuid.getMostSignificantBits());
				doStream.writeLong(uuid.getLeastSignificantBits());
			}
			doStream.flush();
			bytes = buffer.toByteArray();
		}		
		return bytes;
	}
	
	public static HashSet<java.util.UUID> bytesToUuidHashset(byte[] bytes)
	{
		HashSet<java.util.UUID> uuids = new HashSet<java.util.UUID>();
		if(bytes != null && bytes.Length > 0)
		{
			DataInputStream diStream = new DataInputStream(new ByteArrayInputStream(bytes));
			// Reads 16-byte records until the stream runs dry; a trailing partial record makes
			// readLong fail. Duplicates collapse in the set.
			while(diStream.available() > 0)
			{
				long mbits = diStream.readLong();
				long lbits = diStream.readLong();
				uuids.add(new java.util.UUID(mbits, lbits));
			}
		}	
		return uuids;	
	}

    public static string renameTableStatement(string src, string dst)
		{
			return "ALTER TABLE "+src+" RENAME TO "+dst;
		}
		
		public static string inFragment(string columnName, shared.valderen.util.VectorNS<java.lang.Integer> categories)
		{
			StringBuilder sb = new StringBuilder();
			if(columnName != null && categories != null && categories.size() > 0)
			{
				sb.append(columnName);
				sb.append(" IN (");
				foreach(java.lang.Integer ibox in categories)
				{
					int i = ibox.intValue();
					sb.append(i);
					sb.append(",");
				}
				// Removes the final comma; the size check above guarantees there is at least one.
				sb.delete(sb.Length() - 1, sb.Length());
				sb.append(")");
			}
			return sb.ToString();
		}
		
		public static int getFieldIndex(IDatabase database, IResultSet resultSet, string fieldName)
		{
			// The column position is shifted to 1-based, plus a per-database offset. A missing
			// name gives 0 plus the offset when indexOfStr returns -1.
			return CollectionHelper.indexOfStr(resultSet.getColumnNames(),fieldName) + 1 + database.getTableIndexOffset();
		}
		
	}		
}
