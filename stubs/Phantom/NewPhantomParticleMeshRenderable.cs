// Stand-in for the Phantom 2D renderer (part: the mesh that draws one particle emitter). Draws nothing; keeps its settings and the quads of the last draw.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public class NewPhantomParticleMeshRenderable : PhantomComponent
	{
		public NewPhantomParticleEmitter Parent;
		public bool Visible;
		public Color Color;
		public Vector2 Pivot;
		public Vector2 ScreenSize;
		public int QuadCount;

		public Transform Transform
		{
			get { return transform; }
		}

		public static NewPhantomParticleMeshRenderable Create(string name)
		{
			GameObject go = new GameObject(name);
			return go.AddComponent<NewPhantomParticleMeshRenderable>();
		}
	}
}
