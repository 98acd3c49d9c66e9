/*
 * Draws a busy indicator: a rounded panel across which a blue block slides back and forth, with
 * optional status text and, when cancelable, a lower half holding a cancel button. Each draw call
 * moves the block six pixels. Key code 1 marks it canceled, sets the shared
 * HttpConnectionEx.mBreak flag and stops the animation through GuiMaster; callers poll isCanceled.
 */
using valderen.gui;
using valderen.io;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using HttpConnectionEx = pelvabex.io.HttpConnectionEx;

namespace pelvabex.gui
{
	public class ProgressAnimation : Animation
	{
		public static int	mTxtW = GuiMaster.FONT_MEDIUM.stringWidth( "Abbrechen" ) + 6;
		public const string CANCEL = "Abbrechen";
		
		public bool mInc;
		public bool mCanceled;
		public bool mCancelable;
		public int mP, mTxtY;
		public string mTxt;
		public bool mNeedBg;
		
		private void initMembers()
		{
			mNeedBg = ! GuiMaster.getInstance().mLayerCanvas.hasBg();
		}

		
		
		/// <summary>
		/// Width is at least the cancel label plus 24 pixels, and a cancelable panel is twice as
		/// tall to fit the button; s = 100 with mTxtW = 60 gives 100 by 50 when cancelable, 100 by
		/// 25 otherwise.
		/// </summary>
		public ProgressAnimation( int x, int y, int s, bool cancelable ) : this( x, y, s - 24 > mTxtW ? s : mTxtW + 24, cancelable ? s / 2 : s / 4 )
		{
			mCancelable = cancelable;
			var txt_height = GuiMaster.FONT_MEDIUM.getHeight();
			mTxtY = mCancelable ? (mHeight / 2 - txt_height) / 2 : (mHeight - txt_height) / 2;
		}
		
		/// <summary>
		/// Centers the panel horizontally on x and raises it by an eighth of its width above y.
		/// </summary>
		internal ProgressAnimation( int x, int y, int w, int h ) : base( x - w / 2, y - w / 8, w, h, 100, 1000000, 1, true )
		{	
			initMembers();
			mAlive = true;
			mHasFg = false;
		}
		
		public virtual bool needBg( javax.microedition.lcdui.Graphics g ) { return mNeedBg; }
		public virtual void setText( string txt ) {	mTxt = txt; }
		
		public override void draw( javax.microedition.lcdui.Graphics g )
		{
			if ( mNeedBg )
				base.draw( g );
			
			if ( GuiMaster.ALPHA_SUPPORT )
				GraphicsEx.setAlphaColor( g, unchecked( (int) 0xA0D0D0D0 ) );
			else
				g.setColor( 0x00D0D0D0 );
			g.fillRoundRect( mX, mY, mWidth, mHeight, 7, 7 );
			
			if ( GuiMaster.ALPHA_SUPPORT )
			
				GraphicsEx.setAlphaColor( g, unchecked( (int) 0xA0ffffff ) );
			else
				g.setColor( 0x00ffffff );
			
			g.fillRoundRect( mX + 2, mY + 2, mWidth - 4, mHeight - 4, 7, 7 );

			// bs is the block size and, when cancelable, the height of each half; the block
			// bounces between 0 and mWidth - bs, and the direction flips before the six-pixel
			// step.
			var bs = mCancelable ? mHeight / 2 : mHeight;
			if ( mP >= mWidth - bs )
				mInc = false;
			else if ( mP <= 0 )
				mInc = true;
			g.setFont( GuiMaster.FONT_MEDIUM );
			mP = mInc ? mP + 6 : mP - 6;
			if ( mCancelable )
			{
				g.setColor( 0x00D0D0D0 );
				var mw = mWidth - mTxtW;
				// Centers a button as wide as the cancel label, or as wide as the panel if the
				// panel is narrower.
				mw = mw > 1 ? mw : 0;
				g.fillRoundRect( mX + mw / 2, mY + bs, mWidth - mw, bs - 4, 7, 7 );
				GraphicsEx.setPenSize( g, 2 );
				g.setColor( 0xE0E0E0 );
				g.drawRoundRect( mX + mw / 2, mY + bs, mWidth - mw, bs - 4, 7, 7 );
				GraphicsEx.setPenSize( g, 1 );

				g.setColor( 0x0686FF );
				g.drawString( CANCEL, mX + mWidth / 2, mY + bs + mTxtY - 1, 20 );

				g.fillRect( mX + mP + 2, mY + 2, bs - 4, bs - 4 );
				if ( mTxt == null )
					mTxt = StringTable.mMapCanvas_Loading;
				g.drawString( mTxt, mX + mWidth / 2, mY + mTxtY, 20 );
			}
			else
			{
				g.setColor( 0x0686FF );
				g.fillRect( mX + mP + 2, mY + 2, mHeight - 4, mHeight - 4 );
			}
			
			if ( mTxt != null )
			{
				g.setColor( 0x808080 );
				g.drawString( mTxt, mX + mWidth / 2, mY + mTxtY, 20 );
			}
		}

		public virtual bool isCanceled() { return mCanceled; }
		
		public override bool keyCodePressed( int k )
		{
			if ( 1 == k )
			{
				mCanceled = true;
				HttpConnectionEx.mBreak = true;
				GuiMaster.soundInfo( javax.microedition.lcdui.AlertType.INFO, false );
				GuiMaster.startProgressAnimation( false );
				return true;
			}
			return false;
		}
		
	}
}
