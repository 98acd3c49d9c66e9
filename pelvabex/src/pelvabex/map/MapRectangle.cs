/*
 * Lets the user mark a rectangle on the map by tapping two corners, draws it as a shaded box, and
 * offers a save-or-delete button and a cancel button placed relative to where the box sits on
 * screen. A tap is a press and release within mDIST of each other, and a longer drag drops the
 * gesture. mState drives the taps: the first sets one corner, the second sets the other and checks
 * the area, and any later tap moves whichever corner is nearer. draw recomputes the button
 * positions on every frame. Subclasses supply canceled, startDownload and startDelete, and may
 * override setText.
 */
using System;
using javax.microedition.lcdui;
using javax.microedition.midlet;
using shared.valderen.location;
using shared.valderen.lang;
using pelvabex.gui;
using shared.valderen.util;
using valderen.gui;
using shared.valderen.map;

namespace pelvabex.map
{
	public abstract class MapRectangle : MapComponentAdapter
	{
		/// <summary>
		/// Upper bounds compared with MapUtil.getArea in CheckRectSize; getAreaLimit picks the
		/// download bound or the much larger delete bound depending on the mode.
		/// </summary>
		public const int AreaLimitDownloadKm = 10000;
		public const int AreaLimitDeleteKm = 1000000;

		public Coordinate mFirstCoor = null;
		public Coordinate mSecondCoor = null;
		public bool mHasEvent = false;
		public bool mAreaTooBig = false;
		public int mPointerX;
		public int mPointerY;

		/// <summary>
		/// 0 means no corner yet, 1 means mFirstCoor is set, 2 means both corners are set; draw
		/// tests for more than 0 and more than 1 to decide what to paint.
		/// </summary>
		public int mState = 0;

		public BlueButton mSaveOrDeleteButton;
		public BlueButton mCancelButton;

		public bool downloadWasActive;

		/// <summary>
		/// Fill used for the box in delete mode; the next constant replaces either fill whenever
		/// mAreaTooBig is set.
		/// </summary>
		public const int DELETE_COLOR = unchecked((int)0x90FF8000);
		public const int TOO_BIG_COLOR = unchecked((int)0x90FF0000);

		/// <summary>
		/// ORs a high-order byte onto the menu colour; it is the box fill in download mode.
		/// </summary>
		public static int COLOR_NORMAL = unchecked((int)0x90000000) | pelvabex.gui.GuiMaster.MENU_COLOR;

		public int mColorNormal;

		public MapRectangle(IMapComponentHost mapComponentHost, bool download) : base(mapComponentHost)
		{
			initMembers();

			downloadWasActive = download;

			// Padding passed to sizeToFit for both buttons.
			int fiveMmInPixels = MIDlet.dpToPx(15);
			// The mode fixes three things together: the box colour, the button label, and whether
			// a click calls startDownload or startDelete.
			if (downloadWasActive)
			{
				mColorNormal = COLOR_NORMAL;
				mSaveOrDeleteButton = new BlueButtonAnonymousInnerClass(this, StringTable.mSave, 0, 0, 0, 0);
			}
			else
			{
				mColorNormal = DELETE_COLOR;
				mSaveOrDeleteButton = new BlueButtonAnonymousInnerClass2(this, StringTable.mDelete, 0, 0, 0, 0);
			}
			mCancelButton = new BlueButtonAnonymousInnerClass3(this, StringTable.mCancel, 0, 0, 0, 0);

			// Both buttons are sized to the widest of the three labels, so they are equal in
			// width; calculateButtonPositions uses only the cancel button's size for both.
			int stringSize = MathUtil.max(BlueButton.FONT.stringWidth(StringTable.mCancel), BlueButton.FONT.stringWidth(StringTable.mSave), BlueButton.FONT.stringWidth(StringTable.mDelete));
			mCancelButton.sizeToFit(stringSize, BlueButton.FONT.getHeight(), fiveMmInPixels);
			mSaveOrDeleteButton.sizeToFit(stringSize, BlueButton.FONT.getHeight(), fiveMmInPixels);
			// The buttons stay disabled until a second corner exists, which is checked in
			// pointerReleased.
			setEnabled(true);
			setButtonsEnabled(false);
		}

		private void initMembers()
		{
			this.downloadWasActive = false;
		}

		public override void initAnchor()
		{
		}

		public virtual void start()
		{
			setText(StringTable.mMapDownlFirst);
		}

		public override bool setDrawingScale(float scale)
		{
			setDrawingScaleImpl(scale);
			return true;
		}
		private class BlueButtonAnonymousInnerClass : BlueButton
		{
			private readonly MapRectangle outerInstance;

			public BlueButtonAnonymousInnerClass(MapRectangle outerInstance, string p0, int p1, int p2, int p3, int p4) : base(p0, p1, p2, p3, p4)
			{
				this.outerInstance = outerInstance;
			}

			public override void onButtonClicked()
			{
				// An oversized area shows an alert and keeps the rectangle, so the user can move a
				// corner instead.
				if (!outerInstance.mAreaTooBig)
				{
					// startDownload runs before resetRect so the subclass can still read the
					// corners through getTopLeft and getBootonRight; resetRect nulls them.
					outerInstance.startDownload();
					outerInstance.resetRect();
				}
				else
				{
					AlertBox.showInfo(StringTable.mInformation, outerInstance.getAreaTooLargeInfo());
				}
			}
		}

		private class BlueButtonAnonymousInnerClass2 : BlueButton
		{
			private readonly MapRectangle outerInstance;

			public BlueButtonAnonymousInnerClass2(MapRectangle outerInstance, string p0, int p1, int p2, int p3, int p4) : base(p0, p1, p2, p3, p4)
			{
				this.outerInstance = outerInstance;
			}

			public override void onButtonClicked()
			{
				if (!outerInstance.mAreaTooBig)
				{
					outerInstance.startDelete();
					outerInstance.resetRect();
				}
				else
				{
					AlertBox.showInfo(StringTable.mInformation, outerInstance.getAreaTooLargeInfo());
				}
			}
		}

		private class BlueButtonAnonymousInnerClass3 : BlueButton
		{
			private readonly MapRectangle outerInstance;

			public BlueButtonAnonymousInnerClass3(MapRectangle outerInstance, string p0, int p1, int p2, int p3, int p4) : base(p0, p1, p2, p3, p4)
			{
				this.outerInstance = outerInstance;
			}

			public override void onButtonClicked()
			{
				// The rectangle is cleared before the subclass is told about the cancel.
				outerInstance.resetRect();
				outerInstance.canceled();
			}
		}

		public override bool draw(Graphics g)
		{
			g = getScaledGraphics(g);
			if (mDesc != null && mFirstCoor != null && mState > 0)
			{
				// Map coordinate to pixel, minus the anchor, then transform gives the screen
				// position used for both handles and the box.
				int[] xyPoint = mDesc.toXyPoint(mFirstCoor);
				int xAn = getXAnchor();
				int yAn = getYAnchor();
				xyPoint[0] -= xAn;
				xyPoint[1] -= yAn;
				transform(xyPoint);
				int x = xyPoint[0];
				int y = xyPoint[1];
				int color = g.getColor();
				if (mSecondCoor != null && mState > 1)
				{
					int[] point1 = mDesc.toXyPoint(mSecondCoor);
					point1[0] -= xAn;
					point1[1] -= yAn;
					transform(point1);
					int x2 = point1[0];
					int y2 = point1[1];

					g.setColor(unchecked((int)0xC0000000) | pelvabex.gui.GuiMaster.MENU_COLOR);
					// The corners may be tapped in any order, so the box is normalised; for x=200
					// and x2=50, mX=50 and mW=150.
					int mX = System.Math.Min(x, x2);
					int mY = System.Math.Min(y, y2);
					int mW = MathUtil.absInt(x - x2);
					int mH = MathUtil.absInt(y - y2);

					g.setColor(unchecked((int)0xC0E0E0E0));
					// A light frame 3 pixels wider on each side is painted first, and the fill
					// goes on top of it.
					g.fillRect(mX - 3, mY - 3, mW + 6, mH + 6);
					g.setColor(mAreaTooBig ? TOO_BIG_COLOR : mColorNormal);
					g.fillRect(mX, mY, mW, mH);

					GraphicsEx.setAntiAlias(g, true);
					g.setColor(unchecked((int)0xC0E0E0E0));
					// Each corner handle is a 30-pixel light disc under a 20-pixel coloured disc;
					// an arc of 360 degrees fills the whole circle.
					g.fillArc(x - 15, y - 15, 30, 30, 360, 360);
					g.fillArc(x2 - 15, y2 - 15, 30, 30, 360, 360);

					g.setColor(unchecked((int)0x90000000) | pelvabex.gui.GuiMaster.MENU_COLOR);
					g.fillArc(x - 10, y - 10, 20, 20, 360, 360);
					g.fillArc(x2 - 10, y2 - 10, 20, 20, 360, 360);

					// Button placement follows the box as the map moves, because it is recomputed
					// from the on-screen box on every draw.
					calculateButtonPositions(mX, mY, mW, mH, mCancelButton.getWidth(), mCancelButton.getHeight(), getScreenWidth(), getScreenHeight());
				}
				else
				{
					GraphicsEx.setAntiAlias(g, true);
					g.setColor(unchecked((int)0xC0E0E0E0));
					g.fillArc(x - 15, y - 15, 30, 30, 360, 360);
					g.setColor(unchecked((int)0x90000000) | pelvabex.gui.GuiMaster.MENU_COLOR);
					g.fillArc(x - 10, y - 10, 20, 20, 360, 360);
				}
				GraphicsEx.setAntiAlias(g, false);
				g.setColor(color);
			}

			// A failing button draw is logged and draw still returns true.
			try
			{
				mSaveOrDeleteButton.draw(g);
				mCancelButton.draw(g);
			}
			catch (Exception ex)
			{
				ex.printStackTrace();
				Log.logErrorNoUi("MapRectangle draw button error", ex);
			}
			return true;
		}

		public override bool pointerPressed(int x, int y)
		{
			// Returns false even when a button takes the press; otherwise it stores the start
			// point for tap detection in pointerReleased.
			if (mSaveOrDeleteButton.pointerPressed(x, y))
			{
				return false;
			}
			if (mCancelButton.pointerPressed(x, y))
			{
				return false;
			}
			mPointerX = x;
			mPointerY = y;
			mHasEvent = true;
			return false;
		}

		public override bool pointerDragged(int x, int y)
		{
			// Once the pointer moves beyond mDIST from the press, the buttons get the drag; if
			// neither takes it, mHasEvent is cleared so the release is not treated as a tap.
			if (mHasEvent == true && !MathUtil.checkLowerDis(x, y, mPointerX, mPointerY, mDIST))
			{
				if (mSaveOrDeleteButton.pointerDragged(x, y))
				{
					return false;
				}
				if (mCancelButton.pointerDragged(x, y))
				{
					return false;
				}
				mHasEvent = false;
			}
			return false;
		}

		public virtual int getAreaLimit()
		{
			return downloadWasActive ? AreaLimitDownloadKm : AreaLimitDeleteKm;
		}

		public virtual string getAreaTooLargeInfo()
		{
			return StringHelper.replaceVariables(StringTable.mMapDownlTooLarge, new string[]{java.lang.StringJava.valueOf(getAreaLimit())});
		}

		public virtual void CheckRectSize()
		{
			// Needs both corners set; in the shown code it runs only after mSecondCoor has been
			// assigned.
			mAreaTooBig = MapUtil.getArea(mFirstCoor, mSecondCoor) > getAreaLimit();
			if (mAreaTooBig)
			{
				setText(getAreaTooLargeInfo());
			}
			else
			{
				setText(StringTable.mMapDownlChange);
			}
		}

		public override bool pointerReleased(int x, int y)
		{
			if (mSaveOrDeleteButton.pointerReleased(x, y))
			{
				return true;
			}
			if (mCancelButton.pointerReleased(x, y))
			{
				return true;
			}
			if (mHasEvent == true && mDesc != null && MathUtil.checkLowerDis(x, y, mPointerX, mPointerY, mDIST))
			{
				// Undoes the drawing scale; with mWidth 480 and x 100, scale 2 gives
				// (240+100)/2=170 and scale 4 gives (480+240+100)/4=205, before the anchor is
				// added to reach map pixels.
				if (mScale == 2)
				{
					x = (mWidth / 2 + x) / mScale;
					y = (mHeight / 2 + y) / mScale;
				}
				else if (mScale == 4)
				{
					x = (mWidth + mWidth / 2 + x) / mScale;
					y = (mHeight + mHeight / 2 + y) / mScale;
				}

				x += getXAnchor();
				y += getYAnchor();

				GraphicsEx.click();
				if (mState == 0)
				{
					this.mFirstCoor = mDesc.toCoordinate(x, y);
					setText(StringTable.mMapDownlSecond);
					mState++;
				}
				else if (mState == 1)
				{
					this.mSecondCoor = mDesc.toCoordinate(x, y);
					CheckRectSize();
					mState++;
				}
				else
				{
					// From the third tap on, the tapped point replaces the nearer corner, with
					// both measured in anchored map pixels; on a tie the second corner moves.
					int[] point1 = mDesc.toXyPoint(mFirstCoor);
					int[] point2 = mDesc.toXyPoint(mSecondCoor);
					int x1 = point1[0];
					int y1 = point1[1];
					int x2 = point2[0];
					int y2 = point2[1];
					if (MathUtil.calcDis(x, y, x1, y1) < MathUtil.calcDis(x, y, x2, y2))
					{
						this.mFirstCoor = mDesc.toCoordinate(x, y);
					}
					else
					{
						this.mSecondCoor = mDesc.toCoordinate(x, y);
					}
					CheckRectSize();
				}
				// The save-or-delete and cancel buttons become usable as soon as a second corner
				// exists, even if the area is too big, because that case is handled on click.
				setButtonsEnabled(getBootonRight() != null);
				return true;
			}
			else
			{
				mHasEvent = false;
				return false;
			}
		}

		/// <summary>
		/// Returns the first tapped corner as is; it is not normalised, so it may not be the
		/// top-left one.
		/// </summary>
		public virtual Coordinate getTopLeft()
		{
			return mFirstCoor;
		}

		public virtual Coordinate getBootonRight()
		{
			return mSecondCoor;
		}

		public virtual bool isAreaToBig()
		{
			return mAreaTooBig;
		}

		public override string getTxt()
		{
			return null;
		}

		public override int keyAction(int key, int key_code)
		{
			return 0;
		}

		public override string ToString()
		{
			return "MapRectangle";
		}

		public override bool useMapAnchor()
		{
			return true;
		}

		public virtual void setButtonsEnabled(bool b)
		{
			mSaveOrDeleteButton.setEnabled(b);
			mCancelButton.setEnabled(b);
		}

		public virtual void setText(string str)
		{
		}

		/// <summary>
		/// Returns to state 0 so the next tap starts a new first corner.
		/// </summary>
		public virtual void resetRect()
		{
			this.mSecondCoor = null;
			this.mFirstCoor = null;
			this.mState = 0;
			setText(null);
			setButtonsEnabled(false);
		}

		public virtual bool right(int x, int w, int screenWidth)
		{
			// True when the box's right edge lies strictly between 0 and screenWidth; left, up and
			// down test their own edges the same way.
			if (x + w < screenWidth && (x + w > 0))
			{
				return true;
			}

			return false;
		}

		public virtual bool left(int x, int screenWidth)
		{
			if (0 < x && x < screenWidth)
			{
				return true;
			}

			return false;
		}

		public virtual bool up(int y, int screenHeight)
		{
			if (0 < y && y < screenHeight)
			{
				return true;
			}

			return false;
		}

		public virtual bool down(int y, int h, int screenHeight)
		{
			if (y + h < screenHeight && (y + h > 0))
			{
				return true;
			}

			return false;
		}

		public virtual void setMiddleY(int y, int h, int[] pos, int buttonHeight)
		{
			// Stacks save-or-delete above the centre and cancel below it with a quarter-button
			// gap; for y=0, h=400 and buttonHeight=40, the results are 150 and 210.
			pos[0] = y + h / 2 - buttonHeight - buttonHeight / 4;
			pos[1] = y + h / 2 + buttonHeight / 4;
		}

		public virtual void setMiddleX(int x, int w, int[] pos, int buttonWidth)
		{
			// Both buttons get the same x, centred on the span, because they are stacked
			// vertically.
			pos[0] = (x + w / 2) - buttonWidth / 2;
			pos[1] = (x + w / 2) - buttonWidth / 2;
		}

		public virtual void setPositionsIfOneSideInScreen(int x, int y, int w, int h, int buttonWidth, int buttonHeight, int[] posX, int[] posY)
		{
			// Later checks overwrite earlier ones, so if both vertical edges are visible the left
			// edge wins, and the top edge wins over the bottom.
			if (right(x, w, getScreenWidth()))
			{
				posX[0] = x + w - buttonWidth - buttonWidth / 2;
				posX[1] = x + w - buttonWidth - buttonWidth / 2;
			}
			if (left(x, getScreenWidth()))
			{
				posX[0] = x + buttonWidth / 2;
				posX[1] = x + buttonWidth / 2;
			}
			if (down(y, h, getScreenHeight()))
			{
				posY[0] = y + h - buttonWidth - buttonHeight - buttonHeight / 4;
				posY[1] = y + h - buttonWidth + buttonHeight / 4;
			}
			if (up(y, getScreenHeight()))
			{
				posY[0] = y + buttonWidth / 2 - buttonHeight / 4;
				posY[1] = (y + buttonWidth / 2) + buttonHeight + buttonHeight / 4;
			}
		}

		public virtual void setPositionsIfAllButOneSideInScreen(int x, int y, int w, int h, int buttonWidth, int buttonHeight, int[] posX, int[] posY)
		{
			// The first matching rule wins: the buttons are centred along whichever axis has both
			// edges visible.
			if (left(x, getScreenWidth()) && down(y, h, getScreenHeight()) && up(y, getScreenHeight()))
			{
				setMiddleY(y, h, posY, buttonHeight);
				return;
			}
			if (right(x, w, getScreenWidth()) && down(y, h, getScreenHeight()) && up(y, getScreenHeight()))
			{
				setMiddleY(y, h, posY, buttonHeight);
				return;
			}
			if (right(x, w, getScreenWidth()) && left(x, getScreenWidth()) && down(y, h, getScreenHeight()))
			{
				setMiddleX(x, w, posX, buttonWidth);
				return;
			}
			if (right(x, w, getScreenWidth()) && left(x, getScreenWidth()) && up(y, getScreenHeight()))
			{
				setMiddleX(x, w, posX, buttonWidth);
				return;
			}
			if (up(y, getScreenHeight()) && down(y, h, getScreenHeight()))
			{
				setMiddleY(y, h, posY, buttonHeight);
				return;
			}
			if (left(x, getScreenWidth()) && right(x, w, getScreenWidth()))
			{
				setMiddleX(x, w, posX, buttonWidth);
			}
		}

		public virtual bool areaBiggerThanScreen(int x, int y, int w, int h)
		{
			if (x < 0 && y < 0 && (x + w > getScreenWidth()) && (y + h > getScreenHeight()))
			{
				return true;
			}
			return false;
		}

		public virtual bool areaSmallerThanScreen(int x, int y, int w, int h)
		{
			if (x > 0 && y > 0 && (x + w < getScreenWidth()) && (y + h < getScreenHeight()))
			{
				return true;
			}
			return false;
		}

		public virtual bool areaNotInsideScreen(int x, int y, int w, int h)
		{
			if (x > getScreenWidth() || y > getScreenHeight() || (x + w < 0) || (y + h < 0))
			{
				return true;
			}
			return false;
		}

		public virtual void calculateButtonPositions(int x, int y, int w, int h, int buttonWidth, int buttonHeight, int screenWidth, int screenHeight)
		{
			int[] posX = new int[2];
			int[] posY = new int[2];
			// Defaults to the screen centre; index 0 is save-or-delete and index 1 is cancel, as
			// setButtonPositions applies them.
			posX[0] = screenWidth / 2 - buttonWidth / 2;
			posY[0] = screenHeight / 2 - buttonHeight - buttonHeight / 4;
			posX[1] = screenWidth / 2 - buttonWidth / 2;
			posY[1] = screenHeight / 2 + buttonHeight / 4;

			// The refinements run in order, each overwriting the last; the three cases below then
			// override them all.
			setPositionsIfOneSideInScreen(x, y, w, h, buttonWidth, buttonHeight, posX, posY);
			setPositionsIfAllButOneSideInScreen(x, y, w, h, buttonWidth, buttonHeight, posX, posY);

			// A box larger than the screen on every side centres the buttons on the screen, a box
			// fully inside centres them on the box, and a box wholly off-screen moves them to
			// negative coordinates.
			if (areaBiggerThanScreen(x, y, w, h))
			{
				setMiddleX(0, screenWidth, posX, buttonWidth);
				setMiddleY(0, screenHeight, posY, buttonHeight);
			}
			else if (areaSmallerThanScreen(x, y, w, h))
			{
				setMiddleX(x, w, posX, buttonWidth);
				setMiddleY(y, h, posY, buttonHeight);
			}
			else if (areaNotInsideScreen(x, y, w, h))
			{
				posX[0] = -buttonWidth;
				posY[0] = -buttonHeight;
				posX[1] = -buttonWidth;
				posY[1] = -buttonHeight;
			}

			setButtonPositions(posX, posY);
		}

		public virtual void setButtonPositions(int[] xPos, int[] yPos)
		{
			mSaveOrDeleteButton.setPosX(xPos[0]);
			mSaveOrDeleteButton.setPosY(yPos[0]);
			mCancelButton.setPosX(xPos[1]);
			mCancelButton.setPosY(yPos[1]);
		}

		/// <summary>
		/// Called after resetRect when cancel is clicked.
		/// </summary>
		public abstract void canceled();

		/// <summary>
		/// Called from the save button while the corners are still set; resetRect follows right
		/// after.
		/// </summary>
		public abstract void startDownload();

		public abstract void startDelete();
	}
}
