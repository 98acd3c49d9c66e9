/*
 * Draws a see-through panel over the map that shows text in two slots or, when slot 0 has no text,
 * the GPS state. That state is shown as a search string, the current coordinate, or an icon for
 * the satellite level. setText works out the slot and any slot lock, then formatLines fills
 * mSlotLines, mSlotLinesFont and mSlotHeight, and the parent is asked to repaint. draw reads those
 * same arrays under the same lock. stateUpdated feeds location quality and position into mLevel,
 * mLocation and mCoordinate for draw to use. The constructor registers a boolean property for
 * showing the position and reads it again on each property change.
 */
using System;
using shared;
using shared.valderen;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.geometry;
using shared.valderen.mapobject;
using shared.valderen.util;
using shared.valderen.util.notification;
using pelvabex.util;
using pelvabex.location;
using pelvabex.apps.common;
using pelvabex.gui;
using valderen.clustering;
using Font = javax.microedition.lcdui.Font;
using MIDlet = javax.microedition.midlet.MIDlet;
namespace pelvabex.map{public class InfoPane : java.lang.ObjectJava, pelvabex.gui.Component, pelvabex.apps.common.IinfoPane, shared.valderen.util.IPropertyListener{
/// <summary>
/// Used only by formatLines, which takes it off mWidth to get the wrap width in pixels; nothing
/// here uses it as a count of lines.
/// </summary>
public const  int MAX_LINES = 16 ;
/// <summary>
/// Boolean property key, registered with the default "false" in the constructor; propertyChanged
/// copies its value into mPosInfo.
/// </summary>
public const  string PROPERTY_POSITION_ON_TOP = "pos_on_top";
/// <summary>
/// Icon names that drawLevel uses when recording is on, one for each satellite level from 0 to 4.
/// </summary>
public const  string sat_level_1_rec = "sat_level_1_rec.svg";
public const  string sat_level_2_rec = "sat_level_2_rec.svg";
public const  string sat_level_3_rec = "sat_level_3_rec.svg";
public const  string sat_level_4_rec = "sat_level_4_rec.svg";
public const  string sat_level_0_rec = "sat_level_0_rec.svg";
/// <summary>
/// Icon names that drawLevel uses when recording is off.
/// </summary>
public const  string sat_level_1 = "sat_level_1.svg";
public const  string sat_level_2 = "sat_level_2.svg";
public const  string sat_level_3 = "sat_level_3.svg";
public const  string sat_level_4 = "sat_level_4.svg";
public const  string sat_level_0 = "sat_level_0.svg";
/// <summary>
/// Icon drawLevel shows when the satellite display is off or the level is negative.
/// </summary>
public const  string map_level = "map_level.svg";
public static Font FONT_SMALL = GuiMaster.FONT_SMALL;
public static Font FONT_MEDIUM = GuiMaster.FONT_MEDIUM;
public static Font FONT_LARGE = GuiMaster.FONT_LARGE;
/// <summary>
/// Rough count of characters that fit across the pane, worked out as mWidth / width of 'o' + 2.
/// formatLines compares text length against these two limits to choose between one line and
/// wrapping, and to pick the font.
/// </summary>
public int mStrMaxLenS ;
public int mStrMaxLenM ;
public int mWS ;
public int mWM ;
public pelvabex.gui.TransparentRectangle mPanel ;
public string[]  mFirstLine ;
/// <summary>
/// -1 after a stopped state, 0 with no fix or a network position, above 0 the fix quality from the
/// location provider.
/// </summary>
public int mLevel ;
public bool mPressed ;
public bool mHasButton ;
public bool mSatellite ;
public bool mRecording ;
/// <summary>
/// Slot locked by a call to setText with a negative slot; while set, calls that name this slot with
/// a positive number are ignored. 0 means no lock.
/// </summary>
public int mChangeable ;
public ILocation mLocation ;
public Coordinate mCoordinate ;
public bool mNetPosition ;
/// <summary>
/// Two slots, each null or an array of lines. A non-null slot 1 switches draw to the layout with
/// two panels.
/// </summary>
public string[][] mSlotLines ;
public Font[] mSlotLinesFont ;
/// <summary>
/// Pixel height of each slot. After formatLines, slot 0 is never lower than mIconHeight.
/// </summary>
public int[] mSlotHeight ;
public int mIconHeight ;
public int mIconWidth ;
public javax.microedition.lcdui.Image mHotIcon ;
public bool mPosInfo ;
public int mHeight ;
public int mWidth ;
public int mX ;
public int mY ;
public int mXOff ;
public int mYOff ;
public bool mEnabled ;
public string mTxt ;
public int mSlotNr ;
public pelvabex.gui.ICanvasLayer mParent ;
public Point2d mOffset ;
public ContextMultiListener<java.lang.Integer> mInfoPaneHeightListener ;
/// <summary>
/// Must run before the constructor works out mStrMaxLenS and mStrMaxLenM, which divide by mWS and
/// mWM.
/// </summary>
void initMembers() {
mWS = FONT_SMALL.charWidth('o');
mWM = FONT_MEDIUM.charWidth('o');
mPanel = new TransparentRectangle(false, GuiMaster.ALPHA_SUPPORT);
mFirstLine = new string[1];
mSlotLines = new string[2][];
mSlotLinesFont = new Font[] {FONT_MEDIUM, FONT_MEDIUM};
mSlotHeight = new int[2];
mInfoPaneHeightListener = new ContextMultiListener<java.lang.Integer>();
mGpsString = StringTable.mInfoNoSat;
}
public virtual void setInfoPaneHeightListener(string context, IChangedListener<java.lang.Integer> listener) {
mInfoPaneHeightListener.setListener(context, listener);
}
public virtual void setEnabled(bool en) {
// Clearing mTxt makes the next setText run even when its text matches the last text.
mEnabled = en;
mTxt = null;
}
public virtual bool isEnabled() {
return mEnabled;
}
public virtual void setOffset(Point2d offset) {
mOffset = offset;
}
public InfoPane(pelvabex.gui.ICanvasLayer parent) {
initMembers();
initSize(parent.getWidth(), parent.getHeight());
mParent = parent;
// Example: mWidth 240 and mWS 6 give 240/6+2 = 42 small characters; with mWM 8, 240/8+2 = 32
// medium characters.
mStrMaxLenS = mWidth / mWS + 2;
mStrMaxLenM = mWidth / mWM + 2;
mLevel = -1;
mIconWidth = Icons.mIconStyleSet.MenuBarStyle.mImageWidth;
// Slot 0 takes 64% of the menu bar image height as its minimum height.
mIconHeight = (int) (Icons.mIconStyleSet.MenuBarStyle.mImageHeight * 0.64f);
mSlotHeight[0] = mIconHeight;
try {
// Registers the property with this pane as listener, so a later change calls propertyChanged; an
// exception is logged and construction goes on.
PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_POSITION_ON_TOP, "false", new PropertyTypeInfo(256, 2, 2, StringTable.mPropInfoPaneShowPosition, StringTable.mPropInfoPaneShowPositionInfo, PropertyTypeInfo.NoValidator, this));
// Reads the stored value at once, so mPosInfo is right before any property change comes in.
propertyChanged(PROPERTY_POSITION_ON_TOP);
} catch (System.Exception e) {
Log.logError("InfoPane init err", e);
}
mPanel.setColor(-1059004192);
}
public virtual void update() {
}
public virtual void initSize(int width, int height) {
mHeight = height;
mWidth = width;
}
public virtual void propertyChanged(string name) {
mPosInfo = PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_POSITION_ON_TOP);
}
public virtual bool hasPosInfo() {
return mPosInfo;
}
public virtual bool useMapAnchor() {
return false;
}
public virtual void setText(string txt) {
setText(txt, 0);
}
public virtual void setText(string txt, int slot_nr) {
setText(txt, slot_nr, true);
}
public virtual void setText(string txt, int slot_nr, bool trySingleLine) {
// The early return uses == on strings, which compares values in C#. It skips a repeated call for
// the same slot and text.
if (slot_nr == mSlotNr && txt == mTxt) {
return;
}
mSlotNr = slot_nr;
// mTxt keeps at most the first 256 characters, and the repeat check compares against it.
// formatLines still receives the full txt.
if (txt != null && txt.Length > 256) {
mTxt = txt.Substring(0, 256);
} else mTxt = txt;
// A negative slot locks its absolute value. Example: setText("a", -1) sets mChangeable to 1, and a
// later setText("b", 1) then returns here. An empty or null text with a negative slot clears the
// lock.
if (slot_nr < 0) {
slot_nr = -1 * slot_nr;
if (txt == null || txt == "") {
mChangeable = 0;
} else mChangeable = slot_nr;
} else if (mChangeable != 0 && mChangeable == slot_nr) {
return;
}
// Folds any slot number into the two slots: slot 2 maps to 0 and slot 3 maps to 1.
slot_nr = slot_nr % mSlotLines.Length;
try {
// This exact text empties the slot instead of being formatted.
if ("ape@map 3.5.0" == txt) {
mSlotLines[slot_nr] = null;
} else formatLines(txt, slot_nr, trySingleLine);
} catch (System.Exception e) {
System.ExceptionEx.printStackTrace(e);
}
// Repaints even when formatting threw, because the exception is only printed.
mParent.repaint();
}
public virtual bool hasText(int slot_nr) {
return mSlotLines[slot_nr] != null;
}
public virtual string[] getText(int slot_nr) {
return mSlotLines[slot_nr];
}
/// <summary>
/// With a null format nothing happens, not even a repaint.
/// </summary>
public virtual void setText(object txtObj, pelvabex.util.Format format) {
if (format != null) {
setText(txtObj, format, 0);
}
}
public virtual void setText(object txtObj, pelvabex.util.Format format, int slot_nr) {
if (format != null) {
setText(format.parseObject(txtObj), slot_nr);
}
// Repaints even when format is null, unlike the two-argument overload.
mParent.repaint();
}
/// <summary>
/// stateUpdated only replaces mCoordinate once it is non-null, so position updates need a call to
/// this first.
/// </summary>
public virtual int[] setLocation(Coordinate point) {
mCoordinate = point;
return null;
}
public virtual bool removeAllButtons() {
mHasButton = false;
mParent.repaint();
return true;
}
public virtual ILocation getSatelliteLocation() {
return mLocation;
}
public virtual void setSatelliteEnabled(bool en) {
mSatellite = en;
if (en) {
LocationProvider.fireLocation();
}
}
public virtual bool isSatelliteEnabled() {
return mSatellite;
}
public virtual void setRecordingEnabled(bool en) {
mRecording = en;
}
public virtual bool isRecordingEnabled() {
return mRecording;
}
public virtual bool contains(int x, int y) {
// The hit test ignores x. Example: slot height 40 and offset y 10 accept y from 0 to 40+20+10 =
// 70.
int off_y = mOffset != null ? (int) mOffset.y : 0;
int slot_height = mSlotHeight[0];
slot_height = slot_height + slot_height / 2 + off_y;
if (0 <= y && y <= slot_height) {
return true;
}
return false;
}
public string mGpsString;
/// <summary>
/// Returns whether the displayed level changed, and returns true whenever there is no valid fix.
/// </summary>
public virtual bool stateUpdated(ILocationProvider provider, int state, ILocation gps_information) {
if (provider != null) {mGpsString = provider.getSearchGpsString();}
if (gps_information != null && state == 1) {
Coordinate n_point = gps_information.getLocation();
if (n_point.isValid()) {
// A network position always counts as level 0. mLocation is kept only for a level above 0.
int level = mNetPosition == true ? 0 : gps_information.getQualityLevel();
bool changed_level = ! (mLevel == level);
mLevel = level;
mLocation = mLevel > 0 ? gps_information : null;
// Moves the coordinate and repaints only when the satellite display and position info are both on
// and the point has moved.
if (mSatellite && mPosInfo && mCoordinate != null && ! mCoordinate.Equals(n_point)) {
mCoordinate = n_point;
mParent.repaint();
}
return changed_level;
}
}
mLocation = null;
// A stopped provider gives -1, which makes draw show no GPS search text. Any other missing fix
// gives 0.
mLevel = LocationProvider.isStoppedState(state) ? -1 : 0;
return true;
}
public virtual javax.microedition.lcdui.Image getIcon(string name) {
return Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBoxSmall, shared.valderen.util.IconState.Default, name);
}
public virtual void drawLevel(javax.microedition.lcdui.Graphics g, int l, int xoffset, int yoffset) {
javax.microedition.lcdui.Image img = null;
// With the satellite display off, the level is forced to -1, so the plain map_level icon is
// chosen.
if (mSatellite == false) {
l = -1;
}
if (mRecording) {
if (l >= 0) {
switch (l) {
case 1:
img = getIcon(sat_level_1_rec) ;
break ;
case 2:
img = getIcon(sat_level_2_rec) ;
break ;
case 3:
img = getIcon(sat_level_3_rec) ;
break ;
case 4:
img = getIcon(sat_level_4_rec) ;
break ;
// Level 0, and any level above 4, use the level-0 icon.
default:
img = getIcon(sat_level_0_rec) ;
break ;
}
} else img = getIcon(map_level);
} else {
if (l >= 0) {
switch (l) {
case 1:
img = getIcon(sat_level_1) ;
break ;
case 2:
img = getIcon(sat_level_2) ;
break ;
case 3:
img = getIcon(sat_level_3) ;
break ;
case 4:
img = getIcon(sat_level_4) ;
break ;
default:
img = getIcon(sat_level_0) ;
break ;
}
} else img = getIcon(map_level);
}
if (img != null) {
// The icon is centred horizontally on xoffset.
g.drawImage(img, xoffset - img.getWidth() / 2, (yoffset - img.getHeight()) / 2, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
}
}
public virtual bool isMapCanvasActive() {
return GuiMaster.This != null && GuiMaster.This.mLayerCanvas != null && Application.getInstance() != null;
}
public virtual int getHeight() {
// The value is the height the panel had at the last draw, so it can lag behind new text until the
// next repaint.
return mPanel.getLastDrawnHeight();
}
public virtual bool draw(javax.microedition.lcdui.Graphics g) {
lock(this){
string text = mSlotLines[0] == null ? null: mSlotLines[0][0];
int h_off = MIDlet.dpToPx(5);
int h = mSlotHeight[0];
int offx = mOffset != null ? (int) mOffset.x : 0;
int offy = mOffset != null ? (int) mOffset.y : 0;
// The top panel leaves an icon width plus 10 dp free at each side and is narrowed further by twice
// the x offset.
mPanel.draw(g, mIconWidth + MIDlet.dpToPx(10) + offx, h_off + offy, mWidth - mIconWidth * 2 - MIDlet.dpToPx(20) - 2 * offx, h);
int xoffset = mWidth / 2;
g.setColor(GuiMaster.MENU_COLOR);
// With one slot, the order of what is shown is: slot-0 text, then the GPS search string at level
// 0, then the coordinate when position info is on, then the icon with the level.
if (mSlotLines[1] == null) {
h = mIconHeight;
Font font = mSlotLinesFont[0];
g.setFont(font);
if (text != null) {
g.drawString(text, xoffset, h_off + (h - font.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.HCENTER);
} else if (mLevel == 0) {
g.drawString(mGpsString, mWidth / 2, h_off + (h - font.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
} else if (mPosInfo && mCoordinate != null) {
g.setFont(FONT_SMALL);
string t = CoordinateUtil.toStringWithAltitude(mCoordinate);
g.drawString(t, xoffset, h_off * 2 + (h - FONT_MEDIUM.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
} else {
javax.microedition.lcdui.Image ic = Icons.getIcon("ralrivel.png");
int x = (mWidth - ic.getWidth()) / 2;
g.drawImage(ic, xoffset, h_off + (h - ic.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
drawLevel(g, mLevel, x, h_off * 2 + h);
}
} else {
h = 0;
for (int i = 1; i < mSlotLines.Length; i++) {
h = h + mSlotHeight[i];
}
// The lower panel is one sixth taller than its text. Example: slot height 60 gives a foot of 10
// and a panel 70 high.
int foot_ptr = h / 6;
mPanel.draw(g, h_off + offx, h_off * 2 + mSlotHeight[0]+ offy, mWidth - h_off * 2 - 2 * offx, h + foot_ptr);
g.setColor(GuiMaster.MENU_COLOR);
h = 0;
for (int i = 0; i < mSlotLines.Length; i++) {
if (mSlotLines[i] != null) {
for (int j = 0; j < mSlotLines[i].Length; j++) {
text = mSlotLines[i][j];
// A null entry ends that slot's lines early.
if (text == null) {
break;
}
Font font = mSlotLinesFont[i];
g.setFont(font);
// Slot 0 lines are centred and each moves down by the whole slot-0 height. Other slots are drawn
// left-aligned and move down by one font height per line.
if (i == 0) {
if (text != null) {
g.drawString(StringEx.trim(text), xoffset, h_off * 2 + h + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.HCENTER);
}
h = h + mSlotHeight[i];
} else {
g.drawString(StringEx.trim(text), h_off * 2 + (mSlotHeight[0] - font.getHeight()) / 2, h_off * 2 + h + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
h = h + font.getHeight();
}
}
} else if (i == 0) {
if (mLevel == 0) {
g.setFont(mSlotLinesFont[0]);
g.drawString(mGpsString, xoffset, h_off + (mSlotHeight[0] - mSlotLinesFont[0].getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
} else {
int x = 0;
if (mPosInfo && mCoordinate != null) {
g.setFont(FONT_SMALL);
string t = CoordinateUtil.toStringWithAltitude(mCoordinate);
x = (mWidth - FONT_SMALL.stringWidth(t)) / 2;
g.drawString(t, xoffset, h_off * 2 + (mSlotHeight[0] - FONT_MEDIUM.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
} else {
javax.microedition.lcdui.Image ic = Icons.getIcon("ralrivel.png");
x = (mWidth - ic.getWidth()) / 2;
g.drawImage(ic, xoffset, h_off + (mSlotHeight[0] - ic.getHeight()) / 2 + offy, javax.microedition.lcdui.Graphics.TOP | javax.microedition.lcdui.Graphics.LEFT);
drawLevel(g, mLevel, x, h_off * 2 + mSlotHeight[0] + offy);
}
}
h = h + mSlotHeight[i];
}
}
h = h + h_off;
}
return true;
}
}
public virtual int keyAction(int key, int key_code) {
return 0;
}
public virtual string getTxt() {
return null;
}
public virtual void formatLines(string txt, int slot_nr, bool trySingleLine) {
lock(this){
if (txt != null) {
int off = 0;
int len = txt.Length;
// Text is tried on one line only when it is shorter than mStrMaxLenS; longer text is wrapped.
trySingleLine = trySingleLine ? (len < mStrMaxLenS) : false;
if (trySingleLine) {
// Slot 0 reuses the array mFirstLine, so an earlier reference to slot 0's lines sees the new text.
string[] lines = slot_nr == 0 ? mFirstLine : new string[1] ;
lines[0] = StringEx.replace(txt, '_', ' ');
mSlotLines[slot_nr] = lines;
// Example with limits 32 and 42: 20 characters use the medium font and 35 characters use the small
// font.
if (len <= mStrMaxLenM) {
// Once slot 0 is in the small font, short text keeps that font and its height unchanged.
if (slot_nr == 0 && mSlotLinesFont[slot_nr] == FONT_SMALL) {
return;
}
mSlotLinesFont[slot_nr] = FONT_MEDIUM;
mSlotHeight[slot_nr] = FONT_MEDIUM.getHeight();
return;
} else {if (len <= mStrMaxLenS) {
mSlotLinesFont[slot_nr] = FONT_SMALL;
mSlotHeight[slot_nr] = FONT_SMALL.getHeight();
return;
}}
mSlotLines[slot_nr] = null;
mSlotHeight[slot_nr] = 0;
return;
}
int font_height = 0;
int n_lines = 0;
// Example: with mStrMaxLenM 32, a 230-character text gives 230/32 = 7, which is above 6, so the
// small font is used.
if (len / mStrMaxLenM > 6) {
mSlotLinesFont[slot_nr] = FONT_SMALL;
font_height = FONT_SMALL.getHeight();
} else {
mSlotLinesFont[slot_nr] = FONT_MEDIUM;
font_height = FONT_MEDIUM.getHeight();
}
// Delimiters come back as tokens, so spaces, hyphens, commas and newlines keep their width in the
// line.
StringTokenizer st = new StringTokenizer(StringEx.trim(txt), " -,\n", true);
java.lang.StringBuffer buf = new java.lang.StringBuffer();
mSlotHeight[slot_nr] = 0;
len = 0;
// Lines wrap by measured pixel width, not by character count.
int n_l = mWidth - MAX_LINES;
bool newlineFound = false;
VectorNS<string> lines2 = new VectorNS<string>();
while (st.hasMoreTokens()) {
string str = st.nextToken();
bool isNewline = false;
// A token ending in "<br>" is drawn without that tag, and the next token starts a new line.
if (StringEx.endsWith(str, "<br>")) {
isNewline = true;
str = str.Substring(0, str.Length - 4);
}
int l = mSlotLinesFont[slot_nr].stringWidth(str);
len = len + l;
// When a token would overflow the line, or the last token ended in "<br>", the buffer is closed as
// a line and that token starts the next one.
if (len > n_l || newlineFound) {
lines2.add(StringEx.replace(buf.ToString(), '_', ' '));
mSlotHeight[slot_nr] = mSlotHeight[slot_nr] + font_height;
buf = new java.lang.StringBuffer();
len = l;
n_lines ++;
}
buf.append(str);
newlineFound = isNewline;
} ;
// Whatever is left in the buffer after the last token becomes the final line.
if (buf.Length() > 0) {
lines2.add(StringEx.replace(buf.ToString(), '_', ' '));
mSlotHeight[slot_nr] = mSlotHeight[slot_nr] + font_height;
}
mSlotLines[slot_nr] = lines2.toArray(new string [lines2.size()]);
} else {
mSlotLines[slot_nr] = null;
mSlotHeight[slot_nr] = 0;
}
// Slot 0 is kept at least as high as the icons so the status icon still fits.
if (mIconHeight > mSlotHeight[0]) {
mSlotHeight[0] = mIconHeight;
}
}
}
public override string ToString() {
return "infoPane";
}
public virtual void pointerPressed(int x1, int y1, int x2, int y2) {
}
public virtual void pointerReleased(int x1, int y1, int x2, int y2) {
}
public virtual void pointerDragged(int x1, int y1, int x2, int y2) {
}
public virtual bool pointerPressed(int x, int y) {
return false;
}
public virtual bool pointerReleased(int x, int y) {
return false;
}
public virtual bool pointerDragged(int x, int y) {
return false;
}
}}
