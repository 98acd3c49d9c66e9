/*
 * Fetches license data from the server in rounds run as a queued task. A start method records what
 * to ask for and queues the task, init builds the XML request and sends it with retries, and show
 * parses the reply and either displays its dialogs or hands its properties to a dialog left
 * waiting. onDialogFinished queues the task again, so one provider carries the transaction ID and
 * the current response across rounds.
 */
using System;
using shared.valderen.util;
using pelvabex.gui;
using javax.microedition.lcdui;
using shared.valderen.license.paymentapp;
using shared.valderen.lang;
using java.lang;
using java.util;
using org.xml.sax.helpers;
using org.xml.sax;
using javax.xml.parsers;
using shared.valderen.services;
using shared.valderen.web.dto;
using java.io;
using pelvabex.util;

namespace pelvabex.license.payment
{
	public class RalrivelLicenseProvider : UITask, IDialogFinished
	{
		public TransportLayer mTransport;
		public string mContentId;
		public string mGroupIdShort;
		public AppPaymentResult mInAppPaymentResult;
		/// <summary>
		/// Taken from the first reply that carries one, and sent with every later request of this
		/// provider.
		/// </summary>
		public string mTransactionId;
		public string mResponseData;
		public RalrivelLicenseResponse mResponse;
		/// <summary>
		/// Response left on screen after a dialog ended with state 2. The next reply either feeds
		/// it new properties or, if that reply has dialogs of its own, hides and replaces it.
		/// </summary>
		public RalrivelLicenseResponse mResponsePending;
		public string mMagic;
		private void  initMembers()
		{
			mTransport = new TransportLayer();
			mMagic = null;
		}
		public virtual void  startGetLicense(System.String contentid)
		{
			startGetLicense(contentid, null);
		}
		/// <summary>
		/// Keys the request by content ID and clears any group ID; a payment result, when given, is
		/// added to the request.
		/// </summary>
		public virtual void  startGetLicense(System.String contentid, AppPaymentResult paymentResult)
		{
			reset();
			mContentId = contentid;
			mGroupIdShort = null;
			mInAppPaymentResult = paymentResult;
			Executor.exec(this, ExecutorId.MAP_LOADER_TASK_ID);
		}
		
		public virtual void  startGetLicenseForGroupidshort(System.String groupIdShort)
		{
			reset();
			mContentId = null;
			mGroupIdShort = groupIdShort;
			Executor.exec(this, ExecutorId.MAP_LOADER_TASK_ID);
		}
		
		public override void  create()
		{


			GuiMaster.callSerially(new Runnable__1());

		}

		public class Runnable__1 : Runnable
		{
			public Runnable__1()
			{
			}

			public virtual void run()
			{
				GuiMaster.getDefaultDisplay().setTicker("Suche Lizenzen...");
			}
		}

		
		public override void  init()
		{
			ApemapLicenseRequest olr = new ApemapLicenseRequest("lic.create.step");
			if (mMagic != null)
			{
				olr.setMagic(mMagic);
			}
			if (mContentId != null)
			{
				olr.setContentId(mContentId);
			}
			if (mGroupIdShort != null)
			{
				olr.setGroupidshort(mGroupIdShort);
			}
			if (mInAppPaymentResult != null)
			{
				olr.setInAppPaymentResult(platform.services.ServiceManager.me().getUserInfoService(), mInAppPaymentResult);
			}
			string[] userTokens = UserInfoServiceHelper.getUserTokens(platform.services.ServiceManager.me().getUserInfoService());
			olr.setUserTokens(userTokens);
			if (mTransactionId != null)
			{
				olr.setTransactionId(mTransactionId);
			}
			// The shown response's properties go back to the server. Overwrite is false, so values
			// already set on the request are kept.
			if (mResponse != null)
			{
				transferProperties(mResponse.mProperties, olr.getProperties(), false);
			}
			StringBuffer sb = new StringBuffer();
			olr.toXml(sb);
			// Checked after the request is built but before any send, so nothing is sent offline.
			if (!pelvabex.apps.common.Application.hasNet())
				throw new IOException("Bitte prüfe deine Internetverbindung es konnte keine Lizenz geladen werden.");
			// tries counts retries, not attempts: the send runs up to six times (t = 0 to 5), with
			// a one-second pause after each failure, and the sixth failure is rethrown.
			int tries = 5;
			int t = 0;
			bool again;
			do
			{
				try
				{
					again = false;
					mResponseData = mTransport.sendData(sb.ToString());
				}
				catch (System.Exception e)
				{
					Log.logErrorNoUi("License provider sendData failed, retry: " + mResponseData, e);
					again = (t < tries);
					if (!again)
					{
						throw e;
					}
					t++;
					java.lang.Thread.sleep(1000);
				}
			}
			while (again);
		}
		
		/// <summary>
		/// Returns null when nothing was received; otherwise each call parses the stored text into
		/// a new response object.
		/// </summary>
		public virtual RalrivelLicenseResponse getResponse()
		{
			if (mResponseData != null)
			{
				return getResponse(new ByteArrayInputStream(mResponseData.getBytes()));
			}
			return null;
		}
		public virtual RalrivelLicenseResponse getResponse(java.io.InputStream is_Renamed)
		{
			return new RalrivelLicenseResponse(is_Renamed);
		}
		
		public override void show()
		{
			try
			{
				GuiMaster.getDefaultDisplay().setCurrent(null);
				// A stored task error is rethrown so it reaches the same log call as parse errors,
				// along with the transaction ID.
				if (mErr != null)
					throw mErr;
				RalrivelLicenseResponse response = getResponse();
				if (mTransactionId == null)
				{
					mTransactionId = response.getTransactionId();
				}
				// A reply with dialogs hides and replaces the pending one. A reply without dialogs
				// only passes its properties to the pending dialog, if there is one.
				if (response.getDialogCount() > 0)
				{
					mResponse = response;
					if (mResponsePending != null)
					{
						mResponsePending.cancel();
						mResponsePending = null;
					}
					mResponse.show(this, mResponse.mProperties);
				}
				else
				{
					if (mResponsePending != null)
					{
						mResponsePending.onMoreData(response.getProperties());
					}
				}
			}
			catch (System.Exception e)
			{
				Log.logError(StringTable.mError_0164 + " TransID: " + mTransactionId, e);
			}
		}


		/// <summary>
		/// Receives the end of the shown dialog chain. A result with an error entry ends the flow,
		/// and so does a result from the last dialog of a final response. State 0 starts a fresh
		/// round; state 2 also starts one but keeps the current response pending for the next
		/// reply; other states stop. A null result skips the error and last checks.
		/// </summary>
		public virtual void  onDialogFinished(int finished_state, MyHashtable result)
		{
			if (result != null)
			{
				if (result.get("error") != null)
				{
					Log.logError(StringTable.mLicenseProvider_Canceled);
					return ;
				}
				if (mResponse.isLast())
					return;
			}
			switch (finished_state)
			{
				default: 
					return ;
				
				case 0: 
					mResponsePending = null;
					reset();
					Executor.exec(this, ExecutorId.MAP_LOADER_TASK_ID);
					return ;
				
				case 1: 
					return ;
				
				case 2: 
					mResponsePending = mResponse;
					reset();
					Executor.exec(this, ExecutorId.MAP_LOADER_TASK_ID);
					return ;
				
			}
		}

		/// <summary>
		/// A key that already has a non-null value in dst is replaced only when overwrite is set.
		/// For example, copying src {a:1, b:2} into dst {b:9} without overwrite gives {b:9, a:1}.
		/// </summary>
		public virtual void transferProperties(MyHashtable src, MyHashtable dst, bool overwrite)
		{
			Enumeration<object> en = src.keys();
			while (en.hasMoreElements())
			{
				var key = en.nextElement();
				object val = src.get(key);
				if (dst.get(key) != null)
				{
					if (overwrite)
					{
						dst.remove(key);
						dst.put(key, val);
					}
				}
				else
				{
					dst.put(key, val);
				}
			}
		}

		public RalrivelLicenseProvider()
		{
			initMembers();
		}
	}
}
