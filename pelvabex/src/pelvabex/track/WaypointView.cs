/*
 * Shows a point of interest in a form that is editable or read-only and writes the edits back on
 * request. The constructor reads the POI's read-only flag and adds OK only when editing is
 * allowed. createNewForm then appends operation buttons, the name, optional URL, phone and
 * address, the category, the image buttons, the coordinate and the navigation command. The camera,
 * gallery and delete buttons set mImagePath and call getAndShowThumbnail. Its LoadThumbnailTask
 * fills mImage, and showImage then inserts, replaces or removes the thumbnail at mImagePosition.
 * getPoi copies the fields back into the POI.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.nav;
using shared.valderen.services;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.nav;
using pelvabex.nav.gui;
using pelvabex.util;
using shared.valderen.microedition.lcdui;
using platform.services;

namespace pelvabex.track
{
    /// <summary>
    /// The view which shows the content of a waypoint, and allows editing it.
    /// </summary>

    public abstract class WaypointView : FormLegacy, CommandListener
    {
        /// <summary>
        /// Static, so every view shares these two command objects, and subclasses handling
        /// commandAction can compare against them.
        /// </summary>
        public static Command  CMD_BACK= new Command(StringTable.mBack, Command.BACK, 0);
        public  static Command  CMD_OK = new Command(StringTable.mOk, Command.OK, 1);

        
        /// <summary>
        /// Thumbnail written by LoadThumbnailTask.init and read by showImage; null means there is
        /// nothing to show.
        /// </summary>
        public Image mImage;
        /// <summary>
        /// The thumbnail goes in or out at index 3 by default. Once the image buttons are appended,
        /// it goes right after them, wherever POI operation buttons, a URL, a phone number or an
        /// address have placed them.
        /// </summary>
        public int mImagePosition = 3;
        /// <summary>
        /// Form index of the image button group, set the first time the group is appended. It stays
        /// -1 in read-only views, where updateImageButtons builds a group but leaves the form
        /// unchanged.
        /// </summary>
        private int mImageButtonsPosition = -1;
        public ComboBoxItem mTypeSelection = null;
        /// <summary>
        /// Captured once in the constructor and passed to the thumbnail loader for every later
        /// image.
        /// </summary>
        public  int mFormWidth =0;
        /// <summary>
        /// True while a thumbnail item is in the form at mImagePosition; showImage uses it to
        /// choose between set, insert and delete.
        /// </summary>
        public bool mHasImage =false;
  
        public CoordinateItem mCoordinateItem;
        public NavCommandTypeItem mNavCommandTypeItem;


        /// <summary>
        /// The path getPoi stores in the POI. The image buttons change it, and the delete button
        /// sets it to an empty string.
        /// </summary>
        public String mImagePath = null;
        /// <summary>
        /// Stays null if the directory lookup throws; the camera and gallery calls receive it as it
        /// is.
        /// </summary>
        public String mediaDirectory;
        public Poi mPoi = null;
        public TextField mTextfield;

        public abstract void commandAction(Command cmd, Displayable disp);

        /// <summary>
        /// Resets the image and POI state to the field defaults before the form is built.
        /// </summary>
        private void initMembers()
        {
            mImagePosition = 3;
            mTypeSelection = null;
            mHasImage = false;
            mImagePath = null;
            mPoi = null;
        }

        /// <summary>
        /// Creates a new form for displaying a waypoint.
        /// </summary>
        /// <param name="title">Title of the form.</param>
        /// <param name="poi">a poi to show.</param>
        public WaypointView(String viewTitle, Poi poi)
            : base(viewTitle)
        {
            this.initMembers();
            // poi must not be null: its read-only flag is read before anything else.
            bool readOnly = poi.getReadOnly();

            try
            {
                // A failing lookup is swallowed, leaving mediaDirectory unset.
                mediaDirectory = Application.getInstance().getDirectory("media");
            }
            catch (System.Exception e)
            {
                e.getMessage();
            }

            // set the commands depending on readOnly
            addCommand(CMD_BACK);
            if (!readOnly)
            {
                addCommand(CMD_OK);
            }
            this.setCommandListener(this);
            // getAndShowThumbnail later sets a loading ticker, and showImage clears it again.
            this.setTicker(null);

            this.mPoi = poi;
            mFormWidth = this.getWidth();
            // createNewForm needs mPoi and mFormWidth set first. It reads the POI's fields and
            // passes the width to the thumbnail loader.
            createNewForm(readOnly);
        }

        /// <summary>
        /// An exception stops the items that follow from being added and is only logged, so the
        /// form can end up partly built with some item fields still null.
        /// </summary>
        public virtual void createNewForm(bool readOnly)
        {
            
            try
            {
                if (mPoi == null)
                {
                    mPoi = new Poi();
                }

                // The listener passes every item change to the coordinate item and ties the
                // category to the navigation command.
                this.setItemStateListener(
                    new ItemStateListener__1(this)
                    );

                // Operation buttons come first, so their count moves every later index, including
                // where the image buttons and thumbnail land.
                if (mPoi.getPoiOperations() != null)
                {
                    foreach(PoiOperation poiOperation in mPoi.getPoiOperations())
                    {
                        this.append(new PoiOperationButton(null, poiOperation.getName(), poiOperation, this));
                    }
                }
                
                // The name field takes up to 200 characters; getPoi copies its text back into the
                // POI.
                mTextfield = new TextField(StringTable.mTrackDlg_AddPointDesc, mPoi.getName(), 200, TextField.ANY);
                mTextfield.setEnabled(!readOnly);
                this.append(mTextfield);

                String url =mPoi.getUrl();
                if (url!=null && url.Length > 0)
                {
                    // URLs shorter than 30 characters are shown as the label; longer ones show
                    // "WWW" but still open the full URL.
                    this.append(new UrlButton(null, url.Length < 30 ? url : "WWW", url
                        ));
                }

                String phone = mPoi.getPhone();
                if (phone!=null && phone.Length > 0)
                {
                    // The number is both the label and the value that is dialled on click.
                    this.append(new PhoneButton(null, phone, phone
                        ));
                }

                String address = mPoi.getAddress();
                if (address!=null && address.Length > 0)
                {
                    this.append(new StringItem(null, address));
                }

                // The box lists all POI categories and starts at the one matching the POI's
                // numeric category.
                mTypeSelection = new ComboBoxItem(StringTable.mCategory, OsmCategories.getInstance().getPoiCategories().toType<object>());
                mTypeSelection.setSelectedObject(OsmCategories.getInstance().getCategoryByNumeric(mPoi.getCategory()));
                
                if (readOnly) mTypeSelection.setEnabled(false);
                this.append(mTypeSelection);

                mImagePath = mPoi.getImagePath();
                // Queues a thumbnail load when the POI has an image path. With no path and no
                // thumbnail shown, nothing happens.
                getAndShowThumbnail(mImagePath, mFormWidth);

                // Read-only views get no image buttons, so their thumbnail uses the default
                // mImagePosition of 3.
                if (!readOnly)
                {
                    // The first call creates the image buttons and appends them. Later calls pass
                    // toAppend=false and replace the buttons at the position recorded then.
                    if (mPoi.getImagePath() == "" || mPoi.getImagePath() == null)
                        updateImageButtons(false, true);    
                    else
                        updateImageButtons(true, true);    
                }
                // The coordinate item starts at the POI's stored position.
                Coordinate c = (this.mPoi != null) ? this.mPoi.getPosition().getCoordinate() : Application.getInstance().getMap().getLocation();
                mCoordinateItem = new CoordinateItem(c);
                // The coordinate and navigation items store their state in PropertyManagerMe under
                // the keys "coordinate" and "navinfo".
                mCoordinateItem.setItemStateStorage("coordinate", PropertyManagerMe.getInstance());
                // addToForm lets the item add itself to this form after all the earlier items.
                mCoordinateItem.addToForm(this);
                mCoordinateItem.setEnabled(!readOnly);

                // The subclass links the navigation command to the category box; see
                // NavCommandTypeItem__1.
                mNavCommandTypeItem = new NavCommandTypeItem__1(mPoi.getNavCommand(), this);

                mNavCommandTypeItem.setItemStateStorage("navinfo", PropertyManagerMe.getInstance());
                mNavCommandTypeItem.addToForm(this);
                mNavCommandTypeItem.setEnabled(!readOnly);
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("WaypointView",e);
            }
            
        }

        /// <summary>
        /// These factories are virtual so subclasses can change the buttons updateImageButtons
        /// uses; each call creates new instances.
        /// </summary>
        public virtual SimpleButton createCameraButton()
        {
            return new CameraButton(StringTable.mImage, StringTable.mCamera, this
                    );
        }
        public virtual SimpleButton createGalleryButton()
        {
            return new GalleryButton(" ", StringTable.mGallery, this
                    );
        }
        public virtual SimpleButton createDeleteButton()
        {
            return new DeleteImageButton(" ", "x", this
                    );
        }

        /// <summary>
        /// Builds a new group of camera and gallery buttons, plus delete when hasImage is true.
        /// With toAppend it appends the group at the end, records its index and puts the thumbnail
        /// slot right after it. Example: a form of 5 items gets the group at 5 and the thumbnail at
        /// 6. Without toAppend it replaces the group at the recorded index, or leaves the form
        /// alone if none was recorded.
        /// </summary>
        public virtual HorizontalGrouper updateImageButtons(bool hasImage, bool toAppend)
        {
            SimpleButton btn1 = createCameraButton();
            SimpleButton btn2 = createGalleryButton();
            HorizontalGrouper hgrp = null;

            if (hasImage)
            {
                SimpleButton btn3 = createDeleteButton();

                hgrp = new HorizontalGrouper(new GrouperItem[] {
                        new GrouperItem(btn1, 100),
                        new GrouperItem(btn2, 100),
                        new GrouperItem(btn3, 1)
                      });

                if (toAppend)
                {
                    mImageButtonsPosition = this.size();
                    mImagePosition = mImageButtonsPosition + 1;
                    this.append(hgrp);
                }
                else if (mImageButtonsPosition >= 0)
                    this.set(mImageButtonsPosition, hgrp);
            }
            else
            {
                hgrp = HorizontalGrouper.create(btn1, btn2);

            
                if (toAppend)
                {
                    mImageButtonsPosition = this.size();
                    mImagePosition = mImageButtonsPosition + 1;
                    this.append(hgrp);
                }
                else if (mImageButtonsPosition >= 0)
                    this.set(mImageButtonsPosition, hgrp);
            }

            return hgrp;
        }

        /// <summary>
        /// Get the POI (which may contain information about an image, if one of the 
        /// given image buttons were clicked).
        /// </summary>
        /// <returns></returns>
        public virtual Poi getPoi()
        {
            // Values are written into the same mPoi instance, so the POI is changed even when the
            // method later returns null.
            if (this.mTextfield != null)
            {
                this.mPoi.setName(mTextfield.getString());
            }
            // The path is stored as it is: empty after a delete, or null if the POI never had one.
            this.mPoi.setImagePath(mImagePath);

            // A null selection leaves the POI's category unchanged; the navigation command below
            // follows the same rule.
            OsmCategories.OsmCategory category = (OsmCategories.OsmCategory)mTypeSelection.getSelectedObject();
            if (category != null)
            {
                this.mPoi.setCategory(category.getCategory());
            }

            NavCommandType navCommand = this.mNavCommandTypeItem.getSelectedCommandType();
            if (navCommand != null)
            {
                this.mPoi.setNavCommandType(navCommand);
            }

            // A missing coordinate makes the call return null after name, image, category and
            // command have already been written.
            Coordinate poiCoordinate = this.mCoordinateItem.getCoordinate();
            if (poiCoordinate!=null)
            {
                this.mPoi.setPosition(new GeoPoint(poiCoordinate));
            }
            else
            {
                return null;
            }
            return this.mPoi;
        }
        /// <summary>
        /// Updates the mImage member and shows it in the form.
        /// </summary>
        /// <param name="filename">Filename in which current photo is stored on the file system.</param>
        public virtual void getAndShowThumbnail(String filename,
            int formWidth)
        {
            // A null or empty path removes a shown thumbnail at once, with no ticker and no
            // background task.
            if (filename == null || filename.Length == 0)
            {
                if (mHasImage)
                {
                    showImage(null);
                }
                return;
            }
            if (filename != "")
            {
                // The loading ticker stays until showImage runs for this file.
                this.setTicker(new Ticker(StringTable.mLoadingThumbnail));
            }
            // LoadThumbnailTask's init loads the image into mImage; its show then calls showImage
            // with the same path.
            Executor.exec(
                (
                    new LoadThumbnailTask(filename, formWidth, this)
                ));
        }

        /// <summary>
        /// Picks a branch from mImage and mHasImage. If an image exists and one is shown, the item
        /// is replaced. If an image exists and none is shown, it is inserted. If there is no image
        /// but one is shown, it is deleted. Each branch rebuilds the buttons first, so the delete
        /// button appears or disappears.
        /// </summary>
        public virtual void showImage(String filename)
        {
            // Hide image as if mImage wasn't there:
            if (filename == null || filename.Length == 0)
            {
                // An empty path forces the removal branch even if an older mImage is still held.
                this.mImage = null;
            }

            // mImage is the thumbnail that LoadThumbnailTask has just loaded. If loading gave null, this
            // takes the removal branch, the same as an empty filename.
            if (this.mImage != null)
            {
                ImageItem i = new ImageItem("", mImage, 0, "");
                // Selecting the thumbnail passes its path to a listener that asks the platform to
                // open it.
                i.setItemClickCommand(List.SELECT_COMMAND);
                i.setItemCommandListener(
                    new ItemCommandListener__1(filename)
                    );
                if (mHasImage)
                {
                    // Replacing the button group keeps every index, so mImagePosition still points
                    // at the old thumbnail.
                    updateImageButtons(mHasImage, false);
                    this.set(mImagePosition, i);
                }
                else
                {
                    // The flag is set before rebuilding, so the new group includes the delete
                    // button.
                    mHasImage = true;
                    updateImageButtons(mHasImage, false);
                    this.insert(mImagePosition, i);
                }
            }
            else
            {
                if (mHasImage)
                {
                    // The flag is cleared first, so the rebuilt group leaves out delete; then the
                    // thumbnail item at mImagePosition is removed.
                    mHasImage = false;
                    updateImageButtons(mHasImage, false);
                    this.delete(mImagePosition);
                }
            }
            // Clears the loading ticker that getAndShowThumbnail set.
            if (filename != "")
            {
                this.setTicker(null);
            }
        }

        /// <summary>
        /// Shows this WaypointView instance.
        /// </summary>
        public virtual void showDisplayable()
        {
            GuiMaster.getDefaultDisplay().setCurrent(this);
        }

        public class ItemStateListener__1 : ItemStateListener
        {
            private WaypointView This_xx_WaypointView_0;

            public ItemStateListener__1(WaypointView This_xx_WaypointView_0)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            /// <summary>
            /// The coordinate item receives changes to every item, not only its own.
            /// </summary>
            public virtual void itemStateChanged(Item item)
            {
                if (This_xx_WaypointView_0.mCoordinateItem != null)
                {
                    This_xx_WaypointView_0.mCoordinateItem.itemStateChanged(item);
                }
                // When the category is anything but GENERAL_NAVPOINT, any navigation command is
                // reset to None, so only navpoints keep one.
                if (item == This_xx_WaypointView_0.mTypeSelection)
                {
                    // 1.11 fix for None categories.

                    if (((OsmCategories.OsmCategory)This_xx_WaypointView_0.mTypeSelection.getSelectedObject()) 
                        != OsmCategories.getInstance().GENERAL_NAVPOINT
                        && This_xx_WaypointView_0.mNavCommandTypeItem.getSelectedCommandType() 
                        != NavCommandTypeDefinitions.None)
                    {
                        This_xx_WaypointView_0.mNavCommandTypeItem.setSelectedCommandType(NavCommandTypeDefinitions.None);
                    }
                }
            }

        }

        public class  PoiOperationButton : SimpleButton
        {
            private PoiOperation poiOperation;
            private WaypointView This_xx_WaypointView_0;

            public PoiOperationButton(String p0, PoiOperation poiOperation, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.poiOperation = poiOperation;
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }
            public PoiOperationButton(String p0, String p1, PoiOperation poiOperation, WaypointView This_xx_WaypointView_0):base(p0,p1)
            {
                this.poiOperation = poiOperation;
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            public override void onClick()
            {
                // The operation gets the view's current mPoi, without the unsaved edits that
                // getPoi would copy in.
                poiOperation.execute(This_xx_WaypointView_0.mPoi);
            }
        }
        public class  UrlButton : SimpleButton
        {
            private String url;

            public UrlButton(String p0, String url):base(p0)
            {
                this.url = url;
            }
            public UrlButton(String p0, String p1, String url):base(p0,p1)
            {
                this.url = url;
            }

            public override void onClick()
            {
                // The full URL is passed on even when the label only shows "WWW".
                Application.getInstance().getMidlet().platformRequest(url);
            }
        }
        public class  PhoneButton : SimpleButton
        {
            private String phone;

            public PhoneButton(String p0, String phone):base(p0)
            {
                this.phone = phone;
            }
            public PhoneButton(String p0, String p1, String phone):base(p0,p1)
            {
                this.phone = phone;
            }

            public override void onClick()
            {
                // The stored number is handed over with the prefix "tel: ", including its space.
                Application.getInstance().getMidlet().platformRequest("tel: " + phone);
            }
        }
        public class  NavCommandTypeItem__1 : NavCommandTypeItem
        {
            private WaypointView This_xx_WaypointView_0;

            public NavCommandTypeItem__1(INavCommand p0, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            /// <summary>
            /// This is the counterpart of the category rule. Turning a command on selects
            /// GENERAL_NAVPOINT, and turning it off selects GENERAL_WAYPOINT. Switching from one
            /// real command to another leaves the category alone. Example: None to A gives
            /// navpoint, A to None gives waypoint, and A to B changes nothing.
            /// </summary>
            public override void onSelectedCommandTypeChanged(NavCommandType previousCommandType, NavCommandType newCommandType)
            {
                bool hadPreviousCommand = (previousCommandType != null)
                       && (previousCommandType != NavCommandTypeDefinitions.None);
                bool hasNewCommand = (newCommandType != null)
                       && (newCommandType != NavCommandTypeDefinitions.None);
                OsmCategories.OsmCategory suggestedCategory = null;
                if (hadPreviousCommand != hasNewCommand)
                {
                    suggestedCategory = hasNewCommand
                        ? OsmCategories.getInstance().GENERAL_NAVPOINT
                        : OsmCategories.getInstance().GENERAL_WAYPOINT;
                }
                if (suggestedCategory != null)
                {
                    this.This_xx_WaypointView_0.mTypeSelection.setSelectedObject(suggestedCategory);
                }
            }
        }
        public class  CameraButton : SimpleButton
        {
            private WaypointView This_xx_WaypointView_0;

            public CameraButton(String p0, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }
            public CameraButton(String p0, String p1, WaypointView This_xx_WaypointView_0):base(p0,p1)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            public override void onClick()
            {
                try
                {
                    // The result arrives through ICameraResult__1, and the camera service is given
                    // mediaDirectory as the place for the picture.
                    ServiceManager.me().getCameraService().getPictureFromCamera(
                        new ICameraResult__1(This_xx_WaypointView_0)
                    , This_xx_WaypointView_0.mediaDirectory);
                }
                catch (System.Exception e)
                {
                    // A failure to start the camera is only printed to the log.
                    Log.println("(1)file nicht da:" + e);
                }
            }
            public class  ICameraResult__1 : ICameraResult
            {
                private WaypointView This_xx_WaypointView_0;

                public ICameraResult__1(WaypointView This_xx_WaypointView_0)
                {
                    this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
                }

                public virtual void onPictureReceived(String filename)
                {
                    // A null filename means no picture was taken, so the current image and path
                    // stay as they are.
                    if (filename != null)
                    {
                        // The path is set before loading, so getPoi returns the new path even if
                        // the thumbnail fails to load.
                        This_xx_WaypointView_0.mImagePath = filename;
                        This_xx_WaypointView_0.getAndShowThumbnail(filename, This_xx_WaypointView_0.mFormWidth);
                    }
                }

            }
        }
        public class  GalleryButton : SimpleButton
        {
            private WaypointView This_xx_WaypointView_0;

            public GalleryButton(String p0, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }
            public GalleryButton(String p0, String p1, WaypointView This_xx_WaypointView_0):base(p0,p1)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            public override void onClick()
            {
                try
                {
                    // Same flow as the camera button, but the picture comes from the gallery.
                    ServiceManager.me().getCameraService().getPictureFromGallery(
                        new ICameraResult__2(This_xx_WaypointView_0), This_xx_WaypointView_0.mediaDirectory
                    );
                }
                catch (System.Exception e)
                {
                    Log.println("(2)file nicht da: " + e);
                }
            }
            public class  ICameraResult__2 : ICameraResult
            {
                private WaypointView This_xx_WaypointView_0;

                public ICameraResult__2(WaypointView This_xx_WaypointView_0)
                {
                    this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
                }

                public virtual void onPictureReceived(String filename)
                {
                    // A null filename leaves the current image and path untouched.
                    if (filename != null)
                    {
                        This_xx_WaypointView_0.mImagePath = filename;
                        This_xx_WaypointView_0.getAndShowThumbnail(filename, This_xx_WaypointView_0.mFormWidth);
                    }
                }

            }
        }
        public class  DeleteImageButton : SimpleButton
        {
            private WaypointView This_xx_WaypointView_0;

            public DeleteImageButton(String p0, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }
            public DeleteImageButton(String p0, String p1, WaypointView This_xx_WaypointView_0):base(p0,p1)
            {
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            public override void onClick()
            {
                // Clears the stored path. The empty name then makes getAndShowThumbnail remove the
                // thumbnail and rebuild the buttons without delete.
                This_xx_WaypointView_0.mImagePath = "";
                This_xx_WaypointView_0.getAndShowThumbnail("", This_xx_WaypointView_0.mFormWidth);
            }
        }
        /// <summary>
        /// init loads the image and show hands it to showImage; the constructor taking p0 passes it
        /// straight to UITask.
        /// </summary>
        public class  LoadThumbnailTask : UITask
        {
            private String filename;
            private int formWidth;
            private WaypointView This_xx_WaypointView_0;

            public LoadThumbnailTask(String filename, int formWidth, WaypointView This_xx_WaypointView_0)
            {
                this.filename = filename;
                this.formWidth = formWidth;
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }
            public LoadThumbnailTask(bool p0, String filename, int formWidth, WaypointView This_xx_WaypointView_0):base(p0)
            {
                this.filename = filename;
                this.formWidth = formWidth;
                this.This_xx_WaypointView_0 = This_xx_WaypointView_0;
            }

            public override void init()
            {
                // The result is written to the view's mImage rather than kept in the task, and
                // showImage reads it from there.
                This_xx_WaypointView_0.mImage = ServiceManager.me().getCameraService().getThumbnail(filename, formWidth);
            }

            public override void show()
            {
                // The path goes along so showImage can attach it to the click listener and clear
                // the ticker.
                This_xx_WaypointView_0.showImage(filename);
            }
        }
        public class  ItemCommandListener__1 : ItemCommandListener
        {
            private String filename;

            public ItemCommandListener__1(String filename)
            {
                this.filename = filename;
            }

            public virtual void commandAction(Command c, Item item)
            {
                try
                {
                    // Any failure to open the image is ignored.
                    Application.getInstance().getMidlet().platformRequest(filename);
                }
                catch (System.Exception)
                {
                }
            }

        }
    }
}
