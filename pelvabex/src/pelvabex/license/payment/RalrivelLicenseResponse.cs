/*
 * Parses a license server reply with SAX into an ordered list of form dialogs and one table of
 * name/value properties, then shows those dialogs one after another. Parsing runs inside the
 * constructor: startElement and endElement build the dialog, choice and action list that are open
 * in the cur fields, and attach each one when its end tag arrives. show displays the dialog at
 * mCurDialogIdx, and an inner callback advances the index on state 0. The caller therefore hears
 * back only when the whole chain is done or a dialog ends with state 1 or 2.
 */
using System;
using org.xml.sax.helpers;
using javax.xml.parsers;
using org.xml.sax;
using shared.valderen.util;
using shared.valderen.services;
using pelvabex.gui;
using shared.valderen.web.dto;

namespace pelvabex.license.payment
{
	public class RalrivelLicenseResponse : DefaultHandler, IDialog
	{
		/// <summary>
		/// Dialogs in document order, each added only when its dialog end tag is reached.
		/// </summary>
		public java.util.Vector<object> mDialogs = new java.util.Vector<object>();
		public int mCurDialogIdx = 0;
		public MyHashtable mProperties = new MyHashtable();
		
		/// <summary>
		/// Holds the element open during parsing; afterwards it holds the dialog on screen, which
		/// cancel and onMoreData act on.
		/// </summary>
		public DlgForm curDialog = null;
		public DlgForm.DlgChoice curChoice = null;
		public java.util.Vector<object> curActions = null;
		
		private void  initMembers()
		{
			curDialog = null;
			curChoice = null;
			curActions = null;
		}
		public virtual MyHashtable getProperties()
		{
			return mProperties;
		}
		
		public RalrivelLicenseResponse(java.io.InputStream istr)
		{
			initMembers();
			fill(istr);
		}
		
		public virtual int getDialogCount()
		{
			return mDialogs.size();
		}
		
		public virtual DlgForm getDialog(int idx)
		{
			return (DlgForm) mDialogs.elementAt(idx);
		}
		
		public virtual string getErrorInfo()
		{
			if (getDialogCount() > 0)
			{
				return getDialog(0).getErrorInfo();
			}
			return null;
		}
		
		/// <summary>
		/// True only when the index is at or past the final dialog and the server set property last
		/// to "true". With three dialogs, index 2 qualifies.
		/// </summary>
		public virtual bool isLast()
		{
			return mCurDialogIdx >= mDialogs.size() - 1 && mProperties.getString("last").Equals("true");
		}


		public virtual void cancel()
		{
			if(curDialog!=null)
				curDialog.hide();
		}
		public virtual void onMoreData(MyHashtable props)
		{
			if (curDialog != null)
			{
				curDialog.onMoreData(props);
			}
		}

		public virtual void  show(IDialogFinished finishedCallback, MyHashtable hash)
		{
			var This = this;
			// With no dialogs, the caller is told at once with state 0 and the hash it passed in.
			if (mDialogs.size() == 0)
			{
				finishedCallback.onDialogFinished(0, hash);
			}
			else
			{
				// Each shown dialog is linked to the one before it in the list; the first gets
				// null.
				DlgForm prevDlg = mCurDialogIdx > 0?(DlgForm) mDialogs.elementAt(mCurDialogIdx - 1):null;
				DlgForm dlg2Show = (DlgForm) mDialogs.elementAt(mCurDialogIdx);
				dlg2Show.mPreviousDlg = prevDlg;
				this.curDialog = dlg2Show;
				dlg2Show.show(new IDialogFinished__1(finishedCallback, hash, This), hash);
			}
		}
		
		public class IDialogFinished__1 : IDialogFinished
		{
			IDialogFinished finishedCallback;
			MyHashtable hash;
			RalrivelLicenseResponse This_xx_RalrivelLicenseResponse_0;
			public IDialogFinished__1(IDialogFinished finishedCallback, MyHashtable hash, RalrivelLicenseResponse This_xx_RalrivelLicenseResponse_0)
			{
				this.finishedCallback = finishedCallback;
				this.hash = hash;
				this.This_xx_RalrivelLicenseResponse_0 = This_xx_RalrivelLicenseResponse_0;
			}
			/// <summary>
			/// State 0 moves to the next dialog. After the last one it reports 0 with the original
			/// hash rather than the dialog's result. States 1 and 2 stop the chain and pass the
			/// result up; other states are ignored.
			/// </summary>
			public virtual void  onDialogFinished(int finished_state, MyHashtable result)
			{
				switch (finished_state)
				{
					default: 
						return ;
					case 0: 
						This_xx_RalrivelLicenseResponse_0.mCurDialogIdx++;
						if (This_xx_RalrivelLicenseResponse_0.mCurDialogIdx < This_xx_RalrivelLicenseResponse_0.mDialogs.size())
						{
							This_xx_RalrivelLicenseResponse_0.show(finishedCallback, hash);
						}
						else
						{
							finishedCallback.onDialogFinished(0, hash);
						}
						return ;
					
					case 1: 
						finishedCallback.onDialogFinished(1, result);
						return ;
					
					case 2: 
						finishedCallback.onDialogFinished(2, result);
						return ;
					
				}
			}
		}
		
		public virtual string getTransactionId()
		{
			return (string)mProperties.get("transactionid");
		}
		public virtual void  fill(java.io.InputStream istr)
		{
			// parse calls back into this handler, so every field is complete when the constructor
			// returns.
			SAXParserFactory factory = SAXParserFactory.newInstance();
			SAXParser parser = factory.newSAXParser();
			parser.parse(istr, this);
		}

		public virtual DlgForm createDialog(Attributes attributes)
		{
			// Type WaitForLicense gets the subclass that also takes a timeout attribute; any other
			// or missing type gives a plain form.
			string type = attributes.getValue("type");
			if (type != null && type.Equals("WaitForLicense"))
			{
				return new DlgFormWaitForLicense(attributes.getValue("id"), attributes.getValue("title"), attributes.getValue("timeout"));
			}
			else
			{
				return new DlgForm(attributes.getValue("id"), attributes.getValue("title"));
			}
		}

		public override void  startElement(string uri, string localName, string qNameE, Attributes attributes)
		{
			string qName = qNameE;
			// Some parsers report an empty qualified name, and the local name is used instead.
			if (qName == null || qName.Length == 0)
			{
				qName = localName;
			}
			if (qName.Equals("dialog"))
			{
				curDialog = createDialog(attributes);
			}
			else if (qName.Equals("select"))
			{
				string typeStr = attributes.getValue("type");
				// Select type defaults to 1. popup maps to 4 and multiple to 3; unknown values
				// keep 1.
				int type = 1;
				if (typeStr != null)
				{
					if (typeStr.Equals("popup"))
					{
						type = 4;
					}
					if (typeStr.Equals("multiple"))
					{
						type = 3;
					}
				}
				curChoice = new DlgForm.DlgChoice(attributes.getValue("id"), attributes.getValue("title"), type, attributes.getValue("shorttitle"));
			}
			else if (qName.Equals("option"))
			{
				// Options attach to the open select, so they must be nested inside one. notallowed
				// counts as set only for the exact text "true".
				string na = attributes.getValue("notallowed");
				curChoice.append(new DlgForm.DlgChoiceOption(attributes.getValue("id"), attributes.getValue("text"), (na != null && na.Equals("true"))));
			}
			else if (qName.Equals("input"))
			{
				curDialog.append(new DlgForm.DlgTextField(attributes.getValue("id"), attributes.getValue("title"), attributes.getValue("text"), attributes.getValue("expectedvalue"), attributes.getValue("shorttitle")));
			}
			else if (qName.Equals("text"))
			{
				// Text outside a dialog is ignored, unlike input, which needs an open dialog.
				if (curDialog != null)
				{
					curDialog.appendText(attributes.getValue("text"));
				}
			}
			else if (qName.Equals("preactions"))
			{
				curActions = new java.util.Vector<object>();
			}
			else if (qName.Equals("postactions"))
			{
				curActions = new java.util.Vector<object>();
			}
			else if (qName.Equals("action"))
			{
				// Actions count only inside preactions or postactions. Types other than settext
				// and sendsms are skipped.
				if (curActions != null)
				{
					string atype = attributes.getValue("type");
					DlgActionBase action = null;
					if (atype.Equals("settext"))
					{
						action = new DlgActionSetText(attributes.getValue("title"), attributes.getValue("target"), attributes.getValue("value"));
					}
					else if (atype.Equals("sendsms"))
					{
						action = new DlgActionSendSms(attributes.getValue("title"), attributes.getValue("message"), attributes.getValue("phonenr"));
					}
					if (action != null)
					{
						curActions.addElement(action);
					}
				}
			}
			else if (qName.Equals("property"))
			{
				// Properties may appear anywhere in the document and all land in one flat table.
				mProperties.put(attributes.getValue("name"), attributes.getValue("value"));
			}
		}
		public override void  endElement(string uri, string localName, string qNameE)
		{
			string qName = qNameE;
			if (qName == null || qName.Length == 0)
			{
				qName = localName;
			}
			if (qName.Equals("dialog"))
			{
				// The error flag is read when the dialog closes, so only properties parsed before
				// this end tag take effect.
				if (this.getProperties().getBool("error"))
				{
					curDialog.requestAddLicenseInfoLink();
				}
				mDialogs.addElement(curDialog);
				curDialog = null;
			}
			else if (qName.Equals("select"))
			{
				// A choice joins its dialog only at its end tag.
				curDialog.append(curChoice);
				curChoice = null;
			}
			else if (qName.Equals("preactions"))
			{
				// An action list outside a dialog is dropped.
				if (curDialog != null)
				{
					curDialog.mPreActions = curActions;
				}
				curActions = null;
			}
			else if (qName.Equals("postactions"))
			{
				if (curDialog != null)
				{
					curDialog.mPostActions = curActions;
				}
				curActions = null;
			}
		}
		
		/// <summary>
		/// Element text is ignored; all data comes from attributes.
		/// </summary>
		public override void  characters(char[] ch, int start, int Length)
		{
		}
	}
}
