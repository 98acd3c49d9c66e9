/*
 * Wraps another InputStream and passes each read, skip, mark, reset, available and close call
 * straight through to it. setForwardTo can swap the target at any time and rejects null. The
 * parameterless constructor leaves no target, so setForwardTo must run before any other call.
 */
namespace pelvabex.io {

	using java;

	public class InputStreamForwarder : java.io.InputStream {

		public java.io.InputStream mInputStream;

  private void initMembers() {
    mInputStream = null;
  }

		public InputStreamForwarder( java.io.InputStream is2 ) {
		initMembers();
			setForwardTo( is2 ); }


		public InputStreamForwarder() {
		initMembers(); }

		public virtual void setForwardTo( java.io.InputStream is2 ) {
			if( is2 == null ) {
				throw new java.lang.RuntimeException( "#Inputstream must not be null!" ); }
			mInputStream = is2; }

		
		public override int read() {
			return mInputStream.read(); }
		
		public override void close() {
			mInputStream.close(); }
		
		/// <summary>
		/// mark and reset hold this object's lock around the call; the other methods don't.
		/// </summary>
		public override void reset() {
			lock( this ) {
				mInputStream.reset(); } }
		
		public override int available() {
			return mInputStream.available(); }
		
		public override int read( byte[] A) {
			return mInputStream.read(A); }
		
		public override int read( byte[] A, int B, int C) {
			return mInputStream.read(A, B, C); }
		
		public override void mark( int A) {
			lock( this ) {
				mInputStream.mark(A); } }
		
		public override bool markSupported() {
			return mInputStream.markSupported(); }
		
		public override long skip( long A) {
			return mInputStream.skip(A); }
	}
}
