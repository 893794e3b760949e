namespace RENNOTIA.Foundation
{
	/// <summary>
	/// What a draw call applies on top of a drawable: rotation, colour (alpha included) and scale.
	/// </summary>
	public class RenderTransform
	{
		public float rotation;
		public PhantomColor color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public float xScale = 1.0f;
		public float yScale = 1.0f;
		public float globalScale = 1.0f;

		public RenderTransform()
		{
		}

		public RenderTransform(float fRotation, PhantomColor pColor, float fGlobalScale)
		{
			rotation = fRotation;
			color = pColor;
			globalScale = fGlobalScale;
		}

		public void CopyTo(RenderTransform other)
		{
			other.rotation = rotation;
			other.color = new PhantomColor(color.r, color.g, color.b, color.a);
			other.xScale = xScale;
			other.yScale = yScale;
			other.globalScale = globalScale;
		}
	}
}
