/*
 * Holds one frame's position and render transform. Clone copies the transform into a new
 * RenderTransform through CopyTo and pairs it with position.Clone(); ShouldBeAnimating is true
 * only while the alpha is above zero.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
public class PhantomAfterEffectsFrameInfo
{
	PhantomPoint position;
	RenderTransform transform;

	public PhantomAfterEffectsFrameInfo(PhantomPoint position, RenderTransform trans)
	{
		this.position = position;
		this.transform = trans;
	}
	public PhantomAfterEffectsFrameInfo Clone()
	{
        RenderTransform clonedTransform = new RenderTransform();
        transform.CopyTo(clonedTransform);

        return new PhantomAfterEffectsFrameInfo(position.Clone(), clonedTransform);
	}

	public PhantomPoint GetPosition()
	{
		return position;
	}
	public RenderTransform GetTransform()
	{
		return transform;
	}

	public bool ShouldBeAnimating()
	{
		if(transform.color.a > 0)
			return true;
		return false;
	}
}
}
