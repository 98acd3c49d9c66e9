/*
 * Holds one elevation tile's grid column and row, its file path and its loaded bytes. Equality and
 * hashing use the path alone, so two tiles with the same path match whatever their column, row or
 * data.
 */
using java.lang;

namespace valderen.elevation
{
 public class ElevationTile : java.lang.ObjectJava
 {
   public int mCol;
   public int mRow;
   public int mLevel;
   public string mPath;
   public byte[] mElevationData;
 
   public ElevationTile(int col, int row, string path) {
     mCol = col;
     mRow = row;
     mPath = path;
   }
 
   public override int hashCode() {
     return System.ObjectEx.hashCode(mPath);
   }
   /// <summary>
   /// Forwards to hashCode so .NET collections and Java-style callers get the same value.
   /// </summary>
   public override int GetHashCode() { return hashCode(); }
   
   public override bool Equals(object other) {
    return other is ElevationTile && mPath.Equals(((ElevationTile)other).mPath);
   }
 
   public override string ToString() {
     return "#ElevationTile " + mPath + " " + mElevationData;
   }
 }
}
