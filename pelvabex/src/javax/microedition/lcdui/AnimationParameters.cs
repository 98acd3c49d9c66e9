/*
 * Holds an animation's type, fixed at construction, and an opaque flag whose setter returns the
 * same instance so it can be chained.
 */
namespace javax.microedition.lcdui
{
/// <summary>
/// AnimationParameters
/// </summary>
public class AnimationParameters:java.lang.ObjectJava
{
	public AnimationParameters(AnimationType animType)
	{
		{
			this.animType = animType;
		}
	}
	
	public virtual bool isOpaque()
	{
		return opaque;
	}
	
	public virtual AnimationParameters setOpaque(bool opaque)
	{
		this.opaque = opaque;
		return this;
	}
	
	public virtual AnimationType getAnimType()
	{
		return animType;
	}
	
	public enum AnimationType
	{
		ShiftFromTop = 0,
		ScaleFromTopLeft = 1
	}
	
	
	/// <summary>
	/// A bool field, so false until setOpaque is called.
	/// </summary>
	public bool opaque;
	
	public AnimationType animType;
}
}
