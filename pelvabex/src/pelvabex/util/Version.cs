/*
 * Parses a dotted version string into a combined major/minor number and an update number, and
 * compares two versions on those numbers.
 */
using System;
using shared.valderen.util;

namespace pelvabex.util
{
	public class Version : java.lang.ObjectJava
	{
		public int mMaster;
		public int mUpdate;
		
		public Version(string str_version)
		{
			init(str_version);
		}
		
		public virtual void  init(string str_version)
		{
			if (str_version == null) {
				return ;
			}
			
			string[] sarray = StringHelper.split(str_version, '.', 4);
			if (sarray.Length >= 2) {
				// Major and minor are folded as major*10+minor, so "1.2.3" gives mMaster 12 and
				// mUpdate 3. A null string or a single part leaves the fields at 0, which isZero
				// reports.
				mMaster = (java.lang.IntegerJava.valueOf(sarray[0]).intValue() * 10) + java.lang.IntegerJava.valueOf(sarray[1]).intValue();
			}
			if (sarray.Length >= 3) {
				mUpdate = (java.lang.IntegerJava.valueOf(sarray[2]).intValue());
			}
		}
		
		public virtual bool isZero()
		{
			return (mMaster == 0 && mUpdate == 0);
		}
		
		public virtual bool hasMasterChanged(Version ver)
		{
			return (mMaster != ver.mMaster);
		}
		
		public virtual bool hasUpdateChanged(Version ver)
		{
			// An update counts as changed when either number differs.
			return (mUpdate != ver.mUpdate || hasMasterChanged(ver));
		}
		
		public override string ToString()
		{
			return ("master update: " + mMaster + " bugfix update:" + mUpdate);
		}
		
	}
}
