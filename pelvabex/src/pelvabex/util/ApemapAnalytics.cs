/*
 * Gathers app usage counters in one shared instance and reports them to a statistics server by
 * HTTP GET. values() creates that instance on first use and fills mDeviceID and mModel from the
 * running application's properties. reset() drops it, so the next values() call starts with zeroed
 * counters. toSend() turns the instance into one comma-separated line. send() passes a
 * SendCountersRunnable to Executor only after setSendPossible(true) and while the application
 * reports network access, and the runnable sends that line in the request query and ignores the
 * reply.
 */
using System;
using java.util;
using shared.valderen.util;
using pelvabex.apps.common;
namespace pelvabex.util
{
	public class ApemapAnalytics : java.lang.ObjectJava
	{
		public string mDeviceID;
		public string mModel;
		public string mApemapVersion;
		/// <summary>
		/// Usage counters that toSend writes in declaration order after device ID, model and
		/// version, so this order is the reported field order.
		/// </summary>
		public int mOpenMapCount;
		public int mOpenTrackCount;
		public int mOpenTourCount;
		public int mOpenStatistikCount;
		public int mOpenMap3DCount;
		public int mStartTackCount;
		public int mWayPointCount;
		public int mConnectGPSCount;
		public int mDocuCount;
		public int mHelpCount;
		public int mLicenseViewCount;
		public int mLicenseTourCount;
		public int mTermsOfUse;
		public bool mSendIsPossible;
		public static ApemapAnalytics Values;
		private void initMembers()
		{
			mApemapVersion = "3.5.0";
		}
		public ApemapAnalytics()
		{
			initMembers();
		}
		static public ApemapAnalytics values()
		{
			// Built once per reset(); with no application instance the device ID stays null, and
			// toSend then returns an empty string.
			if (Values == null)
			{
				Values = new ApemapAnalytics();
				IApplication app = pelvabex.apps.common.Application.getInstance();
				if (app != null)
				{
					Values.mDeviceID = app.getMidletProperty("DeviceID");
					Values.mModel = app.getMidletProperty("Model");
				}
			}
			return Values;
		}
		public static void reset()
		{
			Values = null;
		}
		public virtual void setSendPossible(bool p)
		{
			this.mSendIsPossible = p;
		}
		public virtual string toSend()
		{
			if (this.mDeviceID == null)
			{
				return "";
			}
			// With a device ID there are sixteen comma-separated fields, e.g.
			// 'id,model,<version>,0,0,...,0' for fresh counters.
			java.lang.StringBuffer s = new java.lang.StringBuffer();
			s.append(this.mDeviceID);
			s.append(",");
			s.append(this.mModel);
			s.append(",");
			s.append(this.mApemapVersion);
			s.append(",");
			s.append(this.mOpenMapCount);
			s.append(",");
			s.append(this.mOpenTrackCount);
			s.append(",");
			s.append(this.mOpenTourCount);
			s.append(",");
			s.append(this.mOpenStatistikCount);
			s.append(",");
			s.append(this.mOpenMap3DCount);
			s.append(",");
			s.append(this.mStartTackCount);
			s.append(",");
			s.append(this.mWayPointCount);
			s.append(",");
			s.append(this.mConnectGPSCount);
			s.append(",");
			s.append(this.mDocuCount);
			s.append(",");
			s.append(this.mHelpCount);
			s.append(",");
			s.append(this.mLicenseViewCount);
			s.append(",");
			s.append(this.mLicenseTourCount);
			s.append(",");
			s.append(this.mTermsOfUse);
			return s.ToString();
		}
		public virtual void send()
		{
			if (mSendIsPossible && pelvabex.apps.common.Application.hasNet())
			{
					Executor.exec(new ApemapAnalytics.SendCountersRunnable(this));
			}
		}
		public class SendCountersRunnable : java.lang.Runnable
		{
			public SendCountersRunnable(ApemapAnalytics parent)
			{
				this.mParent = parent;
			}
			private readonly ApemapAnalytics mParent;

			
			/// <summary>
			/// The inner catch swallows request failures; the outer catch only prints a stack trace
			/// for anything thrown outside it.
			/// </summary>
			public  virtual void run()
			{
				try
				{
					javax.microedition.io.HttpConnection c = null;
					java.io.InputStream inD = null;
					try
					{
						c = (javax.microedition.io.HttpConnection) javax.microedition.io.Connector.open("http://stats.example/aset.jsp?set=" + mParent.toSend());
						c.setRequestMethod("GET");
						inD = c.openInputStream();
						c.getResponseCode();
					}
					catch (System.Exception)
					{
					}
					finally
					{
						// The stream and then the connection are closed in separate try blocks, so
						// a failing close of one still lets the other close; the response code
						// read above is discarded.
						if (inD != null)
						{
							try
							{
								inD.close();
							}
							catch (System.Exception)
							{
							}
						}
						if (c != null)
						{
							try
							{
								c.close();
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				catch (System.Exception e)
				{
					System.ExceptionEx.printStackTrace(e);
				}
			}
		}
	}
}
