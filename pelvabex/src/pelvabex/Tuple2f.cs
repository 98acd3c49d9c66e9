/*
 * Two-component float vector with distance, addition, subtraction, scaling and dot product. minus,
 * plus and times return new instances, while divideEquals and plusEquals change this one in place.
 * Equality compares x and y exactly, and the hash XORs their truncated int values. The constructor
 * that takes a TrackPoint ignores that argument.
 */
using shared.valderen.track;
namespace pelvabex {
namespace track {
public class Tuple2f : java.lang.ObjectJava {
	
	public float x, y;
	public Tuple2f(float x ,float y, TrackPoint tp)
	{
		this.x = x;
		this.y = y;
	}
	public Tuple2f(float x ,float y)
	{
		this.x = x;
		this.y = y;
	}

	public override string ToString(){
		return "" + x + ":" + y;
	}

	 // square of the distance
	public virtual float distanceSquared(Tuple2f other){
		return (x - other.x) * (x - other.x) + (y - other.y) * (y - other.y);
	}

	public virtual float Length( Tuple2f a )
	{
		float dx = x- a.x;
		float dy = y- a.y;
		return (float)System.MathJava.sqrt( dx * dx + dy * dy );
	}

	/// <summary>
	/// Returns the straight-line distance divided by the x difference, not dy/dx. For this = (3,4)
	/// and a = (0,0) that is 5 / 3, about 1.667; when the x values are equal it returns 0 instead
	/// of dividing by zero.
	/// </summary>
	public virtual float slope( Tuple2f a )
	{
		float lenght = Length( a );

		float dl = x- a.x;

		if (dl != 0.0f){
			return lenght/dl;
		} else {
			return 0.0f;
		}
	}	

	// subtract another vector
	public virtual Tuple2f minus( Tuple2f a ){
		return new Tuple2f( x - a.x, y - a.y );
	}

	// add another vector
	public virtual Tuple2f plus( Tuple2f a ){
		return new Tuple2f( x + a.x, y + a.y );
	}

	public virtual void divideEquals(float a){
		x /= a;
		y /= a;
	}

	// add another vector
	public virtual void plusEquals( Tuple2f a ){
		x += a.x;
		y += a.y;
	}

	// dot product
	public virtual float dot( Tuple2f a ){
		return this.x * a.x + this.y * a.y;
	}

	public virtual Tuple2f times( float a ){
		return new Tuple2f( this.x * a, this.y * a);
	}
	public override bool Equals(object o)
		{
			Tuple2f tp = (Tuple2f)o;
			return (this.x == tp.x && this.y == tp.y)?true:false;
		}

	public override int hashCode()
	{
		// Both components are truncated toward zero before the XOR, so (1.5, 2.7) hashes to 1 ^ 2
		// = 3. Equal tuples always produce equal hashes.
		return (int) this.x ^ (int) this.y;
	}

	public override int GetHashCode(){
		return hashCode();
	}
}

}
}
