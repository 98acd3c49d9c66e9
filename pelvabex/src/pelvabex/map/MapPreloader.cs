/*
 * Abstract form that lists maps for bulk loading or deleting, with a checkbox, progress gauge and
 * optional error and version lines per map. Subclasses supply load(), which runs on the network
 * executor through run(), and completion(), which runs afterwards on the UI thread through
 * LoadFinishedRunnable. showPreloader remembers the current screen so hide can restore it. A
 * non-null ticker marks a running job and blocks repeated load or delete commands. setlength must
 * be called before setMapItem.
 */
using System;
using valderen.io;
using valderen.platform;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.util;
using java.lang;
using javax.microedition.lcdui;
namespace pelvabex.map{
public abstract class MapPreloader : javax.microedition.lcdui.FormLegacy,javax.microedition.lcdui.CommandListener,javax.microedition.lcdui.ItemStateListener,java.lang.Runnable{
	/// <summary>
	/// When load_delete is true the form offers CMD_LOAD; when it is false it offers CMD_DELETE and
	/// enters delete mode.
	/// </summary>
	protected MapPreloader(string text,bool load_delete):base(text){
		initMembers();
		setTicker(null);
		setCancelable(false);
		addCommand(load_delete?CMD_LOAD:CMD_DELETE);
		addCommand(CMD_CANCEL);
		this.setCommandListener(this);
		setItemStateListener(this);
		mDeleteMode=!load_delete;
		try{
			// The byte count is divided by 1,000,000, so 2,500,000,000 bytes gives 2500. If the
			// lookup throws, the value stays 0.
			mAvailableMemorySizeMB=valderen.io.MemoryStatus.getAvailableMemorySize(pelvabex.util.DirectoryManager.getInstance().getAppDirectory())/1000000;
		}
		catch(System.Exception){
			}
		
	}
	private void initMembers(){
		mDeleteMode=false;
	}
	public virtual bool isCanceled(){
		return mCancel;
	}
	/// <summary>
	/// Allocates all per-map arrays at the given length; setMapItem indexes into them, so it fails
	/// if this has not run.
	/// </summary>
	public virtual void setlength(int Length){
		mLength=Length;
		mZoomLevel=new javax.microedition.lcdui.ChoiceGroup[mLength];
		mProgress=new javax.microedition.lcdui.Gauge[mLength];
		mSizeTextItem=new javax.microedition.lcdui.Item[mLength];
		mErrorTextItem=new javax.microedition.lcdui.StringItem[mLength];
		mVersionTextItem=new javax.microedition.lcdui.StringItem[mLength];
	}
	/// <summary>
	/// Items are appended in the order checkbox, error text, version text, gauge, so calls in index
	/// order keep each map's rows together. The gauge maximum is the map size, and mIndex lets
	/// listeners map the checkbox back to i.
	/// </summary>
	public virtual void setMapItem(int i,string name,string info,int mapSize,bool selected,bool enabled,string errorHints,string newVersion){
		mProgress[i]=new javax.microedition.lcdui.Gauge(null,false,100,0);
		mZoomLevel[i]=new javax.microedition.lcdui.ChoiceGroup("",3);
		mZoomLevel[i].append(name,info,null);
		mProgress[i].setMaxValue(mapSize);
		append(mZoomLevel[i]);
		if(errorHints!=null){
			mErrorTextItem[i]=new javax.microedition.lcdui.StringItem(null,errorHints);
			mErrorTextItem[i].setItemTextColor(-32768);
			append(mErrorTextItem[i]);
		}
		
		if(newVersion!=null){
			mVersionTextItem[i]=new javax.microedition.lcdui.StringItem(null,newVersion);
			mVersionTextItem[i].setItemTextColor(-16776961);
			append(mVersionTextItem[i]);
		}
		
		append(mProgress[i]);
		mZoomLevel[i].setSelectedIndex(0,selected);
		mZoomLevel[i].setEnabled(enabled);
		mZoomLevel[i].mIndex=i;
		mZoomLevel[i].setItemStateListener(this);
	}
	/// <summary>
	/// Values above 1000 are shown in GB with one truncated decimal and a comma: 2345 gives "2,3
	/// GB", 1999 gives "1,9 GB", and exactly 1000 stays "1000 MB".
	/// </summary>
	public virtual string getSizeString(int sizeMB){
		if(sizeMB>1000){
			int tenth=(sizeMB%1000)/100;
			int integer=sizeMB/1000;
			return ""+integer+","+tenth+" GB";
		}
		
		return ""+sizeMB+" MB";
	}
	public virtual void showPreloader(){
		mCancel=false;
		mPrevious=pelvabex.gui.GuiMaster.getDefaultDisplay().getCurrent();
		pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(this);
	}
	public abstract void load();
	public abstract void completion(bool ok);
	public override void hide(){
		pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(mPrevious);
	}
	public virtual void itemStateChanged(javax.microedition.lcdui.Item item){
	}
	/// <summary>
	/// str_error needs at least one slot, and element 0 receives the summary. Example: 5 downloads
	/// with 3 OK gives count_err 2, appends the error part and returns true.
	/// </summary>
	public virtual bool lastDownloadError(string[] str_error){
		int count_err=mNumDownloads-mNumDownloadsOK;
		string okString=""+mNumDownloadsOK+" "+shared.valderen.lang.StringTable.mMapDownlMapsOk+mNumExist+" "+shared.valderen.lang.StringTable.mMapDownlMapsExisted;
		if(count_err>0){
			okString+=""+count_err+" "+shared.valderen.lang.StringTable.mMapDownlMapsErr;}
		
		str_error[0]=okString;
		return (count_err>0);
	}
	public bool mCancel;
	public bool mIsLoading;
	public ChoiceGroup[] mZoomLevel;
	public Gauge[] mProgress;
	public Item[] mSizeTextItem;
	public StringItem[] mErrorTextItem;
	public StringItem[] mVersionTextItem;
	public int mLength;
	public Displayable mPrevious;
	public bool mDeleteMode;
	public int mNumDownloadsOK;
	public int mNumDownloads;
	public int mNumExist;
	public long mAvailableMemorySizeMB;
	/// <summary>
	/// The finally block posts the completion runnable whether load succeeded or threw, and it
	/// clears mIsLoading before posting.
	/// </summary>
	public virtual void run(){
		System.Exception er=null;
		try{
			mIsLoading=true;
			load();}
		catch(System.Exception e){
			er=e;}
		finally{
			mIsLoading=false;
			pelvabex.gui.GuiMaster.callSerially(new LoadFinishedRunnable(this,er,this));
		}
	}
	public class LoadFinishedRunnable : java.lang.Runnable{
		public LoadFinishedRunnable(javax.microedition.lcdui.FormLegacy This,System.Exception er,MapPreloader This_xx_MapPreloader_0){
			this.This=This;
			this.er=er;
			this.This_xx_MapPreloader_0=This_xx_MapPreloader_0;
		}
		private javax.microedition.lcdui.FormLegacy This;
		private System.Exception er;
		private MapPreloader This_xx_MapPreloader_0;
		/// <summary>
		/// Runs on the UI thread through callSerially. Since mCancel was just checked to be false,
		/// completion effectively receives er == null. onDownloadFinished still runs after a
		/// cancel, so errors are reported either way.
		/// </summary>
		public virtual void run(){
			This.setTicker(null);
			if(Platform.Instance.isIphone())
				pelvabex.gui.GuiMaster.This.backLightDefault();
			if(!This_xx_MapPreloader_0.mCancel){
				This_xx_MapPreloader_0.hide();
				This_xx_MapPreloader_0.completion(!This_xx_MapPreloader_0.mCancel&&er==null);
			}
			
			This_xx_MapPreloader_0.onDownloadFinished(er);
		}
	}
	public virtual void onDownloadFinished(System.Exception er){
		if(er!=null){
			pelvabex.gui.AlertBox.showInfoNoTimeout(shared.valderen.lang.StringTable.mMapDownlFinishedError,System.ExceptionEx.getMessage(er));
		}
	}
	/// <summary>
	/// Only sets the flag and restores the previous screen; a running load is not stopped here, but
	/// load can poll isCanceled().
	/// </summary>
	public virtual void cancel(){
		mCancel=true;
		hide();
	}
	public virtual bool checkInput(){
		return true;
	}
	/// <summary>
	/// These commands are static, so disabling a button affects every preloader instance.
	/// </summary>
	public static javax.microedition.lcdui.Command CMD_LOAD=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdLoadMaps,javax.microedition.lcdui.Command.OK,3);
	public static javax.microedition.lcdui.Command CMD_DELETE=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdKarteLoeschenArea,javax.microedition.lcdui.Command.SCREEN,3);
	public static javax.microedition.lcdui.Command CMD_CANCEL=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCancel,javax.microedition.lcdui.Command.BACK,2);
	/// <summary>
	/// If checkInput rejects the input, nothing starts. The ticker set afterwards is what later
	/// blocks a second CMD_LOAD.
	/// </summary>
	public virtual void startDownload(){
		if(checkInput()){
			CMD_LOAD.setButtonDisabled(true);
			Executor.exec(this,ExecutorId.TASK_ID_NET);
			setTicker(new javax.microedition.lcdui.Ticker(shared.valderen.lang.StringTable.mCmdLoadMaps+"..."));
			if(Platform.Instance.isIphone())
				pelvabex.gui.GuiMaster.This.enableBackLight();
		}
		
	}
	public virtual void commandAction(javax.microedition.lcdui.Command c,javax.microedition.lcdui.Displayable d){
		// Every command first clears mCancel; only CMD_CANCEL sets it again through cancel().
		mCancel=false;
		if(c==CMD_LOAD&&getTicker()==null){
			startDownload();}
		else if(c==CMD_DELETE&&getTicker()==null)
		{
			if(c is shared.valderen.microedition.lcdui.ICommandEx)
				((shared.valderen.microedition.lcdui.ICommandEx)c).setButtonDisabled(true);
			Executor.exec(this,ExecutorId.TASK_ID_NET);
			setTicker(new javax.microedition.lcdui.Ticker(shared.valderen.lang.StringTable.mDelete+"..."));
		}
		else if(c==CMD_CANCEL)
			cancel();
		else
		{
			hide();		
		}
	}
}
}
